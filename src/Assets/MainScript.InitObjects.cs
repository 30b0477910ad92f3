/*
 * Builds the scene's sprites and text labels in one pass and writes the layout values that other
 * code in MainScript reads later, such as carPositionY, zombieY, deerY, the background and road
 * tile X positions and upgradeButtonBaseY. The layout is built from the top of the screen down:
 * topLabel is placed under bannerHeight, the backgrounds hang from its bottom edge, the road hangs
 * from the backgrounds, and the car, zombie, deer, building, road sticks and coins stand on the
 * road's top edge. The bottom controls are placed against the screen's lower edge. Objects that
 * are not needed yet are parked far off screen, made fully transparent or have their renderer
 * disabled. A final version comparison decides whether the update overlay or the normal HUD labels
 * stay visible.
 */
using UnityEngine;
using System;

public partial class MainScript : MonoBehaviour {
	/// <summary>
	/// Precondition: the arrays filled here (tapLabels, tapLabelsAlphas, flashLights, levelSprites,
	/// numberSprites, the upgrade and item arrays, the leg and angle arrays, roadSigns,
	/// coinsSprites and their position arrays) must already be allocated at least as long as the
	/// maximum counts used as loop bounds, because the loops only assign elements. The prefabs and
	/// the GameTexture, GameTexture2 and GameTexture3 containers must also be set. Statements run
	/// in order because later placements read positions and sizes set by earlier ones.
	/// </summary>
	private void InitObjects(){
		// Full-screen dimming layer for the update prompt: the "nightBack" frame is stretched to
		// 1.2 times Screen.width by Screen.height, centred at the origin, tinted black and drawn
		// at alpha 0.7.
		newVersionLabel = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		newVersionLabel._spriteContainer = GameTexture;
		newVersionLabel.frameName = "nightBack";
		newVersionLabel.depth = -900;
		newVersionLabel.transparent = true;
		newVersionLabel.size = new Vector2(Screen.width*1.2f, Screen.height*1.2f);
		newVersionLabel.position = new Vector2(0, 0);
		newVersionLabel.tintColor = new Color(0, 0, 0, 1);
		newVersionLabel.alpha = 0.7f;
		newVersionLabel.gameObject.layer = 8;
		// The update panel sits at the origin, with depth -902 next to the dimming layer's -900 so
		// the two keep a fixed order relative to each other; the update and description labels
		// below are positioned from this sprite's size.
		newVersionButton = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		newVersionButton._spriteContainer = GameTexture;
		newVersionButton.frameName = "newVersion";
		newVersionButton.depth = -902;
		newVersionButton.transparent = true;
		newVersionButton.position = new Vector2(0, 0);
		newVersionButton.gameObject.layer = 8;

		// Floating "+1" and "+7" labels, two of each, start at x -999 with a fully transparent
		// white colour, so nothing shows until other code moves them and raises alpha. Font size
		// scales with sizeMultiplier, e.g. 60 * 2 = 120.
		plusOne = (GameObject)Instantiate(prefabPlus,new Vector3(-999, 0, -200),Quaternion.identity);
		plusOne.guiText.text = "+1";
		plusOne.guiText.fontSize = 60*sizeMultiplier;
		plusOne.guiText.color = new Color(1, 1, 1, 0);
		plusOne.guiText.transform.position = new Vector3(-999, 0, -200);
		
		plusOne1 = (GameObject)Instantiate(prefabPlus,new Vector3(-999, 0, -200),Quaternion.identity);
		plusOne1.guiText.text = "+1";
		plusOne1.guiText.fontSize = 60*sizeMultiplier;
		plusOne1.guiText.color = new Color(1, 1, 1, 0);
		plusOne1.guiText.transform.position = new Vector3(-999, 0, -200);

		plusSeven = (GameObject)Instantiate(prefabPlus,new Vector3(-999, 0, -200),Quaternion.identity);
		plusSeven.guiText.text = "+7";
		plusSeven.guiText.fontSize = 60*sizeMultiplier;
		plusSeven.guiText.color = new Color(1, 1, 1, 0);
		plusSeven.guiText.transform.position = new Vector3(-999, 0, -200);
		
		plusSeven1 = (GameObject)Instantiate(prefabPlus,new Vector3(-999, 0, -200),Quaternion.identity);
		plusSeven1.guiText.text = "+7";
		plusSeven1.guiText.fontSize = 60*sizeMultiplier;
		plusSeven1.guiText.color = new Color(1, 1, 1, 0);
		plusSeven1.guiText.transform.position = new Vector3(-999, 0, -200);

		// Pool of maximumTapLabels "+10" labels, each hidden the same way. tapLabelsAlphas keeps a
		// per-entry alpha that starts at 0, matching the transparent colour set here.
		for (int a = 0; a < maximumTapLabels; a++) {
			tapLabels[a] = (GameObject)Instantiate(prefabPlus,new Vector3(-999, 0, -200),Quaternion.identity);
			tapLabels[a].guiText.text = "+10";
			tapLabels[a].guiText.fontSize = 70*sizeMultiplier;
			tapLabels[a].layer = 8;
			tapLabels[a].guiText.color = new Color(1, 1, 1, 0);
			tapLabels[a].guiText.transform.position = new Vector3(-999, 0, -200);
			tapLabelsAlphas[a] = 0;
		}
		
		// GUIText positions are in viewport units from 0 to 1, so world coordinates centred on 0
		// are converted as (x + width/2) / width, e.g. x = 0 with visibleScreenWidth 800 gives 0.5
		// and x = -400 gives 0.
		updateLabel = (GameObject)Instantiate(prefabLabel,new Vector3(-999, 0, -200),Quaternion.identity);
		updateLabel.guiText.text = "Update";
		updateLabel.guiText.fontSize = 70*sizeMultiplier;
		updateLabel.layer = 8;
		updateLabel.guiText.color = new Color(0, 0, 0, 1);
		// The "Update" text sits 0.375 of the panel's height below the panel centre. For a panel
		// 200 high at y 0 with screenHeight 600, that is (0 - 75 + 300) / 600 = 0.375.
		updateLabel.guiText.transform.position = new Vector3((newVersionButton.position.x + visibleScreenWidth/2)/visibleScreenWidth,(newVersionButton.position.y - newVersionButton.size.y*0.375f + screenHeight/2)/screenHeight, -200);

		descriptionLabel = (GameObject)Instantiate(prefabLabel,new Vector3(-999, 0, -200),Quaternion.identity);
		descriptionLabel.guiText.text = "New version is available.\nPlease update now!";
		descriptionLabel.guiText.fontSize = 40*sizeMultiplier;
		descriptionLabel.layer = 8;
		descriptionLabel.guiText.color = new Color(0, 0, 0, 1);
		// The description sits 0.15 of the panel height above the panel centre, so it is drawn
		// above the "Update" text.
		descriptionLabel.guiText.transform.position = new Vector3((newVersionButton.position.x + visibleScreenWidth/2)/visibleScreenWidth,(newVersionButton.position.y + newVersionButton.size.y*0.15f + screenHeight/2)/screenHeight, -200);
		
		// The help and progress arrows start at x -9999 with their renderer disabled, so they stay
		// invisible until other code both moves them and enables them.
		progressBarArrow = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		progressBarArrow._spriteContainer = GameTexture;
		progressBarArrow.frameName = "helpProgressArrow";
		progressBarArrow.depth = -890;
		progressBarArrow.transparent = true;
		progressBarArrow.layer = 8;
		progressBarArrow.position = new Vector2(-9999, 0);
		progressBarArrow.gameObject.renderer.enabled = false;
		
		helpArrow1 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		helpArrow1._spriteContainer = GameTexture;
		helpArrow1.frameName = "tapArrow";
		helpArrow1.depth = -888;
		helpArrow1.transparent = true;
		helpArrow1.position = new Vector2(-9999, 0);
		helpArrow1.gameObject.renderer.enabled = false;
		
		helpArrow2 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		helpArrow2._spriteContainer = GameTexture;
		helpArrow2.frameName = "tapArrow";
		helpArrow2.depth = -888;
		helpArrow2.transparent = true;
		helpArrow2.position = new Vector2(-9999, 0);
		helpArrow2.gameObject.layer = 8;
		helpArrow2.gameObject.renderer.enabled = false;
		
		// The help arrow motion values are derived from helpArrow1's frame height, so they scale
		// with the texture. For a height of 80, both speeds are 72 and both maxima are 24.
		helpArrowSpeed = helpArrow1.size.y*0.9f;
		helpSpecialArrowSpeed = helpArrow1.size.y*0.9f;
		helpArrowMaximum = helpArrow1.size.y*0.3f;
		helpSpecialArrowMaximum = helpArrow1.size.y*0.3f;
		
		helpSpecialArrow = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		helpSpecialArrow._spriteContainer = GameTexture;
		helpSpecialArrow.frameName = "tapArrow2";
		helpSpecialArrow.depth = -888;
		helpSpecialArrow.transparent = true;
		helpSpecialArrow.position = new Vector2(-9999, 0);
		helpSpecialArrow.gameObject.layer = 8;
		helpSpecialArrow.gameObject.renderer.enabled = false;
		
		topLabel = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		topLabel._spriteContainer = GameTexture;
		topLabel.frameName = "topLabel";
		topLabel.depth = -700;
		topLabel.transparent = true;
		topLabel.size = new Vector2(topLabel.size.x, topLabel.size.y);
		// The top label's upper edge is placed bannerHeight below the top of the screen. With
		// screenHeight 640, label height 60 and bannerHeight 50, topLabelY = 320 - 30 - 50 = 240.
		topLabelY = screenHeight/2 - topLabel.size.y/2 - bannerHeight;
		topLabel.position = new Vector2(0, topLabelY);
		topLabel.gameObject.layer = 8;
		
		background1 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		background1._spriteContainer = GameTexture3;
		// When isFirstArrow is false the background is always "background4"; otherwise the frame
		// is chosen by newBack, e.g. newBack 2 gives "background2".
		if (!isFirstArrow) {
			background1.frameName = "background4";
		}
		else {
			background1.frameName = "background"+newBack;
		}
		background1.depth = -100;
		background1.transparent = true;
		background1.size = new Vector2(background1.size.x, background1.size.y);
		// The background's top edge touches the top label's bottom edge. backgroundPosX1 records
		// its starting X for code that scrolls it.
		background1.position = new Vector2(0, topLabel.position.y - topLabel.size.y/2 - background1.size.y/2);
		backgroundPosX1 = 0;
		background1.gameObject.layer = 8;
		
		background2 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		background2._spriteContainer = GameTexture3;
		if (!isFirstArrow) {
			background2.frameName = "background4";
		}
		else {
			background2.frameName = "background"+newBack;
		}
		background2.depth = -100;
		background2.transparent = true;
		background2.size = new Vector2(background2.size.x, background2.size.y);
		// The second background tile starts exactly one tile width to the right of the first, so
		// the two form a seamless strip. With a width of 1024, the tiles are at 0 and 1024, and
		// backgroundPosX2 = 1024.
		background2.position = new Vector2(0 + background1.size.x, topLabel.position.y - topLabel.size.y/2 - background2.size.y/2);
		backgroundPosX2 = 0 + background1.size.x;
		background2.gameObject.layer = 8;

		// devResize1 equals distanceMultiplier and is subtracted from the turbo tile spacing
		// below, so those tile pairs overlap by that many units.
		float devResize1 = 1;
		devResize1 *= distanceMultiplier;
		
		miniGameBar = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		miniGameBar._spriteContainer = GameTexture;
		miniGameBar.frameName = "miniGameBar";
		miniGameBar.depth = -30;
		miniGameBar.transparent = true;
		// The mini-game bar's centre is 0.65 of its width inside the right edge of the visible
		// area, and its centre is 12.5% of screenHeight below the middle. It starts hidden, and
		// the tick starts on the bar's centre.
		miniGameBar.position = new Vector2(visibleScreenWidth/2-miniGameBar.size.x*0.65f, -screenHeight*0.125f);
		miniGameBar.gameObject.renderer.enabled = false;
		miniGameBar.gameObject.layer = 8;
		
		miniGameTick = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		miniGameTick._spriteContainer = GameTexture;
		miniGameTick.frameName = "miniGameTick";
		miniGameTick.depth = -28;
		miniGameTick.transparent = true;
		miniGameTick.position = new Vector2(miniGameBar.position.x, miniGameBar.position.y);
		miniGameTick.gameObject.renderer.enabled = false;
		miniGameTick.gameObject.layer = 8;
		
		catBackground = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		catBackground._spriteContainer = GameTexture;
		catBackground.frameName = "shopBackground";
		catBackground.depth = -22;
		catBackground.transparent = true;
		// The cat background is aligned to the bottom-left corner and then pushed 30 units further
		// left.
		catBackground.position = new Vector2(-visibleScreenWidth/2 + catBackground.size.x/2 - 30, -screenHeight/2+catBackground.size.y/2);
		catBackground.gameObject.renderer.enabled = false;
		catBackground.gameObject.layer = 8;
		
		// Two more screen-covering "nightBack" layers for the mini-game: the background starts
		// with its renderer off, and the flash is tinted white but starts at alpha 0, so both are
		// invisible.
		miniGameBackground = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		miniGameBackground._spriteContainer = GameTexture;
		miniGameBackground.frameName = "nightBack";
		miniGameBackground.depth = -20;
		miniGameBackground.transparent = true;
		miniGameBackground.size = new Vector2(screenWidth*1.2f, screenHeight*1.2f);
		miniGameBackground.position = new Vector2(0, 0);
		miniGameBackground.gameObject.renderer.enabled = false;
		miniGameBackground.gameObject.layer = 8;
		
		miniGameFlash = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		miniGameFlash._spriteContainer = GameTexture;
		miniGameFlash.frameName = "nightBack";
		miniGameFlash.depth = -50;
		miniGameFlash.transparent = true;
		miniGameFlash.size = new Vector2(screenWidth*1.2f, screenHeight*1.2f);
		miniGameFlash.position = new Vector2(0, 0);
		miniGameFlash.tintColor = new Color(1, 1, 1, 1);
		miniGameFlash.alpha = 0;
		miniGameFlash.gameObject.layer = 8;
		
		// Turbo scenery is built as the base layer plus three sub-layers, each with its own depth
		// from -112 to -115, all centred on background1 and all at alpha 0 until turbo fades them
		// in.
		turboBackground = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		turboBackground._spriteContainer = GameTexture;
		turboBackground.frameName = "turboBackground";
		turboBackground.depth = -112;
		turboBackground.transparent = true;
		turboBackground.size = new Vector2(turboBackground.size.x, turboBackground.size.y);
		turboBackground.position = new Vector2(background1.position.x, background1.position.y);
		turboBackground.gameObject.layer = 8;
		turboBackground.alpha = 0;
		
		turboSubBackground11 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		turboSubBackground11._spriteContainer = GameTexture;
		turboSubBackground11.frameName = "turboBackground1";
		turboSubBackground11.depth = -115;
		turboSubBackground11.transparent = true;
		turboSubBackground11.size = new Vector2(turboSubBackground11.size.x, turboSubBackground11.size.y);
		turboSubBackground11.position = new Vector2(background1.position.x, background1.position.y);
		// turboBackground11, 21 and 31 hold the X offset of the first tile of each sub-layer,
		// always 0 here. The 12, 22 and 32 fields hold the second tile's offset.
		turboBackground11 = 0;
		turboSubBackground11.gameObject.layer = 8;
		turboSubBackground11.alpha = 0;
		
		turboSubBackground12 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		turboSubBackground12._spriteContainer = GameTexture;
		turboSubBackground12.frameName = "turboBackground1";
		turboSubBackground12.depth = -115;
		turboSubBackground12.transparent = true;
		turboSubBackground12.size = new Vector2(turboSubBackground12.size.x, turboSubBackground12.size.y);
		// The second tile of each sub-layer is placed one width minus devResize1 to the right.
		// With a width of 1000 and distanceMultiplier 2, it sits at 998, overlapping the first
		// tile by 2 units.
		turboSubBackground12.position = new Vector2(background1.position.x + turboSubBackground12.size.x - devResize1, background1.position.y);
		turboBackground12 = 0 + turboSubBackground12.size.x - devResize1;
		turboSubBackground12.gameObject.layer = 8;
		turboSubBackground12.alpha = 0;

		turboSubBackground21 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		turboSubBackground21._spriteContainer = GameTexture;
		turboSubBackground21.frameName = "turboBackground2";
		turboSubBackground21.depth = -114;
		turboSubBackground21.transparent = true;
		turboSubBackground21.size = new Vector2(turboSubBackground21.size.x, turboSubBackground21.size.y);
		turboSubBackground21.position = new Vector2(background1.position.x, background1.position.y);
		turboBackground21 = 0;
		turboSubBackground21.gameObject.layer = 8;
		turboSubBackground21.alpha = 0;
		
		turboSubBackground22 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		turboSubBackground22._spriteContainer = GameTexture;
		turboSubBackground22.frameName = "turboBackground2";
		turboSubBackground22.depth = -114;
		turboSubBackground22.transparent = true;
		turboSubBackground22.size = new Vector2(turboSubBackground22.size.x, turboSubBackground22.size.y);
		turboSubBackground22.position = new Vector2(background1.position.x + turboSubBackground22.size.x - devResize1, background1.position.y);
		turboBackground22 = 0 + turboSubBackground22.size.x - devResize1;
		turboSubBackground22.gameObject.layer = 8;
		turboSubBackground22.alpha = 0;
		
		turboSubBackground31 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		turboSubBackground31._spriteContainer = GameTexture;
		turboSubBackground31.frameName = "turboBackground3";
		turboSubBackground31.depth = -113;
		turboSubBackground31.transparent = true;
		turboSubBackground31.size = new Vector2(turboSubBackground31.size.x, turboSubBackground31.size.y);
		turboSubBackground31.position = new Vector2(background1.position.x, background1.position.y);
		turboBackground31 = 0;
		turboSubBackground31.gameObject.layer = 8;
		turboSubBackground31.alpha = 0;
		
		turboSubBackground32 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		turboSubBackground32._spriteContainer = GameTexture;
		turboSubBackground32.frameName = "turboBackground3";
		turboSubBackground32.depth = -113;
		turboSubBackground32.transparent = true;
		turboSubBackground32.size = new Vector2(turboSubBackground32.size.x, turboSubBackground32.size.y);
		turboSubBackground32.position = new Vector2(background1.position.x + turboSubBackground32.size.x - devResize1, background1.position.y);
		turboBackground32 = 0 + turboSubBackground32.size.x - devResize1;
		turboSubBackground32.gameObject.layer = 8;
		turboSubBackground32.alpha = 0;
		
		nightBack = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		nightBack._spriteContainer = GameTexture;
		nightBack.frameName = "nightBack";
		nightBack.depth = -110;
		nightBack.transparent = true;
		// The night overlay is 1.1 times screenWidth wide, keeps its frame height, sits on the
		// background row and is tinted black at alpha 0, so night can be faded in by raising alpha
		// alone.
		nightBack.size = new Vector2(screenWidth*1.1f, nightBack.size.y);
		nightBack.position = new Vector2(0, background1.position.y);
		nightBack.gameObject.layer = 8;
		nightBack.tintColor = new Color(0, 0, 0, 1);
		nightBack.alpha = 0f;
		
		// deerFlash uses the same frame and placement as nightBack but keeps its untinted colour
		// and depth -900, and it also starts at alpha 0.
		deerFlash = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		deerFlash._spriteContainer = GameTexture;
		deerFlash.frameName = "nightBack";
		deerFlash.depth = -900;
		deerFlash.transparent = true;
		deerFlash.size = new Vector2(screenWidth*1.1f, deerFlash.size.y);
		deerFlash.position = new Vector2(0, background1.position.y);
		deerFlash.gameObject.layer = 8;
		deerFlash.alpha = 0f;
		
		// Three hidden fallen-deer frames are stacked at carPositionX and carPositionY as they are
		// when these lines run. carDeer2 uses depth -141 and the others use -142.
		carDeer1 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		carDeer1._spriteContainer = GameTexture;
		carDeer1.frameName = "fallenDeer1";
		carDeer1.depth = -142;
		carDeer1.transparent = true;
		carDeer1.size = new Vector2(carDeer1.size.x, carDeer1.size.y);
		carDeer1.position = new Vector2(carPositionX, carPositionY);
		carDeer1.gameObject.layer = 8;
		carDeer1.gameObject.renderer.enabled = false;
		
		carDeer2 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		carDeer2._spriteContainer = GameTexture;
		carDeer2.frameName = "fallenDeer2";
		carDeer2.depth = -141;
		carDeer2.transparent = true;
		carDeer2.size = new Vector2(carDeer2.size.x, carDeer2.size.y);
		carDeer2.position = new Vector2(carPositionX, carPositionY);
		carDeer2.gameObject.layer = 8;
		carDeer2.gameObject.renderer.enabled = false;
		
		carDeer3 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		carDeer3._spriteContainer = GameTexture;
		carDeer3.frameName = "fallenDeer3";
		carDeer3.depth = -142;
		carDeer3.transparent = true;
		carDeer3.size = new Vector2(carDeer3.size.x, carDeer3.size.y);
		carDeer3.position = new Vector2(carPositionX, carPositionY);
		carDeer3.gameObject.layer = 8;
		carDeer3.gameObject.renderer.enabled = false;
		
		road1 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		road1._spriteContainer = GameTexture2;
		road1.frameName = "road";
		road1.depth = -288;
		road1.transparent = true;
		road1.size = new Vector2(road1.size.x, road1.size.y);
		// The road's top edge first touches the background's bottom edge, then the road is raised
		// by 1 unit so the two overlap. For a background centred at 100 and 200 high with a road
		// 80 high, y becomes 100 - 100 - 40 + 1 = -39.
		road1.position = new Vector2(0, background1.position.y - background1.size.y/2 - road1.size.y/2);
		road1.position = new Vector2(road1.position.x, road1.position.y + 1);
		roadPosX1 = 0;
		road1.gameObject.layer = 8;
		
		road2 = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		road2._spriteContainer = GameTexture2;
		road2.frameName = "road";
		road2.depth = -288;
		road2.transparent = true;
		road2.size = new Vector2(road2.size.x, road2.size.y);
		// The second road tile sits one road width to the right and uses background2 for its
		// height, so both road tiles line up under their background tile. roadPosX2 stores that X.
		road2.position = new Vector2(0 + road1.size.x, background2.position.y - background2.size.y/2 - road2.size.y/2);
		road2.position = new Vector2(road2.position.x, road2.position.y + 1);
		roadPosX2 = 0 + road1.size.x;
		road2.gameObject.layer = 8;

		car = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		car._spriteContainer = GameTexture;
		// The default "car" frame applies only when none of the six flags is set. Otherwise the
		// first true flag wins in the order dog, tank, wood, police, cool, bat. For example,
		// isWoodCar and isCoolCar together give "woodCar", and batCar is reached only when
		// isBatCar is the sole flag.
		if (!isDogCar && !isTankCar && !isWoodCar && !isPoliceCar && !isBatCar && !isCoolCar) {
			car.frameName = "car";
		}
		else if (isDogCar) {
			car.frameName = "car1";
		}
		else if (isTankCar) {
			car.frameName = "car2";
		}
		else if (isWoodCar) {
			car.frameName = "woodCar";
		}
		else if (isPoliceCar) {
			car.frameName = "policeCar";
		}
		else if (isCoolCar) {
			car.frameName = "coolCar";
		}
		else {
			car.frameName = "batCar";
		}
		car.depth = -140;
		car.transparent = true;
		car.size = new Vector2(car.size.x, car.size.y);
		// The car's bottom edge sits above the road top by 8% of the car height, or by 20% with
		// big wheels. With a road top at 0 and a car 100 high, carPositionY is 58 or 70.
		if (!isBigWheels) {
			carPositionY = road1.position.y + road1.size.y/2 + car.size.y/2 + car.size.y*0.08f;
		}
		else {
			carPositionY = road1.position.y + road1.size.y/2 + car.size.y/2 + car.size.y*0.2f;
			// For big wheels, the wheel offsets are lowered by 7% of the car height and the
			// fallen-deer offsets for carDeer2 and carDeer3 by 12%. These are subtractions from
			// the fields' current values, so every run of this branch lowers them again.
			frontWheelDY -= car.size.y*0.07f;
			backWheelDY -= car.size.y*0.07f;
			carDeer2DY -= car.size.y*0.12f;
			carDeer3DY -= car.size.y*0.12f;
		}
		car.position = new Vector2(carPositionX, carPositionY);
		car.gameObject.layer = 8;
		
		zombie = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		zombie._spriteContainer = GameTexture;
		zombie.frameName = "zombie";
		zombie.depth = -500;
		zombie.transparent = true;
		zombie.size = new Vector2(zombie.size.x, zombie.size.y);
		// The zombie's bottom edge sits 1% of its height below the road top. It is parked at x
		// 9999999 until spawned, and zombieY is kept for later placement, which the coin below
		// also uses.
		zombieY = road1.position.y + road1.size.y/2 + zombie.size.y/2 - zombie.size.y*0.01f;
		zombie.position = new Vector2(9999999, zombieY);
		zombie.gameObject.layer = 8;
		
		zombieCoin = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		zombieCoin._spriteContainer = GameTexture;
		zombieCoin.frameName = "coins100";
		zombieCoin.depth = -500;
		zombieCoin.transparent = true;
		zombieCoin.size = new Vector2(zombieCoin.size.x, zombieCoin.size.y);
		zombieCoin.position = new Vector2(9999999, zombieY);
		zombieCoin.gameObject.layer = 8;
		
		standingDeer = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		standingDeer._spriteContainer = GameTexture;
		standingDeer.frameName = "deer1";
		standingDeer.depth = -142;
		standingDeer.transparent = true;
		standingDeer.size = new Vector2(standingDeer.size.x, standingDeer.size.y);
		// The standing deer sinks 5% of its height below the road top. deerY stores that line
		// while the sprite waits at x 9999999.
		deerY = road1.position.y + road1.size.y/2 + standingDeer.size.y/2 - standingDeer.size.y*0.05f;
		standingDeer.position = new Vector2(9999999, deerY);
		standingDeer.gameObject.layer = 8;
		
		pigs = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		pigs._spriteContainer = GameTexture;
		// currentPigs from 1 to 7 selects the frame "pigsN" and copies that variant's offsets into
		// pigsDX and pigsDY. Any other value matches no case, leaving the frame unset here and the
		// offsets at whatever they already held.
		switch (currentPigs) {
		case 1:
			pigs.frameName = "pigs1";
			pigsDX = pigs1DX;
			pigsDY = pigs1DY;
			break;
		case 2:
			pigs.frameName = "pigs2";
			pigsDX = pigs2DX;
			pigsDY = pigs2DY;
			break;
		case 3:
			pigs.frameName = "pigs3";
			pigsDX = pigs3DX;
			pigsDY = pigs3DY;
			break;
		case 4:
			pigs.frameName = "pigs4";
			pigsDX = pigs4DX;
			pigsDY = pigs4DY;
			break;
		case 5:
			pigs.frameName = "pigs5";
			pigsDX = pigs5DX;
			pigsDY = pigs5DY;
			break;
		case 6:
			pigs.frameName = "pigs6";
			pigsDX = pigs6DX;
			pigsDY = pigs6DY;
			break;
		case 7:
			pigs.frameName = "pigs7";
			pigsDX = pigs7DX;
			pigsDY = pigs7DY;
			break;
		}
		pigs.depth = -139;
		pigs.transparent = true;
		pigs.size = new Vector2(pigs.size.x, pigs.size.y);
		pigs.position = new Vector2(carPositionX + pigsDX, carPositionY + pigsDY);
		pigs.gameObject.layer = 8;
		// The pigs' renderer visibility simply mirrors pigsAreEnabled.
		if (pigsAreEnabled) {
			pigs.gameObject.renderer.enabled = true;
		}
		else {
			pigs.gameObject.renderer.enabled = false;
		}
		
		// The driver, front lights and back lights are placed at the car position plus their own
		// fixed DX and DY offsets, and they share depth -139.
		driver = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		driver._spriteContainer = GameTexture;
		driver.frameName = "driver";
		driver.depth = -139;
		driver.transparent = true;
		driver.size = new Vector2(driver.size.x, driver.size.y);
		driver.position = new Vector2(carPositionX + driverDX, carPositionY + driverDY);
		driver.gameObject.layer = 8;

		lights = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		lights._spriteContainer = GameTexture;
		lights.frameName = "light";
		lights.depth = -139;
		lights.transparent = true;
		lights.size = new Vector2(lights.size.x, lights.size.y);
		lights.position = new Vector2(carPositionX + lightsDX, carPositionY + lightsDY);
		lights.gameObject.layer = 8;
		lights.alpha = 1;
		
		backLights = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		backLights._spriteContainer = GameTexture;
		backLights.frameName = "backLight";
		backLights.depth = -139;
		backLights.transparent = true;
		backLights.size = new Vector2(backLights.size.x, backLights.size.y);
		backLights.position = new Vector2(carPositionX + backLightsDX, carPositionY + backLightsDY);
		backLights.gameObject.layer = 8;
		backLights.alpha = 1;
		
		// Only isDay changes the light sprites' visibility here: both renderers are disabled in
		// daytime.
		if (isDay) {
			lights.gameObject.renderer.enabled = false;
			backLights.gameObject.renderer.enabled = false;
		}
		
		frontWheel = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		frontWheel._spriteContainer = GameTexture;
		// Big wheels pick "woodWheels" for the wood car, "coolWheel" for the cool car and
		// "bigWheel" otherwise. Without big wheels, the plain "wheel" frame is used whatever the
		// car.
		if (isBigWheels) {
			if (isWoodCar) {
				frontWheel.frameName = "woodWheels";
			}
			else if (isCoolCar) {
				frontWheel.frameName = "coolWheel";
			}
			else {
				frontWheel.frameName = "bigWheel";
			}
		}
		else {
			frontWheel.frameName = "wheel";
		}
		frontWheel.depth = -141;
		frontWheel.transparent = true;
		frontWheel.size = new Vector2(frontWheel.size.x, frontWheel.size.y);
		// The wheel offsets are read after the big-wheel adjustment above, so this placement
		// already includes the 7% drop.
		frontWheel.position = new Vector2(carPositionX + frontWheelDX, carPositionY + frontWheelDY);
		frontWheel.gameObject.layer = 8;
		
		backWheel = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		backWheel._spriteContainer = GameTexture;
		if (isBigWheels) {
			if (isWoodCar) {
				backWheel.frameName = "woodWheels";
			}
			else if (isCoolCar) {
				backWheel.frameName = "coolWheel";
			}
			else {
				backWheel.frameName = "bigWheel";
			}
		}
		else {
			backWheel.frameName = "wheel";
		}
		backWheel.depth = -141;
		backWheel.transparent = true;
		backWheel.size = new Vector2(backWheel.size.x, backWheel.size.y);
		backWheel.position = new Vector2(carPositionX + backWheelDX, carPositionY + backWheelDY);
		backWheel.gameObject.layer = 8;
		
		building = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		building._spriteContainer = GameTexture;
		// The building frame is chosen by currentBuilding, e.g. 3 gives "building3". It is parked
		// at x -9999 with its bottom edge on the road top.
		building.frameName = "building"+currentBuilding;
		building.depth = -150;
		building.transparent = true;
		building.size = new Vector2(building.size.x, building.size.y);
		building.position = new Vector2(-9999, road1.position.y + road1.size.y/2 + building.size.y/2);
		building.gameObject.layer = 8;
		
		progressBar = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		progressBar._spriteContainer = GameTexture;
		progressBar.frameName = "progressBar";
		progressBar.depth = -500;
		progressBar.transparent = true;
		progressBar.size = new Vector2(progressBar.size.x, progressBar.size.y);
		// The progress bar's centre is 0.8 of its own height below the top label's bottom edge.
		// With a label bottom at 210 and a bar 20 high, progressBarY is 194.
		progressBarY = topLabel.position.y - topLabel.size.y/2 - progressBar.size.y*0.8f;
		progressBar.position = new Vector2(progressBarX, progressBarY);
		progressBar.gameObject.layer = 8;
		
		progressIcon = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		progressIcon._spriteContainer = GameTexture;
		progressIcon.frameName = "destination";
		progressIcon.depth = -501;
		progressIcon.transparent = true;
		progressIcon.size = new Vector2(progressIcon.size.x, progressIcon.size.y);
		// The progress icon uses progressIconDX and progressIconDY directly as its absolute
		// position, not as offsets from the bar.
		progressIcon.position = new Vector2(progressIconDX, progressIconDY);
		progressIcon.gameObject.layer = 8;
		
		// The base Y for upgrade rows is half a row step above the road's bottom edge, plus 1
		// unit. Row a is then placed at upgradeButtonBaseY + a * upgradeButtonDY.
		upgradeButtonBaseY = road1.position.y - road1.size.y/2 + upgradeButtonDY/2;
		upgradeButtonBaseY += 1;
		
		// The "You" and "Goal" labels are created at the parked -999 position with a small font of
		// 12 * sizeMultiplier. Their placement is not set here.
		youLabel = (GameObject)Instantiate(prefabLabel,new Vector3(-999, 0, -200),Quaternion.identity);
		youLabel.guiText.text = "You";
		youLabel.guiText.fontSize = 12*sizeMultiplier;
		youLabel.layer = 8;
		
		destinationLabel = (GameObject)Instantiate(prefabLabel,new Vector3(-999, 0, -200),Quaternion.identity);
		destinationLabel.guiText.text = "Goal";
		destinationLabel.guiText.fontSize = 12*sizeMultiplier;
		destinationLabel.layer = 8;
		
		// Each flash light starts parked at x -9999 and fully transparent. flashLightsIsIn starts
		// false, and flashLightsButton starts at -1, a value no array index can take.
		for (int a = 0; a < maximumFlashLights; a++) {
			flashLights[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			flashLights[a]._spriteContainer = GameTexture;
			flashLights[a].frameName = "whiteRect";
			flashLights[a].depth = -500;
			flashLights[a].transparent = true;
			flashLights[a].size = new Vector2(flashLights[a].size.x, flashLights[a].size.y);
			flashLights[a].position = new Vector2(-9999, 0);
			flashLights[a].alpha = 0;
			
			flashLightsIsIn[a] = false;
			flashLightsButton[a] = -1;
		}
		flashLightsCounter = 0;
		
		// Five level marker sprites are rotated 90 degrees, parked and drawn at alpha 0.2.
		for (int a = 0; a < 5; a++) {
			levelSprites[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			levelSprites[a]._spriteContainer = GameTexture;
			levelSprites[a].frameName = "numberLevel";
			levelSprites[a].depth = -305;
			levelSprites[a].transparent = true;
			levelSprites[a].size = new Vector2(levelSprites[a].size.x, levelSprites[a].size.y);
			levelSprites[a].position = new Vector2(-9999, 0);
			levelSprites[a].rotation = 90;
			levelSprites[a].alpha = 0.2f;
		}
		
		// Number sprites are stored in groups of three per level slot at index c + a*3. For
		// example, a = 2 and c = 1 gives index 7, and slot 4 starts at 12.
		for (int a = 0; a < 5; a++) {
			for (int c = 0; c < maximumNumbers; c++) {
				numberSprites[c+a*3] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
				numberSprites[c+a*3]._spriteContainer = GameTexture;
				numberSprites[c+a*3].frameName = "number0";
				numberSprites[c+a*3].depth = -305;
				numberSprites[c+a*3].transparent = true;
				numberSprites[c+a*3].size = new Vector2(numberSprites[c+a*3].size.x, numberSprites[c+a*3].size.y);
				numberSprites[c+a*3].position = new Vector2(-9999, 0);
				numberSprites[c+a*3].rotation = 90;
				numberSprites[c+a*3].alpha = 0.2f;
			}
		}
		
		for (int a = 0; a < maximumUpgradesNumber; a++) {
			upgradeButtons[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			upgradeButtons[a]._spriteContainer = GameTexture;
			int	tempName = a+1;
			// Rows 0 to 4 use "itemButton1" to "itemButton5". Rows 5 and above alternate by
			// parity: odd rows such as 5 use "itemButton7", and even rows such as 6 use
			// "itemButton6". The backgrounds below follow the same rule.
			if (a >= 5)
			{
				if (a % 2 == 0) {upgradeButtons[a].frameName = "itemButton6";}
				else {upgradeButtons[a].frameName = "itemButton7";}
			}
			else {
				upgradeButtons[a].frameName = "itemButton"+tempName;
			}
			upgradeButtons[a].depth = -300;
			upgradeButtons[a].transparent = true;
			upgradeButtons[a].size = new Vector2(upgradeButtons[a].size.x, upgradeButtons[a].size.y);
			// The button's left edge is flush with the left edge of the visible width, and it is
			// stacked on its row's Y.
			upgradeButtons[a].position = new Vector2(-visibleScreenWidth/2+upgradeButtons[a].size.x/2, upgradeButtonBaseY + a*upgradeButtonDY);
			
			upgradeLabels[a] = (GameObject)Instantiate(prefabLabel,new Vector3(-999, 0, -200),Quaternion.identity);
			// The label is offset from its button by upgradeLabelsDX and upgradeLabelsDY, then
			// converted to viewport units like the other GUIText positions.
			upgradeLabels[a].guiText.transform.position = new Vector3((upgradeButtons[a].position.x + upgradeLabelsDX + visibleScreenWidth/2)/visibleScreenWidth,(upgradeButtons[a].position.y + upgradeLabelsDY + screenHeight/2)/screenHeight, -200);
			if (a >= 5) {
				upgradeLabels[a].guiText.text = "";
			}
			else {
				// Only the first five rows show a price. The cast truncates, so a price of 149.9
				// is shown as "149". Rows 5 and above get empty text.
				upgradeLabels[a].guiText.text = ""+(int)upgradesPrices[a];
			}
			upgradeLabels[a].guiText.fontSize = 24*sizeMultiplier;
			
			upgradeBackgrounds1[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			upgradeBackgrounds1[a]._spriteContainer = GameTexture2;
			if (a >= 5) {
				if (a % 2 == 0) {upgradeBackgrounds1[a].frameName = "itemBackground6";}
				else {upgradeBackgrounds1[a].frameName = "itemBackground7";}
			}
			else {upgradeBackgrounds1[a].frameName = "itemBackground"+tempName;}
			// Rows 1 and 5 get depth -250, and every other row gets -200.
			if (a == 5) {upgradeBackgrounds1[a].depth = -250;}
			else if (a == 1) {upgradeBackgrounds1[a].depth = -250;}
			else {upgradeBackgrounds1[a].depth = -200;}
			upgradeBackgrounds1[a].transparent = true;
			upgradeBackgrounds1[a].size = new Vector2(upgradeBackgrounds1[a].size.x, upgradeBackgrounds1[a].size.y);
			upgradeBackgrounds1[a].position = new Vector2(0, upgradeButtonBaseY + a*upgradeButtonDY);
			// backgroundPosY keeps each row's Y so code that moves the row backgrounds can restore
			// the stacked layout.
			backgroundPosY[a] = upgradeButtonBaseY + a*upgradeButtonDY;
			
			upgradeBackgrounds2[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			upgradeBackgrounds2[a]._spriteContainer = GameTexture2;
			if (a >= 5) {
				if (a % 2 == 0) {upgradeBackgrounds2[a].frameName = "itemBackground6";}
				else {upgradeBackgrounds2[a].frameName = "itemBackground7";}
			}
			else {upgradeBackgrounds2[a].frameName = "itemBackground"+tempName;}
			if (a == 5) {upgradeBackgrounds2[a].depth = -250;}
			else if (a == 1) {upgradeBackgrounds2[a].depth = -250;}
			else {upgradeBackgrounds2[a].depth = -200;}
			upgradeBackgrounds2[a].transparent = true;
			upgradeBackgrounds2[a].size = new Vector2(upgradeBackgrounds2[a].size.x, upgradeBackgrounds2[a].size.y);
			// The second background of each row starts one width to the right of the first,
			// forming a two-tile strip per row like the main backgrounds.
			upgradeBackgrounds2[a].position = new Vector2(0 + upgradeBackgrounds2[a].size.x, upgradeButtonBaseY + a*upgradeButtonDY);
			
			upgradePriceSigns[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			upgradePriceSigns[a]._spriteContainer = GameTexture;
			upgradePriceSigns[a].frameName = "coinSmall";
			upgradePriceSigns[a].depth = -305;
			upgradePriceSigns[a].transparent = true;
			upgradePriceSigns[a].size = new Vector2(upgradePriceSigns[a].size.x, upgradePriceSigns[a].size.y);
			upgradePriceSigns[a].position = new Vector2(-9999, 0);
			// The coin sign for each row starts parked, and rows 5 and above also have it hidden,
			// matching their empty price text.
			if (a >= 5) {
				upgradePriceSigns[a].gameObject.renderer.enabled = false;
			}
		}
		
		// Each item slot a creates one sprite for each of five kinds. Kind N is aligned to
		// upgradeBackgrounds1[N-1], so at least five upgrade rows must exist before this loop.
		for (int a = 0; a < maximumItemsNumber; a++) {
			upgradeItems1[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			upgradeItems1[a]._spriteContainer = GameTexture;
			upgradeItems1[a].frameName = "item1";
			upgradeItems1[a].depth = -210;
			upgradeItems1[a].transparent = true;
			upgradeItems1[a].size = new Vector2(upgradeItems1[a].size.x, upgradeItems1[a].size.y);
			// Items in a slot step right by itemsDX. With itemsBaseX 100, itemsDX 50 and item1DX
			// 5, slot 2 is at x 205.
			upgradeItems1[a].position = new Vector2(itemsBaseX + itemsDX*a + item1DX, item1DY + upgradeBackgrounds1[0].position.y);
			upgradeItems1[a].gameObject.renderer.enabled = false;
			
			upgradeItems2[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			upgradeItems2[a]._spriteContainer = GameTexture;
			upgradeItems2[a].frameName = "item2";
			upgradeItems2[a].depth = -260;
			upgradeItems2[a].transparent = true;
			upgradeItems2[a].size = new Vector2(upgradeItems2[a].size.x, upgradeItems2[a].size.y);
			upgradeItems2[a].position = new Vector2(itemsBaseX + itemsDX*a + item2DX, item2DY + upgradeBackgrounds1[1].position.y);
			upgradeItems2[a].gameObject.renderer.enabled = false;
			// The item2 sprites start at rotation a * 120, so slots 0, 1 and 2 begin at 0, 120 and
			// 240 degrees.
			upgradeItems2[a].rotation = a * 120;
			
			upgradeItems2a[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			upgradeItems2a[a]._spriteContainer = GameTexture;
			upgradeItems2a[a].frameName = "item2a";
			upgradeItems2a[a].depth = -261;
			upgradeItems2a[a].transparent = true;
			upgradeItems2a[a].size = new Vector2(upgradeItems2a[a].size.x, upgradeItems2a[a].size.y);
			upgradeItems2a[a].position = new Vector2(itemsBaseX + itemsDX*a + item2aDX, item2aDY + upgradeBackgrounds1[1].position.y);
			upgradeItems2a[a].gameObject.renderer.enabled = false;
			
			upgradeItems3[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			upgradeItems3[a]._spriteContainer = GameTexture;
			upgradeItems3[a].frameName = "item3";
			upgradeItems3[a].depth = -210;
			upgradeItems3[a].transparent = true;
			upgradeItems3[a].size = new Vector2(upgradeItems3[a].size.x, upgradeItems3[a].size.y);
			upgradeItems3[a].position = new Vector2(itemsBaseX + itemsDX*a + item3DX, item3DY + upgradeBackgrounds1[2].position.y);
			// The item3 and item4 sprites get custom pivot points, so rotating them turns each one
			// about that point rather than its default pivot.
			upgradeItems3[a].pivotPoint = new Vector2(0, 0.42f);
			upgradeItems3[a].gameObject.renderer.enabled = false;
			
			upgradeItems4[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			upgradeItems4[a]._spriteContainer = GameTexture;
			upgradeItems4[a].frameName = "item4";
			upgradeItems4[a].depth = -210;
			upgradeItems4[a].transparent = true;
			upgradeItems4[a].size = new Vector2(upgradeItems4[a].size.x, upgradeItems4[a].size.y);
			upgradeItems4[a].position = new Vector2(itemsBaseX + itemsDX*a + item4DX, item4DY + upgradeBackgrounds1[3].position.y);
			upgradeItems4[a].pivotPoint = new Vector2(0.2f, 0.2f);
			upgradeItems4[a].gameObject.renderer.enabled = false;
			
			upgradeItems5[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			upgradeItems5[a]._spriteContainer = GameTexture;
			upgradeItems5[a].frameName = "item5";
			upgradeItems5[a].depth = -210;
			upgradeItems5[a].transparent = true;
			upgradeItems5[a].size = new Vector2(upgradeItems5[a].size.x, upgradeItems5[a].size.y);
			upgradeItems5[a].position = new Vector2(itemsBaseX + itemsDX*a + item5DX, item5DY + upgradeBackgrounds1[4].position.y);
			upgradeItems5[a].gameObject.renderer.enabled = false;
		}
		// Slots 0 to 3 start the leg animation at staggered phases. Slot 1 starts raised and is
		// already moved by half the maximum distance, while slots 2 and 3 start with timers of 1.5
		// and 0.75. Slots above 3 match no case and are left as they are.
		for (int a = 0; a < maximumItemsNumber; a++) {
			switch(a) {
			case 0:
				legTimer[a] = 0;
				legIsUp[a] = false;
				legDistance[a] = 0;
				upgradeItems1[a].position = new Vector2(itemsBaseX + itemsDX*a + item1DX, item1DY + upgradeBackgrounds1[0].position.y);
				break;
			case 1:
				legTimer[a] = 0;
				legIsUp[a] = true;
				legDistance[a] = legMaximumDistance/2;
				// The raised leg is shifted right and down by legMaximumDistance/2, matching the
				// legDistance value set just above.
				upgradeItems1[a].position = new Vector2(itemsBaseX + itemsDX*a + item1DX + legMaximumDistance/2, item1DY + upgradeBackgrounds1[0].position.y - legMaximumDistance/2);
				break;
			case 2:
				legTimer[a] = 1.5f;
				legIsUp[a] = false;
				legDistance[a] = 0;
				upgradeItems1[a].position = new Vector2(itemsBaseX + itemsDX*a + item1DX, item1DY + upgradeBackgrounds1[0].position.y);
					break;
			case 3:
				legTimer[a] = 0.75f;
				legIsUp[a] = false;
				legDistance[a] = 0;
				upgradeItems1[a].position = new Vector2(itemsBaseX + itemsDX*a + item1DX, item1DY + upgradeBackgrounds1[0].position.y);
				break;
			}
			hamsterCurrentAngle[a] = 0;
			// The float overload of Random.Range returns a value from min to max inclusive, so
			// each slot starts the tree and horse angles and the hand distance at a random point
			// in its range.
			treeCurrentAngle[a] = UnityEngine.Random.Range(treeMinimumAngle, treeMaximumAngle);
			horseCurrentAngle[a] = UnityEngine.Random.Range(horseMinimumAngle, horseMaximumAngle);
			handCurrentDistance[a] = UnityEngine.Random.Range(handMinimumDistance, handMaximumDistance);
			hamsterGoingUp[a] = false;
			// The int overload of Random.Range(0, 2) returns 0 or 1 only, giving each slot an even
			// chance of starting with the tree, horse and hand moving up or down.
			if (UnityEngine.Random.Range(0, 2) == 0) {treeGoingUp[a] = false;}
			else {treeGoingUp[a] = true;}
			if (UnityEngine.Random.Range(0, 2) == 0) {horseGoingUp[a] = false;}
			else {horseGoingUp[a] = true;}
			if (UnityEngine.Random.Range(0, 2) == 0) {handGoingUp[a] = false;}
			else {handGoingUp[a] = true;}
		}
		
		for (int a = 0; a < maximumRoadSticks; a++) {
			roadSigns[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			roadSigns[a]._spriteContainer = GameTexture;
			roadSigns[a].frameName = "stick";
			roadSigns[a].depth = -130;
			roadSigns[a].transparent = true;
			roadSigns[a].size = new Vector2(roadSigns[a].size.x, roadSigns[a].size.y);
			// roadSignsBaseY is recomputed for each stick so that its bottom edge rests on the
			// road top. The sticks are spaced roadSignsDX apart starting at roadSignsBaseX, and
			// their positions are kept in roadSignsPositions.
			roadSignsBaseY = road1.position.y + road1.size.y/2 + roadSigns[a].size.y/2;
			roadSignsPositions[a] = new Vector2(roadSignsBaseX + roadSignsDX * a, roadSignsBaseY);
			roadSigns[a].position = roadSignsPositions[a];
			roadSigns[a].gameObject.layer = 8;
		}
		
		for (int a = 0; a < maximumCoinsNumber; a++) {
			coinsSprites[a] = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
			coinsSprites[a]._spriteContainer = GameTexture;
			coinsSprites[a].frameName = "coinBig";
			coinsSprites[a].depth = -134;
			// The coins float 0.45 of the car height above the level of the car's centre. Each
			// coin's X is coinsBaseX + a * coinsBaseDX, and its position is also kept in
			// coinsPositions.
			coinsBaseY = road1.position.y + road1.size.y/2 + car.size.y/2 + car.size.y*0.45f;
			coinsPositions[a] = new Vector2(coinsBaseX + a*coinsBaseDX, coinsBaseY);
			coinsSprites[a].transparent = true;
			coinsSprites[a].size = new Vector2(coinsSprites[a].size.x, coinsSprites[a].size.y);
			coinsSprites[a].position = coinsPositions[a];
			coinsSprites[a].gameObject.layer = 8;
			
			// coinRealX and coinRealY end with the last coin's frame size. All coins use the same
			// frame, so this is the shared size.
			coinRealX = coinsSprites[a].size.x;
			coinRealY = coinsSprites[a].size.y;
		}
		
		// The coin and speed HUD icons are placed at their fixed sign coordinates with depth -750.
		coinSign = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		coinSign._spriteContainer = GameTexture;
		coinSign.frameName = "coinSmall";
		coinSign.depth = -750;
		coinSign.transparent = true;
		coinSign.size = new Vector2(coinSign.size.x, coinSign.size.y);
		coinSign.position = new Vector2(coinSignX, coinSignY);
		coinSign.gameObject.layer = 8;
		
		speedSign = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		speedSign._spriteContainer = GameTexture;
		speedSign.frameName = "speedSmall";
		speedSign.depth = -750;
		speedSign.transparent = true;
		speedSign.size = new Vector2(speedSign.size.x, speedSign.size.y);
		speedSign.position = new Vector2(speedSignX, speedSignY);
		speedSign.gameObject.layer = 8;
		
		// The HUD counters use the right-label prefab, are placed by the same viewport conversion
		// and start by showing the current values of coins and speeds.
		coinLabel = (GameObject)Instantiate(prefabRightLabel,new Vector3(-999, 0, -200),Quaternion.identity);
		coinLabel.guiText.transform.position = new Vector3((coinLabelX + visibleScreenWidth/2)/visibleScreenWidth,(coinLabelY + screenHeight/2)/screenHeight, -200);
		coinLabel.guiText.text = ""+coins;
		coinLabel.guiText.fontSize = 24*sizeMultiplier;
		coinLabel.layer = 8;
		
		speedLabel = (GameObject)Instantiate(prefabRightLabel,new Vector3(-999, 0, -200),Quaternion.identity);
		speedLabel.guiText.transform.position = new Vector3((speedLabelX + visibleScreenWidth/2)/visibleScreenWidth,(speedLabelY + screenHeight/2)/screenHeight, -200);
		speedLabel.guiText.text = ""+speeds;
		speedLabel.guiText.fontSize = 24*sizeMultiplier;
		
		speedLabel.layer = 8;
		
		// The gas progress bar starts with the "gasProgress20" frame, a green tint and depth 0,
		// parked at x -9999.
		gasProgressBar = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		gasProgressBar._spriteContainer = GameTexture;
		gasProgressBar.frameName = "gasProgress20";
		gasProgressBar.depth = 0;
		gasProgressBar.transparent = true;
		gasProgressBar.position = new Vector2(-9999, 0);
		gasProgressBar.tintColor = new Color(0, 1, 0, 1);
		gasProgressBar.gameObject.layer = 8;
		
		bottomLabel = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		bottomLabel._spriteContainer = GameTexture;
		bottomLabel.frameName = "controlsBackground";
		bottomLabel.depth = -1;
		bottomLabel.transparent = true;
		bottomLabel.size = new Vector2(bottomLabel.size.x, bottomLabel.size.y);
		// The controls background sits flush with the bottom of the screen.
		bottomLabel.position = new Vector2(0, -screenHeight/2 + bottomLabel.size.y/2);
		bottomLabel.gameObject.layer = 8;
		// The bottom panel's slide limits come from its height. A height of 100 gives a maximum
		// offset of 150 and a speed of 200.
		bottomMaximumDY = bottomLabel.size.y*1.5f;
		bottomSpeed = bottomLabel.size.y*2;
		
		rateButton = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		rateButton._spriteContainer = GameTexture;
		rateButton.frameName = "rateButton";
		rateButton.depth = -5;
		rateButton.transparent = true;
		rateButton.size = new Vector2(rateButton.size.x, rateButton.size.y);
		// The rate and bonus buttons share the same spot in the controls bar. The rate button is
		// shown only when showRateMe is set, and the bonus button always starts hidden.
		rateButton.position = new Vector2(rateButtonX,  bottomLabel.position.y);
		rateButton.gameObject.layer = 8;
		if (showRateMe) {
			rateButton.gameObject.renderer.enabled = true;
		}
		else {
			rateButton.gameObject.renderer.enabled = false;
		}

		bonusButton = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		bonusButton._spriteContainer = GameTexture;
		bonusButton.frameName = "bonusButton";
		bonusButton.depth = -5;
		bonusButton.transparent = true;
		bonusButton.size = new Vector2(bonusButton.size.x, bonusButton.size.y);
		bonusButton.position = new Vector2(rateButtonX,  bottomLabel.position.y);
        bonusButton.gameObject.layer = 8;
		bonusButton.gameObject.renderer.enabled = false;

		// The bonus label shows "+" followed by bonusBaseScore, slightly left of and below the
		// bonus button's centre. It starts disabled, like its button.
		bonusLabel = (GameObject)Instantiate(prefabTurbo,new Vector3(-999, 0, -200),Quaternion.identity);
		bonusLabel.guiText.transform.position = new Vector3((bonusButton.position.x- bonusButton.size.y*0.05f + visibleScreenWidth/2)/visibleScreenWidth,(bonusButton.position.y - bonusButton.size.y*0.1f + screenHeight/2)/screenHeight, -200);
		bonusLabel.guiText.fontSize = 40*sizeMultiplier;
		bonusLabel.guiText.text = "+"+bonusBaseScore;
		bonusLabel.layer = 8;
		bonusLabel.guiText.enabled = false;

		gasButton = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		gasButton._spriteContainer = GameTexture;
		gasButton.frameName = "clickButton";
		gasButton.depth = -5;
		gasButton.transparent = true;
		gasButton.size = new Vector2(gasButton.size.x, gasButton.size.y);
		// The gas button's bottom edge is flush with the bottom of the screen at gasButtonX.
		gasButton.position = new Vector2(gasButtonX, -screenHeight/2 + gasButton.size.y/2);
		gasButton.gameObject.layer = 8;
		
		// gasRealSizeX and gasRealSizeY keep the button's unscaled size, so code that resizes the
		// button can restore it.
		gasRealSizeX = gasButton.size.x;
		gasRealSizeY = gasButton.size.y;
		
		// The turbo button starts with the "turboButtonOff" frame and is bottom-aligned at
		// turboButtonX. The flash drawn over it starts at alpha 0, with turboFlashIsIn set to
		// false.
		turboOnButton = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		turboOnButton._spriteContainer = GameTexture;
		turboOnButton.frameName = "turboButtonOff";
		turboOnButton.depth = -5;
		turboOnButton.transparent = true;
		turboOnButton.size = new Vector2(turboOnButton.size.x, turboOnButton.size.y);
		turboOnButton.position = new Vector2(turboButtonX, -screenHeight/2 + turboOnButton.size.y/2 + gasButton.size.y*0);
		turboOnButton.gameObject.layer = 8;
		
		turboFlash = OT.CreateObject(OTObjectType.Sprite).GetComponent<OTSprite>();
		turboFlash._spriteContainer = GameTexture;
		turboFlash.frameName = "turboFlash";
		turboFlash.depth = -7;
		turboFlash.transparent = true;
		turboFlash.size = new Vector2(turboFlash.size.x, turboFlash.size.y);
		turboFlash.position = new Vector2(turboButtonX, -screenHeight/2 + turboFlash.size.y/2 + gasButton.size.y*0);
		turboFlash.gameObject.layer = 8;
		turboFlash.alpha = 0;
		
		turboFlashIsIn = false;
		
		turboButtonLabel = (GameObject)Instantiate(prefabTurbo,new Vector3(-999, 0, -200),Quaternion.identity);
		turboButtonLabel.guiText.transform.position = new Vector3((turboOnButton.position.x + visibleScreenWidth/2)/visibleScreenWidth,(turboOnButton.position.y + turboButtonLabelDY + screenHeight/2)/screenHeight, -200);
		turboButtonLabel.guiText.fontSize = 24*sizeMultiplier;
		// The label shows the tap count over its limit on two lines. For example, tBClicks 3 and
		// tBMaximumClicks 10 give "3/10" above "Taps".
		turboButtonLabel.guiText.text = tBClicks+"/"+tBMaximumClicks+"\nTaps";
		
		turboButtonLabel.layer = 8;

		// When realVersion does not exceed currentVersion, the update overlay, panel and its two
		// texts are hidden. Otherwise, as with realVersion 5 against currentVersion 4, the overlay
		// stays visible and the HUD text labels are hidden so they do not show through it.
		if (realVersion <= currentVersion) {
			newVersionLabel.gameObject.renderer.enabled = false;
			newVersionButton.gameObject.renderer.enabled = false;
			updateLabel.guiText.enabled = false;
			descriptionLabel.guiText.enabled = false;
			
		}
		else {
			youLabel.guiText.enabled = false;
			destinationLabel.guiText.enabled = false;
			turboButtonLabel.guiText.enabled = false;
			coinLabel.guiText.enabled = false;
			speedLabel.guiText.enabled = false;
		}
	}
}
