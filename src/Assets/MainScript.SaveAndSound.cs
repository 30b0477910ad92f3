/*
 * Saves and restores game state through EncryptedPlayerPrefs, handles string callbacks that update
 * the player ID, version and device token, plays sounds and computes speed values.
 * ReadAllVariables and SaveAllVariables use the same "MOY"-suffixed keys, so a key renamed in one
 * must be renamed in the other. Each callback writes its value into a field and then saves
 * everything. InitSounds must run before PlaySound because PlaySound indexes soundSources
 * directly. PlaySound keeps its rotating position in the shared soundSourcesCounter field.
 */
using UnityEngine;
using System;

public partial class MainScript : MonoBehaviour {

	/// <summary>
	/// Writes each persisted field under its own key and stores each boolean as 1 for true or 0 for
	/// false. realVersion is not among the values written.
	/// </summary>
	void SaveAllVariables()
	{
		EncryptedPlayerPrefs.SetInt("CarTypeMOY", carType);
		EncryptedPlayerPrefs.SetInt("TBMaximumClicksMOY", tBMaximumClicks);
		EncryptedPlayerPrefs.SetInt("UserTriesMOY", userTries);
		EncryptedPlayerPrefs.SetInt("UserClicksMOY", userClicks);
		EncryptedPlayerPrefs.SetInt("PlayerIDMOY", playerID);
		EncryptedPlayerPrefs.SetInt("CoinsMOY", coins);
		EncryptedPlayerPrefs.SetInt("SpeedsMOY", speeds);
		EncryptedPlayerPrefs.SetInt("TBClicksMOY", tBClicks);
		EncryptedPlayerPrefs.SetInt("CurrentBuildingMOY", currentBuilding);

		EncryptedPlayerPrefs.SetFloat("UserTimeMOY", userTime);
		EncryptedPlayerPrefs.SetFloat("UserDistanceMOY", userDistance);
		EncryptedPlayerPrefs.SetString("DeviceTokenMOY", deviceToken);

		EncryptedPlayerPrefs.SetInt("Item1NumberMOY", item1Number);
		EncryptedPlayerPrefs.SetInt("Item2NumberMOY", item2Number);
		EncryptedPlayerPrefs.SetInt("Item3NumberMOY", item3Number);
		EncryptedPlayerPrefs.SetInt("Item4NumberMOY", item4Number);
		EncryptedPlayerPrefs.SetInt("Item5NumberMOY", item5Number);
		EncryptedPlayerPrefs.SetInt("NewBackMOY", newBack);

		EncryptedPlayerPrefs.SetInt("CurrentPigsMOY", currentPigs);
		EncryptedPlayerPrefs.SetInt("BonusBaseScoreMOY", bonusBaseScore);

		EncryptedPlayerPrefs.SetFloat("TotalDistanceMOY", totalDistance);
		EncryptedPlayerPrefs.SetFloat("DistancePassedMOY", distancePassed);
		// The stored pig flag comes from whether the pigs renderer is currently visible.
		// ReadAllVariables loads it into pigsAreEnabled, not into the renderer.
		if(pigs.renderer.enabled)
			EncryptedPlayerPrefs.SetInt("PigsAreEnabledMOY", 1);
		else
			EncryptedPlayerPrefs.SetInt("PigsAreEnabledMOY", 0);
		if(showRateMe)
			EncryptedPlayerPrefs.SetInt("ShowRateMeMOY", 1);
		else
			EncryptedPlayerPrefs.SetInt("ShowRateMeMOY", 0);
		if(isFirstArrow)
			EncryptedPlayerPrefs.SetInt("IsFirstArrowMOY", 1);
		else
			EncryptedPlayerPrefs.SetInt("IsFirstArrowMOY", 0);
		if(isFirstItem)
			EncryptedPlayerPrefs.SetInt("IsFirstItemMOY", 1);
		else
			EncryptedPlayerPrefs.SetInt("IsFirstItemMOY", 0);
		if(isFirstTurbo)
			EncryptedPlayerPrefs.SetInt("IsFirstTurboMOY", 1);
		else
			EncryptedPlayerPrefs.SetInt("IsFirstTurboMOY", 0);
		if(isRatePressed)
			EncryptedPlayerPrefs.SetInt("IsRatePressedMOY", 1);
		else
			EncryptedPlayerPrefs.SetInt("IsRatePressedMOY", 0);
		if(isDeerPressed)
			EncryptedPlayerPrefs.SetInt("IsDeerPressedMOY", 1);
		else
			EncryptedPlayerPrefs.SetInt("IsDeerPressedMOY", 0);
	}
	
	/// <summary>
	/// Any key that is missing takes the default passed as the second argument, so a fresh install
	/// starts with zero coins, items and distances.
	/// </summary>
	void ReadAllVariables()
	{
		carType = EncryptedPlayerPrefs.GetInt("CarTypeMOY", 0);
		// Type 0 clears every car flag, and type 1 sets only isBigWheels. Types 2 to 7 set
		// isBigWheels plus exactly one other flag. Any value outside 0 to 7 matches no case and
		// leaves the flags unchanged.
		switch(carType)
		{
		case 0: 
			isBigWheels = false;
			isDogCar = false;
			isTankCar = false;
			isWoodCar = false;
			isPoliceCar = false;
			isBatCar = false;
			isCoolCar = false;
			break;
		case 1: 
			isBigWheels = true;
			isDogCar = false;
			isTankCar = false;
			isWoodCar = false;
			isPoliceCar = false;
			isBatCar = false;
			isCoolCar = false;
			break;
		case 2: 
			isBigWheels = true;
			isDogCar = true;
			isTankCar = false;
			isWoodCar = false;
			isPoliceCar = false;
			isBatCar = false;
			isCoolCar = false;
			break;
		case 3: 
			isBigWheels = true;
			isDogCar = false;
			isTankCar = false;
			isWoodCar = false;
			isPoliceCar = false;
			isBatCar = false;
			isCoolCar = true;
			break;
		case 4: 
			isBigWheels = true;
			isDogCar = false;
			isTankCar = true;
			isWoodCar = false;
			isPoliceCar = false;
			isBatCar = false;
			isCoolCar = false;
			break;
		case 5: 
			isBigWheels = true;
			isDogCar = false;
			isTankCar = false;
			isWoodCar = true;
			isPoliceCar = false;
			isBatCar = false;
			isCoolCar = false;
			break;
		case 6: 
			isBigWheels = true;
			isDogCar = false;
			isTankCar = false;
			isWoodCar = false;
			isPoliceCar = true;
			isBatCar = false;
			isCoolCar = false;
			break;
		case 7: 
			isBigWheels = true;
			isDogCar = false;
			isTankCar = false;
			isWoodCar = false;
			isPoliceCar = false;
			isBatCar = true;
			isCoolCar = false;
			break;
		}
		tBMaximumClicks = EncryptedPlayerPrefs.GetInt("TBMaximumClicksMOY", 10);
		userTries = EncryptedPlayerPrefs.GetInt("UserTriesMOY", 0);
		userClicks = EncryptedPlayerPrefs.GetInt("UserClicksMOY", 0);
		// A default of -1 means no player ID has been received yet.
		playerID = EncryptedPlayerPrefs.GetInt("PlayerIDMOY", -1);
		coins = EncryptedPlayerPrefs.GetInt("CoinsMOY", 0);
		speeds = EncryptedPlayerPrefs.GetInt("SpeedsMOY", 0);
		tBClicks = EncryptedPlayerPrefs.GetInt("TBClicksMOY", 0);
		currentBuilding = EncryptedPlayerPrefs.GetInt("CurrentBuildingMOY", 1);

		userTime = EncryptedPlayerPrefs.GetFloat("UserTimeMOY", 0f);
		userDistance = EncryptedPlayerPrefs.GetFloat("UserDistanceMOY", 0f);
		deviceToken = EncryptedPlayerPrefs.GetString("DeviceTokenMOY", "");

		item1Number = EncryptedPlayerPrefs.GetInt("Item1NumberMOY", 0);
		item2Number = EncryptedPlayerPrefs.GetInt("Item2NumberMOY", 0);
		item3Number = EncryptedPlayerPrefs.GetInt("Item3NumberMOY", 0);
		item4Number = EncryptedPlayerPrefs.GetInt("Item4NumberMOY", 0);
		item5Number = EncryptedPlayerPrefs.GetInt("Item5NumberMOY", 0);
		newBack = EncryptedPlayerPrefs.GetInt("NewBackMOY", 1);

		currentPigs = EncryptedPlayerPrefs.GetInt("CurrentPigsMOY", 1);
		// When nothing has been saved, the base score starts at bonusDeltaScore, so that field
		// must already be set before this runs.
		bonusBaseScore = EncryptedPlayerPrefs.GetInt("BonusBaseScoreMOY", bonusDeltaScore);
		
		totalDistance = EncryptedPlayerPrefs.GetFloat("TotalDistanceMOY", 0f);
		distancePassed = EncryptedPlayerPrefs.GetFloat("DistancePassedMOY", 0f);
		// A stored value counts as true only when it is exactly 1. A missing key or any other
		// number reads as false.
		if(EncryptedPlayerPrefs.GetInt("PigsAreEnabledMOY", 0) == 1)
			pigsAreEnabled = true;
		else
			pigsAreEnabled = false;
		if(EncryptedPlayerPrefs.GetInt("ShowRateMeMOY", 0) == 1)
			showRateMe = true;
		else
			showRateMe = false;
		if(EncryptedPlayerPrefs.GetInt("IsFirstArrowMOY", 0) == 1)
			isFirstArrow = true;
		else
			isFirstArrow = false;
		if(EncryptedPlayerPrefs.GetInt("IsFirstItemMOY", 0) == 1)
			isFirstItem = true;
		else
			isFirstItem = false;
		if(EncryptedPlayerPrefs.GetInt("IsFirstTurboMOY", 0) == 1)
			isFirstTurbo = true;
		else
			isFirstTurbo = false;
		if(EncryptedPlayerPrefs.GetInt("IsDeerPressedMOY", 0) == 1)
			isDeerPressed = true;
		else
			isDeerPressed = false;
		if(EncryptedPlayerPrefs.GetInt("IsRatePressedMOY", 0) == 1)
			isRatePressed = true;
		else
			isRatePressed = false;
	}

	/// <summary>
	/// Int32.TryParse sets its out value to 0 when parsing fails, so a non-numeric message sets
	/// realVersion to 0.
	/// </summary>
	public void CallUnityFromIOSCurrentVersion(string message)
	{
		Int32.TryParse(message, out realVersion);

		SaveAllVariables();
	}
	
	/// <summary>
	/// As with the version callback, a message that does not parse sets playerID to 0, and that 0
	/// is then saved over any earlier ID.
	/// </summary>
	public void CallUnityFromIOS(string message) 
	{ 
		Int32.TryParse(message, out playerID);

		SaveAllVariables();
	}
	
	public void CallUnityFromIOSToken(string message)
	{
		deviceToken = message;

		SaveAllVariables();
	}
	
	/// <summary>
	/// Adds maximumSoundSources AudioSources to this GameObject. Indexes 0 and 1 are kept for
	/// looping sounds, so one-shot sounds start rotating from index 2.
	/// </summary>
	void InitSounds()
	{
		for(int i = 0; i < maximumSoundSources; i++)
		{
			soundSources[i] = gameObject.AddComponent<AudioSource>();
		}
		
		soundSourcesCounter = 2;	
	}
	
	/// <summary>
	/// Sounds 0, 9 and 14 loop on source 0, and sound 5 loops on source 1. Starting a new loop on a
	/// source replaces the clip it was playing. Every other sound plays once on the next source in
	/// the rotation.
	/// </summary>
	void PlaySound(int soundNumber)
	{
		if((soundNumber == 0)||(soundNumber == 9)||(soundNumber == 5)||(soundNumber == 14))
		{
			if((soundNumber == 0)||(soundNumber == 9)||(soundNumber == 14))
			{
				soundSources[0].clip = sounds[soundNumber];
				soundSources[0].Play();
				soundSources[0].loop = true;
				if(soundNumber == 0)
					soundSources[0].volume = 0.6f;
				else
					soundSources[0].volume = 1f;
			}
			else
			{	
				soundSources[1].clip = sounds[soundNumber];
				soundSources[1].Play();
				soundSources[1].loop = true;
				soundSources[1].volume = 0.4f;
			}
		}
		else
		{
			// One-shot sounds take turns across sources 2 to maximumSoundSources-1, so a new sound
			// cuts off the oldest one still playing on that slot. This needs maximumSoundSources
			// to be at least 3.
			soundSources[soundSourcesCounter].clip = sounds[soundNumber];
			soundSources[soundSourcesCounter].Play();
			soundSources[soundSourcesCounter].loop = false;
			if((soundNumber == 11)||(soundNumber == 12)||(soundNumber == 8))
				soundSources[soundSourcesCounter].volume = 0.5f;
			else
				soundSources[soundSourcesCounter].volume = 1f;
			
			soundSourcesCounter++;
			
			// For example, with 5 sources the counter runs 2, 3, 4 and then wraps back to 2.
			if(soundSourcesCounter >= maximumSoundSources)
			{
				soundSourcesCounter = 2;	
			}
		}
	}
	
	/// <summary>
	/// Each speed is a fixed factor times tKoeff times distanceMultiplier, and each maximum is half
	/// of its matching speed. With tKoeff 0.5 and distanceMultiplier 1, carYSpeed is 6 and
	/// carMaximumY is 3. The wheel speeds and maximums are always 0.
	/// </summary>
	void RecalculateAllSpeeds()
	{
		float tKoeff = passiveSpeed*carSpeedKoeff;
		carYSpeed = 12f*tKoeff * distanceMultiplier;
		pigsYSpeed = 28f*tKoeff * distanceMultiplier;
		driverYSpeed = 24f*tKoeff * distanceMultiplier;
		lightsYSpeed = 12f*tKoeff * distanceMultiplier;
		backLightsYSpeed = 12f*tKoeff * distanceMultiplier;
		frontWheelYSpeed = 0f*tKoeff * distanceMultiplier;
		backWheelYSpeed = 0f*tKoeff * distanceMultiplier;
		
		carMaximumY = 6f*tKoeff * distanceMultiplier;
		pigsMaximumY = 14f*tKoeff * distanceMultiplier;
		driverMaximumY = 12f*tKoeff * distanceMultiplier;
		lightsMaximumY = 6f*tKoeff * distanceMultiplier;
		backLightsMaximumY = 6f*tKoeff * distanceMultiplier;
		frontWheelMaximumY = 0f*tKoeff * distanceMultiplier;
		backWheelMaximumY = 0f*tKoeff * distanceMultiplier;
		
		deer2XSpeed = 8f*tKoeff * distanceMultiplier;
		deer3XSpeed = 8f*tKoeff * distanceMultiplier;
		
		// Wheel rotation works out to 270 × tKoeff. It ignores distanceMultiplier and is capped at
		// wheelsMaximumRotationSpeed.
		wheelsRotationSpeed = 90f*tKoeff*3f;
		
		if(wheelsRotationSpeed > wheelsMaximumRotationSpeed)
			wheelsRotationSpeed = wheelsMaximumRotationSpeed;
	}
	
	/// <summary>
	/// Adds one term per speed level. In the first 60 levels, each level adds bSpeed × bonus and
	/// then multiplies bonus by pSpeed. Later bands add a smaller share of the term (1/2, 1/4,
	/// 1/10, 1/50, 1/100) and grow bonus only every 2nd, 4th, 10th, 50th or 100th level. With
	/// tSpeed 2 the result is bSpeed + bSpeed × pSpeed. A tSpeed of zero or less returns 0.
	/// </summary>
	float ConvertSpeedToReal(int tSpeed)
	{
		float tempBonus = 1f;
		float tempPoints = 0f;
		for(int i = 0; i < tSpeed; i++)
		{
			if(i < 60)
			{
				tempPoints += bSpeed*tempBonus;
				tempBonus *= pSpeed;
			}
			else if(i < 100)
			{
				tempPoints += (bSpeed*tempBonus)/2f;
				if(i%2 == 0)
					tempBonus *= pSpeed;
			}
			else if(i < 200)
			{
				tempPoints += (bSpeed*tempBonus)/4f;
				if(i%4 == 0)
					tempBonus *= pSpeed;
			}
			else if(i < 1000)
			{
				tempPoints += (bSpeed*tempBonus)/10f;
				if(i%10 == 0)
					tempBonus *= pSpeed;
			}
			else if(i < 3000)
			{
				tempPoints += (bSpeed*tempBonus)/50f;
				if(i%50 == 0)
					tempBonus *= pSpeed;
			}
			else
			{
				tempPoints += (bSpeed*tempBonus)/100f;
				if(i%100 == 0)
					tempBonus *= pSpeed;
			}
		}
		return tempPoints;
	}
	
	/// <summary>
	/// When the two values are equal, x is returned.
	/// </summary>
	float GetMax(float x, float y)
	{
		if(x < y)
			return y;
		else 
			return x;
	}
	
	/// <summary>
	/// When the two values are equal, y is returned.
	/// </summary>
	float GetMin(float x, float y)
	{
		if(x < y)
			return x;
		else 
			return y;
	}


	/// <summary>
	/// A pauseStatus of false means the app is resuming, so userTries counts resumes. The new count
	/// is only stored the next time SaveAllVariables runs.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if(pauseStatus == false)
		{
			userTries++;
		}
	}
}
