/*
 * MainScript drives the game from one Unity MonoBehaviour, split across partial files. It keeps
 * the tuning constants, the sprite and label references, and all game state as fields that its
 * methods share. Start runs setup in a fixed order: device sizing, saved values, object creation,
 * upgrade prices and item visibility, a database exchange, then either the intro sequence or the
 * normal bottom panel. The mini-game borrows the coin sprites for collectible items and
 * HideMiniGame gives them back. SetPrices compounds prices by owned level, UpdateItems shows owned
 * items up to a cap, and AnimateAll steps the per-frame animations.
 */
using UnityEngine;
using System;

public partial class MainScript : MonoBehaviour {
	private const float plusesAlphaSpeed = 2.0f;
	private const float chartboostTime = 60f;
		/// <summary>
		/// Unlike the constants around it, this is a mutable countdown, and it starts at 5 rather
		/// than at chartboostTime (60).
		/// </summary>
		private float chartboostTimer = 5f;
	private const int minTapLabelsSize = 40;
	private const int maxTapLabelsSize = 100;
	private const float minTapLabelsSpeed = 0.16f;
	private const float maxTapLabelsSpeed = 0.32f;
	private const float tapLabelsSpeed = 1f;
	private const int maximumTapLabels = 7;
	private const float gasProgressSpeed = 27f;
	private const float gasProgressClick = 7f;
	private const int maximumAccelerationLevels = 9;
	private const float quickFlashSpeed = 3f;
	private const int maximumTaps = 3;
	private const float preloadVisibleTime = 0.5f;
	private const float preloadInvisibleTime = 0.5f;
	private const float preloadTapVisibleTime = 0.2f;
	private const float preloadTapInvisibleTime = 0.2f;
	private const float miniFlashSpeed = 0.7f;
	private const float chanceOfCoin = 0.05f;
	private const int bonusDeltaScore = 25;
	private const int bonusMaximumScore = 500;
	private const int moneyForZombie = 100;
	private const float wheelsMaximumRotationSpeed = 180f;
	private const float timeToHelp = 60f;
	private const float deerSoundChance = 0.01f;
	private const float pigSoundChance = 0.01f;
	private const float bSpeed = 2.25f;
	private const float pSpeed = 0.998f;
	private const float gasAutoTime = 0.1f;
	private const float gasAcceleration = 1f;
	private const float carSpeedKoeff = 0.0012f;
	private const float coinsScaleKoeff = 0.004f;
	private const float turboBacksOpacityInSpeed = 2f;
	private const float turboBacksOpacityOutSpeed = 2f;
	private const float distanceToBackPercent = 0.5f;
	private const int maximumSoundSources = 7;

	private const int maximumCoinsNumber = 10;
	private const int maximumUpgradesNumber = 12;
	private const int maximumRoadSticks = 7;
	/// <summary>
	/// Caps how many sprites per item row UpdateItems shows, and sizes the upgradeItems arrays. A
	/// level above this makes the row scroll instead.
	/// </summary>
	private const int maximumItemsNumber = 4;
	private const int maximumFlashLights = 5;
	private const int maximumNumbers = 3;
	private const float deerFlashInSpeed = 5f;
	private const float deerFlashOutSpeed = 1.5f;
	private const float dayChanceOfDeer = 0.01f;
	private const float nightChanceOfDeer = 0.02f;
	private const float backgroundSlowKoeff = 0.1f;
	private const float lightsOpacitySpeed = 0.2f;
	private const float lightsMinimumOpacity = 0.8f;
	private const float wheelsMaximumAngle = 15f;
	private const float nightMaximumOpacity = 0.8f;
	private const float nightOpacitySpeed = 0.2f;
	private const float flashInSpeed = 6f;
	private const float flashOutSpeed = 3f;
	private const float flashMaximumAlpha = 0.8f;
	private const float stayTime = 17f;
	private const float dayTime = 240f;
	private const float nightTime = 120f;
	private const float upgradesBasePrice = 10f;
	private const float upgradesDeltaPrice = 1.2f;
	private const float saveTime = 5f;
	private const float backFadingSpeed = 1f;
	/// <summary>
	/// SetPrices multiplies a price by this once for each owned level. Three levels give a factor
	/// of 1.2 × 1.2 × 1.2 = 1.728, so a price of 10 becomes 17.28.
	/// </summary>
	private const float priceIncrementPersent = 1.2f;
	private const float legStayTime = 2f;
	private const float wheelRotationSpeed = -90f;
	private const float hamsterRotationSpeed = 60f;
	private const float hamsterMinimumAngle = -10f;
	private const float hamsterMaximumAngle = 10f;
	private const float treeRotationSpeed = 10f;
	private const float treeMinimumAngle = -10f;
	private const float treeMaximumAngle = 10f;
	private const float horseRotationSpeed = 40f;
	private const float horseMinimumAngle = -40f;
	private const float horseMaximumAngle = 10f;
	private const float gasPressedScale = 0.2f;
	private const int moneyForCoins = 1;
	private const float itemsFrictionKoeff = 0.96f;
	private const float turboTime = 15f;
	private const int turboMultiplier = 2;
	private const int turboAdditive = 10;
	private const int minimumCoinsSpeed = 500;
	private const int carMaximumSpeed = 1000;
	private const float bonusTime = 90f;
	
	public OTSpriteAtlas GameTexture;
	public OTSpriteAtlas GameTexture2;
	
	public OTSpriteAtlas GameTexture3;
	
	public GameObject prefabLabel;
	public GameObject prefabRightLabel;
	public GameObject prefabTurbo;
	public GameObject prefabPlus;
	public AudioClip[] sounds;
	
	float turboFlashDY;
	float carPositionX;
	float carPositionY;
	
	/// <summary>
	/// Sent to MyNDK.WriteToDatabase in Start together with the player statistics.
	/// </summary>
	int currentVersion = 4;
	/// <summary>
	/// Starts at -1 and is passed as-is to WriteToDatabase unless ReadAllVariables replaces it
	/// first.
	/// </summary>
	int playerID = -1;
	float saveTimer = 5f;
	
	float upgradeButtonBaseY;
	float upgradeButtonDX;
	float upgradeButtonDY;
	float upgradeLabelsDX;
	float upgradeLabelsDY;
	float upgradeBackgroundsBaseY;
	
	float coinLabelX;
	float coinLabelY;
	float speedLabelX;
	float speedLabelY;
	float coinSignX;
	float coinSignY;
	float speedSignX;
	float speedSignY;
	float progressBarX;
	float progressBarY;
	float progressIconDX;
	float progressIconDY;
	float topLabelX;
	float topLabelY;
	float upgradePriceSignDX;
	float upgradePriceSignDY;
	
	float screenWidth;
	float screenHeight;
	
	float roadSignsBaseX;
	float roadSignsBaseY;
	float roadSignsDX;
	
	float youLabelDX;
	float youLabelDY;
	float destinationLabelDX;
	float destinationLabelDY;
	
	float coinsBaseX;
	float coinsBaseY;
	float coinsBaseDX;
	
	float gasButtonX;
	
	float turboButtonX;
	float turboButtonLabelDX;
	float turboButtonLabelDY;
	
	float itemsBaseX;
	float itemsDX;
	float item1DX;
	float item1DY;
	float item2DX;
	float item2DY;
	float item2aDX;
	float item2aDY;
	float item3DX;
	float item3DY;
	float item4DX;
	float item4DY;
	float item5DX;
	float item5DY;
	
	float pigsDX;
	float pigsDY;
	float pigs1DX;
	float pigs1DY;
	float pigs2DX;
	float pigs2DY;
	float pigs3DX;
	float pigs3DY;
	float pigs4DX;
	float pigs4DY;
	float pigs5DX;
	float pigs5DY;
	float pigs6DX;
	float pigs6DY;
	float pigs7DX;
	float pigs7DY;
	
	float carDeer1DX;
	float carDeer1DY;
	float carDeer2DX;
	float carDeer2DY;
	float carDeer3DX;
	float carDeer3DY;
	
	float driverDX;
	float driverDY;
	
	float lightsDX;
	float lightsDY;
	
	float deer2CurrentX;
	float deer3CurrentX;
	float deer2XSpeed;
	float deer3XSpeed;

	float backLightsDX;
	float backLightsDY;
	
	float frontWheelDX;
	float frontWheelDY;
	float backWheelDX;
	float backWheelDY;
	
	float carYSpeed;
	float pigsYSpeed;
	float driverYSpeed;
	float lightsYSpeed;
	float backLightsYSpeed;
	float frontWheelYSpeed;
	float backWheelYSpeed;
	
	float carMaximumY;
	float pigsMaximumY;
	float driverMaximumY;
	float lightsMaximumY;
	float backLightsMaximumY;
	float frontWheelMaximumY;
	float backWheelMaximumY;
	
	float levelDX;
	float levelDY;
	
	float numberDX;
	float numberDY;
	float numberToNumberDY;
	
	float rateButtonX;
	
	float deerY;
	
	float turboBack1Speed;
	float turboBack2Speed;
	float turboBack3Speed;
	
	float coinRealX;
	float coinRealY;
	
	/// <summary>
	/// Has maximumAccelerationLevels (9) entries.
	/// </summary>
	int[] accelerationLevels = new int[maximumAccelerationLevels];
	
	GameObject[] tapLabels = new GameObject[maximumTapLabels];
	GameObject youLabel;
	GameObject destinationLabel;
	GameObject updateLabel;
	GameObject descriptionLabel;
	GameObject bonusLabel;
	
	float itemsSpeedMultiplier;
	float itemsMinimumSpeed;
	float minimumX;
	float maximumX;
	float gasPressedDY;
	float handSpeed;
	float handMinimumDistance;
	float handMaximumDistance;
	
	float legMaximumDistance;
	float legMinimumDistance;
	float legSpeed;
	
	float closeToBuilding;
	float coinsCloseToBuilding;
	float closeToCoin;
	float notFarFromCoin;
	float carStartSpeed;
	float coinsKoeff;
	float helpArrowSpeed;
	float helpSpecialArrowSpeed;
	float helpArrowMaximum;
	float helpSpecialArrowMaximum;
	float zombieCoinsSpeed;
	float miniGameMinSpeed;
	float miniGameMaxSpeed;
	float plusesSpeed;
	
	OTSprite bonusButton;
	OTSprite background1;
	OTSprite background2;
	OTSprite car;
	
	OTSprite pigs;
	OTSprite driver;
	OTSprite lights;
	OTSprite backLights;
	OTSprite frontWheel;
	OTSprite backWheel;
	/// <summary>
	/// The road sign sprites and their stored positions are parallel arrays that share one index,
	/// each maximumRoadSticks (7) long.
	/// </summary>
	OTSprite[] roadSigns = new OTSprite[maximumRoadSticks];
	Vector2[] roadSignsPositions = new Vector2[maximumRoadSticks];
	OTSprite[] upgradeButtons = new OTSprite[maximumUpgradesNumber];
	OTSprite[] upgradeBackgrounds1 = new OTSprite[maximumUpgradesNumber];
	OTSprite[] upgradeBackgrounds2 = new OTSprite[maximumUpgradesNumber];
	OTSprite[] upgradePriceSigns = new OTSprite[maximumUpgradesNumber];
	
	OTSprite[] upgradeItems1 = new OTSprite[maximumItemsNumber];
	OTSprite[] upgradeItems2 = new OTSprite[maximumItemsNumber];
	OTSprite[] upgradeItems2a = new OTSprite[maximumItemsNumber];
	OTSprite[] upgradeItems3 = new OTSprite[maximumItemsNumber];
	OTSprite[] upgradeItems4 = new OTSprite[maximumItemsNumber];
	OTSprite[] upgradeItems5 = new OTSprite[maximumItemsNumber];
	
	/// <summary>
	/// Fixed sizes of 5 and 15 entries. UpdateItems passes the five item levels on to SetLevels.
	/// </summary>
	OTSprite[] levelSprites = new OTSprite[5];
	OTSprite[] numberSprites = new OTSprite[15];
	
	AudioSource[] soundSources = new AudioSource[maximumSoundSources];
	
	/// <summary>
	/// These coin sprites are reused during the mini-game. InitMiniGame turns them into collectible
	/// items, and HideMiniGame restores the coin frame, the coinRealX/Y size and depth -134.
	/// </summary>
	OTSprite[] coinsSprites = new OTSprite[maximumCoinsNumber];
	Vector2[] coinsPositions = new Vector2[maximumCoinsNumber];
	
	OTSprite road1;
	OTSprite road2;
	OTSprite coinSign;
	OTSprite speedSign;
	OTSprite progressBar;
	OTSprite progressIcon;
	OTSprite topLabel;
	OTSprite building;
	OTSprite bottomLabel;
	OTSprite gasButton;
	OTSprite turboOnButton;
	OTSprite nightBack;
	OTSprite rateButton;
	OTSprite turboFlash;
	OTSprite standingDeer;
	OTSprite carDeer1;
	OTSprite carDeer2;
	OTSprite carDeer3;
	OTSprite deerFlash;
	OTSprite zombie;
	OTSprite zombieCoin;
	OTSprite turboBackground;
	OTSprite turboSubBackground11;
	OTSprite turboSubBackground12;
	OTSprite turboSubBackground21;
	OTSprite turboSubBackground22;
	OTSprite turboSubBackground31;
	OTSprite turboSubBackground32;
	OTSprite newVersionLabel;
	OTSprite newVersionButton;
	OTSprite helpArrow1;
	OTSprite helpArrow2;
	OTSprite helpSpecialArrow;
	OTSprite miniGameBar;
	OTSprite miniGameTick;
	OTSprite miniGameBackground;
	OTSprite miniGameFlash;
	OTSprite gasProgressBar;
	GameObject plusOne;
	GameObject plusSeven;
	GameObject plusOne1;
	GameObject plusSeven1;
	
	
	OTSprite[] flashLights = new OTSprite[maximumFlashLights];
	
	float stayTimer;
	
	float currentVerticalSpeed;
	int coins;
	int speeds;
	int item1Number;
	int item2Number;
	int item3Number;
	int item4Number;
	int item5Number;
	
	float maximumDX1;
	float maximumDX2;
	float maximumDX3;
	float maximumDX4;
	float maximumDX5;
	float currentDX1;
	float currentDX2;
	float currentDX3;
	float currentDX4;
	float currentDX5;
	float currentSpeed1;
	float currentSpeed2;
	float currentSpeed3;
	float currentSpeed4;
	float currentSpeed5;
	float previousItemSpeed;
	float backCurrentColor = 1f;
	
	GameObject coinLabel;
	GameObject speedLabel;
	GameObject turboButtonLabel;
	
	/// <summary>
	/// Holds -1 when no entry is selected.
	/// </summary>
	int currentBackTouched = -1;
	
	float previousVerticalSpeed;
	
	float distancePassed;
	float totalDistance;
	float passiveSpeed;
	
	int newBack = 1;
	/// <summary>
	/// Picks the mini-game item frame and tints in InitMiniGame, which handles 1 to 7. A value of 2
	/// also gives the coins a different draw depth.
	/// </summary>
	int currentBuilding = 1;
	/// <summary>
	/// The game starts in the day phase, with the countdown set to the full dayTime of 240.
	/// </summary>
	float dayNightTimer = dayTime;
	bool isDay = true;
	
	/// <summary>
	/// Player statistics sent to the database in Start. userTries goes up by one on each Start, and
	/// userTime is sent in whole minutes.
	/// </summary>
	int userTries;
	float userTime;
	int userClicks;
	float userDistance;
	float dbTimer = 0f;
	
	float backgroundPosX1;
	float backgroundPosX2;
	
	float turboBackground11;
	float turboBackground12;
	float turboBackground21;
	float turboBackground22;
	float turboBackground31;
	float turboBackground32;
	
	float roadPosX1;
	float roadPosX2;
	
	bool backsAreChanging = false;
	bool backsAreChangingTo = false;
	
	float clickDX;
	
	float[] backgroundPosY = new float[maximumUpgradesNumber];
	
	int tBClicks = 0;
	int tBMaximumClicks;
	bool tBIsReady = false;
	
	GameObject[] upgradeLabels = new GameObject[maximumUpgradesNumber];
	float[] upgradesPrices = new float[maximumUpgradesNumber];
	int[] upgradesSpeeds = new int[maximumUpgradesNumber];
	bool gasEnabled;
	
	float gasRealSizeX;
	float gasRealSizeY;
	
	float maximumDY;
	float currentDY;
	/// <summary>
	/// Starts at 2, not 0.
	/// </summary>
	int soundSourcesCounter = 2;
	
	float nightOpacity = 0f;
	
	int flashLightsCounter = 0;
	bool[] flashLightsIsIn = new bool[maximumFlashLights];
	int[] flashLightsButton = new int[maximumFlashLights];
	
	float carCurrentY;
	float pigsCurrentY;
	float driverCurrentY;
	float lightsCurrentY;
	float backLightsCurrentY;
	float frontWheelCurrentY;
	float backWheelCurrentY;
	
	bool carGoingUp = true;
	bool wheelGoLeft = true;
	bool lightsGoingDown = true;
	float wheelAngles;
	
	/// <summary>
	/// Per-slot animation state: each of these four-entry arrays holds one value for each of four
	/// animated items.
	/// </summary>
	float[] legTimer = new float[4];
	bool[] legIsUp = new bool[4];
	float[] legDistance = new float[4];
	
	float wheelsRotationSpeed = 90f;
	
	float turboTimer;
	
	bool turboFlashIsIn = false;
	
	float[] hamsterCurrentAngle = new float[4];
	bool[] hamsterGoingUp = new bool[4];
	float[] treeCurrentAngle = new float[4];
	bool[] treeGoingUp = new bool[4];
	float[] horseCurrentAngle = new float[4];
	bool[] horseGoingUp = new bool[4];
	float[] handCurrentDistance = new float[4];
	bool[] handGoingUp = new bool[4];
	
	int currentDeer = 0;
	
	bool deerFlashIn = false;
	
	float[] tapLabelsAlphas = new float[maximumTapLabels];
	float[] tapLabelsSpeeds = new float[maximumTapLabels];
	
	bool turboOpacityIsIn = false;
	bool turboOpacityIsChanging = false;
	
	bool isStart = false;
	float startTimer = 0;
	
	bool isStartEnding = false;
	
	bool gasIsIncreasing = false;
	float gasCurrentSpeed = 0;
	float gasMaximumSpeed = 40f;
	
	/// <summary>
	/// InitDevice sets this to 1 or 2 to scale sprite sizes for large screens.
	/// </summary>
	int sizeMultiplier = 1;
	bool isPad = false;
	
	float gasAutoTimer = 0;
	
	int upgradesUnlocked = 0;
	
	int realVersion = 4;
	int startSpeed = 50;
	int startSpeedLosing = 1;
	float fullScreenTimer = 0.25f;
	int distanceMultiplier = 1;
	
	bool isDogCar = false;
	bool isTankCar = false;
	int carType = 0;
	int realSpeed = 0;
	
	bool isDeerIntersected = false;
	
	float visibleScreenWidth;
	
	bool helpArrow1IsRight;
	bool helpArrow2IsRight;
	bool helpSpecialArrowIsRight;
	float helpArrow1X;
	float helpArrow1Y;
	float helpArrow2X;
	float helpArrow2Y;
	float helpSpecialArrowX;
	float helpSpecialArrowY;
	
	bool bottomIsChanging = false;
	bool bottomIsChangingDown = false;
	float bottomCurrentDY;
	float bottomMaximumDY;
	float bottomSpeed;
	
	float deerTimer1;
	float deerTimer2;
	float deerTimer3;
	
	/// <summary>
	/// InitMiniGame gives each coin slot its own random speed between miniGameMinSpeed and
	/// miniGameMaxSpeed.
	/// </summary>
	float[] coinsMiniSpeed = new float[maximumCoinsNumber];
		bool isFirstArrow;
		bool isFirstItem;
		bool isFirstTurbo;
		
		bool isRatePressed = false;
		bool isDeerPressed = false;
		int currentArrowDeer = 0;
		
		bool pigsAreEnabled = false;
		bool showRateMe = false;
		
		float deerDistance;
		float deerMaximumDistance;
		
		float realMaximumDY;
		
		float zombieY;
		float bonusTimer;
		bool isMiniGame = false;
		
		int coinsCollected;
		
		float pigItem1X;
		float pigItem1Y;
		int currentPigs = 1;
		
		float pigItem2X;
		float pigItem2Y;
		
		int bonusBaseScore = 25;
		int coinsToCollect = 10;
		float analTimer = 60f;
		float analTime = 60f;
		
		bool miniIsFlashing = false;
		bool miniIsFlashingIn = false;
		
		string deviceToken = string.Empty;
		
		bool inPreloadMode = false;
		float preloadTimer = 0f;
		bool preloadIsVisible = false;
		
		int tapsCounter = 0;
		
		bool isQuickFlashing = false;
		bool isQuickFlashingIn = false;
		float gasProgress = 0f;
		
		int currentTypeOfHand = 0;
		
		int tapLabelsCounter = 0;
		float bannerHeight = 0f;
		bool isBigWheels = false;
		
		float plusOneAlpha;
		float plusSevenAlpha;
		float plusOneTimer;
		float plusSevenTimer;
		float plusOneAlpha1;
		float plusSevenAlpha1;
		float plusOneTimer1;
		float plusSevenTimer1;
		int currentPlusOne;
		int currentPlusSeven;
		float progressArrowCurrentDY;
		float progressArrowXSpeed = 120f;
		float progressArrowYSpeed = 60f;
		bool progressArrowIsGoing = false;
		bool progressArrowIsDown = true;
		bool progressArrowIsFinal = false;
		int progressArrowTries = 0;
		float progressArrowMaximumY = 30f;
		float progressArrowDX;
		OTSprite progressBarArrow;
		bool isWoodCar = false;
		bool isPoliceCar = false;
		bool isBatCar = false;
		
		OTSprite catBackground;
		float catBackgroundBaseX;
		float catBackgroundBaseY;
		float catBackgroundBaseDX;
		float catBackgroundBaseDY;
		float catBackgroundSizeX;
		float catBackgroundSizeY;
		
		/// <summary>
		/// State for six slots, all reset by InitMiniGame (not taken, not down, offset -100).
		/// </summary>
		bool[] catBackIsTaken = new bool[6];
		bool[] catBackIsDown = new bool[6];
		
		float catBackMaximumDY = -100f;
		float[] catBackDY = new float[6];
		float[] catBackSpeedsY = new float[6];
		float catBackSpeedY = 150f;
		float smallCatsDX = -40f;
		float smallCatsDY = -140f;
		bool isCoolCar = false;

	void Start()
	{
		// The key array is set first, before ReadAllVariables and every other setup call in Start.
		EncryptedPlayerPrefs.keys = new string[] {"KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5"};
		// Keeps the screen from dimming during play and asks for 60 frames per second.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 60;
		// InitDevice must run before InitVariables and InitObjects so that sizeMultiplier,
		// distanceMultiplier, isPad and the pig item sizes are set when those sizes are used.
		InitSounds();
		InitDevice();
		ReadAllVariables();
		
		// Counts this launch in userTries, after the saved value has been read.
		userTries += 1;
		
		Chartboost.CBBinding.init();
		Screen.fullScreen = true;
		
		// Objects must exist before SetPrices, UpdateItems and SetUpgradesColor, because these
		// touch the upgrade sprites. InitStart also moves sprites created here.
		InitVariables();
		InitObjects();
		SetPrices();
		UpdateItems();
		SetUpgradesColor();
		
		MyNDK.ReadFromDatabase();
		// userTime is divided by 60 and truncated to whole units, so 150 becomes 2. userDistance
		// is truncated to an int as well.
		MyNDK.WriteToDatabase(playerID, (int)(userTime/60.0f), userTries, currentVersion, speeds, (int)userDistance, userClicks, deviceToken);
		
		// When isFirstArrow is false, the intro sequence runs and pushes the bottom controls
		// off-screen. Otherwise bottomCurrentDY is set to its maximum, so the bottom panel counts
		// as fully shown.
		if (isFirstArrow == false)
		{
			InitStart();
		}
		else
		{
			bottomCurrentDY = bottomMaximumDY;
		}
		
		// Plays sound indices 0 and 5 once setup is finished.
		PlaySound(0);
		PlaySound(5);
	}
	
	/// <summary>
	/// Starts the mini-game by reusing every coin sprite as a collectible item. The item frame,
	/// item size and colour scheme come from currentBuilding.
	/// </summary>
	void InitMiniGame()
	{
		isMiniGame = true;
		coinsCollected = 0;
		// Clears all six slots, so a new round never inherits taken or lowered slots from an
		// earlier one.
		for (int i = 0; i < 6; ++i)
		{
			catBackIsTaken[i] = false;
			catBackIsDown[i] = false;
			catBackDY[i] = -100f;
		}
		for (int i = 0; i < maximumCoinsNumber; ++i)
		{
			// Parks each sprite at y = 9999, far off-screen, until the mini-game places it.
			coinsSprites[i].position = new Vector2(0, 9999);
			// Building 2 draws items at depth -21 and all others at -47, which changes how they
			// layer against the scene.
			if (currentBuilding == 2)
			{
				coinsSprites[i].depth = -21;
			}
			else
			{
				coinsSprites[i].depth = -47;
			}
			coinsMiniSpeed[i] = UnityEngine.Random.Range (miniGameMinSpeed, miniGameMaxSpeed);
			// Only values 1 to 7 are handled. Any other currentBuilding keeps the coin frame and
			// size and leaves the mini-game tints unchanged. The tints are assigned again for
			// every coin, always with the same values.
			switch (currentBuilding)
			{
			case 1:
				coinsSprites[i].frameName = "pigsItem1";
				coinsSprites[i].size = new Vector2(pigItem1X, pigItem1Y);
							// Colours are written as 0–255 channel values divided by 255, because
							// Unity's Color takes components from 0 to 1.
							miniGameBackground.tintColor = new Color(255f / 255f, 202f / 255f, 14f / 255f, 255f / 255f);
							miniGameTick.tintColor = new Color(255f / 255f, 118f / 255f, 255f / 255f, 255f / 255f);
				break;
			case 2:
				coinsSprites[i].frameName = "luckyCat";
				// Building 2 uses the smaller pigItem2 size. All other buildings use pigItem1.
				coinsSprites[i].size = new Vector2(pigItem2X, pigItem2Y);
							miniGameBackground.tintColor = new Color(137f / 255f, 209f / 255f, 255f / 255f, 255f / 255f);
							miniGameTick.tintColor = new Color(0f / 255f, 113f / 255f, 188f / 255f, 255f / 255f);
				break;
			case 3:
				coinsSprites[i].frameName = "pigsItem3";
				coinsSprites[i].size = new Vector2(pigItem1X, pigItem1Y);
							miniGameBackground.tintColor = new Color(180f / 255f, 98f / 255f, 11f / 255f, 255f / 255f);
							miniGameTick.tintColor = new Color(255f / 255f, 185f / 255f, 0f / 255f, 255f / 255f);
				break;
			case 4:
				coinsSprites[i].frameName = "pigsItem4";
				coinsSprites[i].size = new Vector2(pigItem1X, pigItem1Y);
							miniGameBackground.tintColor = new Color(0f / 255f, 146f / 255f, 69f / 255f, 255f / 255f);
							miniGameTick.tintColor = new Color(255f / 255f, 63f / 255f, 62f / 255f, 255f / 255f);
				break;
			case 5:
				coinsSprites[i].frameName = "pigsItem5";
				coinsSprites[i].size = new Vector2(pigItem1X, pigItem1Y);
							miniGameBackground.tintColor = new Color(255f / 255f, 190f / 255f, 75f / 255f, 255f / 255f);
							miniGameTick.tintColor = new Color(0f / 255f, 149f / 255f, 255f / 255f, 255f / 255f);
				break;
			case 6:
				coinsSprites[i].frameName = "pigsItem6";
				coinsSprites[i].size = new Vector2(pigItem1X, pigItem1Y);
							miniGameBackground.tintColor = new Color(255f / 255f, 140f / 255f, 193f / 255f, 255f / 255f);
							miniGameTick.tintColor = new Color(0f / 255f, 149f / 255f, 255f / 255f, 255f / 255f);
				break;
			case 7:
				coinsSprites[i].frameName = "pigsItem7";
				coinsSprites[i].size = new Vector2(pigItem1X, pigItem1Y);
							miniGameBackground.tintColor = new Color(229f / 255f, 49f / 255f, 0f / 255f, 255f / 255f);
							miniGameTick.tintColor = new Color(252f / 255f, 185f / 255f, 0f / 255f, 255f / 255f);
				break;
			}
		}
		// Both InitMiniGame and HideMiniGame start the flash from alpha 0 in its fading-in phase.
		miniIsFlashing = true;
		miniIsFlashingIn = true;
		miniGameFlash.alpha = 0f;
		// Called after the tints and sprites are ready, so the bar is set up for this round.
		SetMiniBar();
	}
	
	/// <summary>
	/// Ends the mini-game and resets all coin sprites to plain coins at x = -999 (off-screen), with
	/// their real size and the coin depth.
	/// </summary>
	void HideMiniGame()
	{
		isMiniGame = false;
		for (int i = 0; i < maximumCoinsNumber; ++i)
		{
			coinsSprites[i].frameName = "coinBig";
			coinsSprites[i].position = new Vector2(-999, 0);
			coinsSprites[i].size = new Vector2(coinRealX, coinRealY);
			coinsSprites[i].depth = -134;
		}
		miniIsFlashing = true;
		miniIsFlashingIn = true;
		miniGameFlash.alpha = 0f;
	}
	
	/// <summary>
	/// Sizes depend on screen height. A height of exactly 1024 (the only integer between 1023 and
	/// 1025) marks a pad. A height of exactly 2048 marks a pad and doubles both sizeMultiplier and
	/// distanceMultiplier.
	/// </summary>
	void InitDevice() {
		sizeMultiplier = 1;
		distanceMultiplier = 1;
		if (Screen.height < 1025 && Screen.height > 1023)
		{
			isPad = true;
		}
		if ((Screen.height < 2049) && (Screen.height > 2047))
		{
			isPad = true;
			sizeMultiplier = 2;
			distanceMultiplier = 2;
		}
		// The pig item sizes are fixed here, before the check below. A 2560×1600 screen gets
		// sizeMultiplier 2 but keeps 120×98 and 78×64 item sizes, and its distanceMultiplier stays
		// 1.
		pigItem1X = 120 * sizeMultiplier;
		pigItem1Y = 98 * sizeMultiplier;
		pigItem2X = 78 * sizeMultiplier;
		pigItem2Y = 64 * sizeMultiplier;
		// Any screen dimension over 2000 doubles sizeMultiplier, even when the height check above
		// did not mark a pad.
		if ((Screen.width > 2000) || (Screen.height > 2000)) {
			sizeMultiplier = 2;
		}
	}
	
	/// <summary>
	/// Sets up the intro sequence. The car starts one and a half screen widths to the left and the
	/// distance fields get very large values. The progress bar, progress icon and distance labels
	/// are hidden. Every bottom control is moved down by bottomMaximumDY, and bottomCurrentDY is
	/// set to 0 to match that shift. It uses sprites and labels, so it must run after InitObjects.
	/// </summary>
	void InitStart()
	{
		isStart = true;
		carPositionX = -screenWidth * 3f / 2f;
		totalDistance = 100000000f;
		distancePassed = 22222222f;
		
		progressBar.renderer.enabled = false;
		progressIcon.renderer.enabled = false;
		
		youLabel.guiText.enabled = false;
		destinationLabel.guiText.enabled = false;
		
		isStartEnding = false;
	
		bottomCurrentDY = 0;
		bottomLabel.position = new Vector2(bottomLabel.position.x, bottomLabel.position.y - bottomMaximumDY);
		rateButton.position = new Vector2(rateButton.position.x, rateButton.position.y - bottomMaximumDY);
		gasButton.position = new Vector2(gasButton.position.x, gasButton.position.y - bottomMaximumDY);
		turboOnButton.position = new Vector2(turboOnButton.position.x, turboOnButton.position.y - bottomMaximumDY);
		turboFlash.position = new Vector2(turboFlash.position.x, turboFlash.position.y - bottomMaximumDY);
		// GUI text positions are in screen-fraction units, so the pixel offset is divided by
		// screenHeight. An offset of 100 on a 1000-pixel screen moves the label down by 0.1.
		turboButtonLabel.guiText.transform.position = new Vector3(turboButtonLabel.guiText.transform.position.x, turboButtonLabel.guiText.transform.position.y - bottomMaximumDY/screenHeight, turboButtonLabel.guiText.transform.position.z);

		bonusButton.position = new Vector2(bonusButton.position.x, bonusButton.position.y - bottomMaximumDY);
		bonusLabel.guiText.transform.position = new Vector3(bonusLabel.guiText.transform.position.x, bonusLabel.guiText.transform.position.y - bottomMaximumDY/screenHeight, bonusLabel.guiText.transform.position.z);
	}
	
	/// <summary>
	/// Multiplies each of the first five prices in place by priceIncrementPersent, once per owned
	/// level of the matching item. Entries 5 to 11 are left unchanged. Because the values are
	/// multiplied, not recomputed, a second call without resetting upgradesPrices compounds them
	/// again. A level of 0 leaves a price unchanged.
	/// </summary>
	void SetPrices()
	{
		for (int i = 0; i < maximumUpgradesNumber; ++i)
		{
			switch (i)
			{
			case 0:
				for (int j = 0; j < item1Number; ++j)
				{
					upgradesPrices[i] *= priceIncrementPersent;
				}
				break;
			
			case 1:
				for (int j = 0; j < item2Number; ++j)
				{
					upgradesPrices[i] *= priceIncrementPersent;
				}
				break;
				
			case 2:
				for (int j = 0; j < item3Number; ++j)
				{
					upgradesPrices[i] *= priceIncrementPersent;
				}
				break;
			case 3:
				for (int j = 0; j < item4Number; ++j)
				{
					upgradesPrices[i] *= priceIncrementPersent;
				}
				break;
			case 4:
				for (int j = 0; j < item5Number; ++j)
				{
					upgradesPrices[i] *= priceIncrementPersent;
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Shows the sprites of owned items, at most maximumItemsNumber (4) per row. Item 2 turns on
	/// two sprites for each level. This method only enables renderers, so it never hides an item
	/// that is already shown.
	/// </summary>
	void UpdateItems()
	{
		int currentNumber = item1Number;
		if (currentNumber > maximumItemsNumber)
		{
			currentNumber = maximumItemsNumber;
		}
		for (int i = 0; i < currentNumber; ++i)
		{
			upgradeItems1[i].renderer.enabled = true;
		}
		currentNumber = item2Number;
		if (currentNumber > maximumItemsNumber)
		{
			currentNumber = maximumItemsNumber;
		}
		for (int i = 0; i < currentNumber; ++i)
		{
			upgradeItems2[i].renderer.enabled = true;
			upgradeItems2a[i].renderer.enabled = true;
		}
		currentNumber = item3Number;
		if (currentNumber > maximumItemsNumber)
		{
			currentNumber = maximumItemsNumber;
		}
		for (int i = 0; i < currentNumber; ++i)
		{
			upgradeItems3[i].renderer.enabled = true;
		}
		currentNumber = item4Number;
		if (currentNumber > maximumItemsNumber)
		{
			currentNumber = maximumItemsNumber;
		}
		for (int i = 0; i < currentNumber; ++i)
		{
			upgradeItems4[i].renderer.enabled = true;
		}
		currentNumber = item5Number;
		if (currentNumber > maximumItemsNumber)
		{
			currentNumber = maximumItemsNumber;
		}
		for (int i = 0; i < currentNumber; ++i)
		{
			upgradeItems5[i].renderer.enabled = true;
		}
		
		// At a level of 4 or more, the row gets a maximum offset of itemsDX × (level − 3). Level 6
		// gives 3 × itemsDX, and level 3 or less gives 0.
		if (item1Number > maximumItemsNumber - 1)
		{
			maximumDX1 = itemsDX * (item1Number - maximumItemsNumber + 1);
		}
		else
		{
			maximumDX1 = 0;
		}
		if (item2Number > maximumItemsNumber - 1)
		{
			maximumDX2 = itemsDX * (item2Number - maximumItemsNumber + 1);
		}
		else
		{
			maximumDX2 = 0;
		}
		if (item3Number > maximumItemsNumber - 1)
		{
			maximumDX3 = itemsDX * (item3Number - maximumItemsNumber + 1);
		}
		else
		{
			maximumDX3 = 0;
		}
		if (item4Number > maximumItemsNumber - 1)
		{
			maximumDX4 = itemsDX * (item4Number - maximumItemsNumber + 1);
		}
		else
		{
			maximumDX4 = 0;
		}
		if (item5Number > maximumItemsNumber - 1)
		{
			maximumDX5 = itemsDX * (item5Number - maximumItemsNumber + 1);
		}
		else
		{
			maximumDX5 = 0;
		}
		
		// Passes the uncapped levels to SetLevels, so values above the display cap still arrive
		// there.
		SetLevels(item1Number, item2Number, item3Number, item4Number, item5Number);
	}
	
	/// <summary>
	/// Advances the leg, hamster, tree, horse and hand animations by the same time step dt, in that
	/// order.
	/// </summary>
	void AnimateAll(float dt)
	{
		AnimateLeg(dt);
		AnimateHamster(dt);
		AnimateTree(dt);
		AnimateHorse(dt);
		AnimateHand(dt);
	}
	
}
