/*
 * Animates the item slots of five upgrade rows each frame and fills in the game's layout and
 * tuning values. Each Animate method loops over maximumItemsNumber slots and keeps per-slot state
 * in parallel arrays: direction flags, current angles or distances, and timers. It writes the
 * result into the matching upgradeItems entry. The leg and wheel animations also place one of two
 * alternating floating text labels over an item each time it completes a cycle. InitVariables must
 * run before any Animate method, because it sets the speeds, limits, screenHeight and
 * visibleScreenWidth that those methods read.
 */
using UnityEngine;

public partial class MainScript : MonoBehaviour 
{
	/// <summary>
	/// Moves each leg item back and forth along a diagonal between legMinimumDistance and
	/// legMaximumDistance, pausing for legStayTime at the minimum end. On each arrival at the
	/// maximum end it shows a plusOne label.
	/// </summary>
	private void AnimateLeg(float dt)
	{
		float speed = dt * legSpeed;
		
		for(int i = 0; i < maximumItemsNumber; i++)
		{
			// Reset per slot, because the previous slot may have zeroed, clamped or negated speed.
			speed = dt * legSpeed;
			
			// While a slot's pause timer runs, speed stays 0, so the item does not move this
			// frame. This includes the frame on which the timer reaches 0; movement resumes on the
			// next frame.
			if(legTimer[i] > 0){
				speed = 0;
				
				legTimer[i] -= dt;
				
				if(legTimer[i] <= 0){
					legTimer[i] = 0;	
				}
			}
			else if(legIsUp[i]){
				// Clamps the last step so the item lands exactly on the limit. For example,
				// distance 25, limit 30 and step 8 give a step of 5, and the distance becomes 30.
				if(legDistance[i] + speed >= legMaximumDistance){
					speed = legMaximumDistance - legDistance[i];
					legDistance[i] = legMaximumDistance;
					legIsUp[i] = !legIsUp[i];
					
					// The label appears only for a visible item that lies to the right of 60% of
					// the first upgrade button's width, measured from that button's x.
					if(upgradeItems1[i].gameObject.renderer.enabled){
						if(upgradeItems1[i].position.x > upgradeButtons[0].position.x + upgradeButtons[0].size.x * 0.6f){
							// Alternates between two label objects, so a new label does not reuse
							// the one whose alpha and timer were just set by the previous cycle.
							if(currentPlusOne == 0){
								currentPlusOne = 1;
								plusOneAlpha = 1f;
								plusOneTimer = 0.5f;
								
								plusOne.guiText.color = new Color(1f, 1f, 1f, plusOneAlpha);
								// Turns the centred world coordinates into 0..1 screen fractions
								// with (x + width/2) / width. For example, x = 0 gives 0.5, the
								// middle of the screen.
								plusOne.guiText.transform.position = new Vector3((upgradeItems1[i].position.x + visibleScreenWidth / 2f) / visibleScreenWidth, (upgradeItems1[i].position.y + screenHeight / 2f) / screenHeight, plusOne.guiText.transform.position.z);
							}
							else{
								currentPlusOne = 0;
								plusOneAlpha1 = 1f;
								plusOneTimer1 = 0.5f;
								
								plusOne1.guiText.color = new Color(1f, 1f, 1f, plusOneAlpha1); 							
								plusOne1.guiText.transform.position = new Vector3((upgradeItems1[i].position.x + visibleScreenWidth / 2f) / visibleScreenWidth, (upgradeItems1[i].position.y + screenHeight / 2f) / screenHeight, plusOne1.guiText.transform.position.z);
							}
						}	
					}	
				}
				else{
					legDistance[i] += speed;
				}
			}
			else{
				// The downward phase uses the same step with its sign flipped. Because the item
				// moves by (+speed, -speed), it retraces the same diagonal.
				speed = -speed;
				
				if(legDistance[i] + speed <= legMinimumDistance){
					speed = legMinimumDistance - legDistance[i];
					legDistance[i] = legMinimumDistance;
					legIsUp[i] = !legIsUp[i];
					
					// Starts the pause that the legTimer branch above counts down before the next
					// upward move.
					legTimer[i] = legStayTime;
				}
				else{
					legDistance[i] += speed;
				}
			}
			
			// The clamped speed is applied on both axes, so an item that reaches a limit moves by
			// exactly the remaining distance.
			upgradeItems1[i].position = new Vector2(upgradeItems1[i].position.x + speed, upgradeItems1[i].position.y - speed);
		}
	}	
	
	/// <summary>
	/// Spins each wheel item steadily and rocks the attached upgradeItems2a item between
	/// hamsterMinimumAngle and hamsterMaximumAngle. A plusSeven label appears once per pass of the
	/// wheel through 180 degrees.
	/// </summary>
	private void AnimateHamster(float dt)
	{
		for(int i = 0; i < maximumItemsNumber; i++)
		{
			// The previous rotation is saved so the crossing test below fires only on the frame
			// the rotation goes from at most 180 to above 180.
			float currentHamsterRotation = upgradeItems2[i].rotation;
			upgradeItems2[i].rotation += wheelRotationSpeed * dt;
									
			if(currentHamsterRotation <= 180 && upgradeItems2[i].rotation > 180){
				if(upgradeItems2[i].gameObject.renderer.enabled){
					// Uses the same visibility and button-position condition as the leg labels,
					// but checks the second upgrade button.
					if(upgradeItems2[i].position.x > upgradeButtons[1].position.x + upgradeButtons[1].size.x * 0.6f){
						if(currentPlusSeven == 0){
							currentPlusSeven = 1;
							plusSevenAlpha = 1f;
							plusSevenTimer = 0.5f;
							
							plusSeven.guiText.color = new Color(1f, 1f, 1f, plusSevenAlpha);
							plusSeven.guiText.transform.position = new Vector3((upgradeItems2[i].position.x + visibleScreenWidth / 2f) / visibleScreenWidth, (upgradeItems2[i].position.y + screenHeight / 2f) / screenHeight, plusSeven.guiText.transform.position.z);
						}
						else{
							currentPlusSeven = 0;
							plusSevenAlpha1 = 1f;
							plusSevenTimer1 = 0.5f;
							
							plusSeven1.guiText.color = new Color(1f, 1f, 1f, plusSevenAlpha1);
							plusSeven1.guiText.transform.position = new Vector3((upgradeItems2[i].position.x + visibleScreenWidth / 2f) / visibleScreenWidth, (upgradeItems2[i].position.y + screenHeight / 2f) / screenHeight, plusSeven1.guiText.transform.position.z);
						}
					}	
				}	
			}
			
			// The angle is not clamped, so it can pass a limit by up to one frame's step before
			// the direction flips back.
			if(hamsterGoingUp[i]){
				hamsterCurrentAngle[i] += hamsterRotationSpeed * Time.deltaTime;
				if(hamsterCurrentAngle[i] >= hamsterMaximumAngle){
					hamsterGoingUp[i] = !hamsterGoingUp[i];
				}
			}
			else{
				hamsterCurrentAngle[i] -= hamsterRotationSpeed * Time.deltaTime;
				if(hamsterCurrentAngle[i] <= hamsterMinimumAngle){
					hamsterGoingUp[i] = !hamsterGoingUp[i];
				}
			}
				
			upgradeItems2a[i].rotation = hamsterCurrentAngle[i];		
		}
	}	
		
	/// <summary>
	/// Rocks each upgradeItems3 item between treeMinimumAngle and treeMaximumAngle at
	/// treeRotationSpeed, flipping direction once a limit is reached or passed.
	/// </summary>
	private void AnimateTree(float dt)
	{
		for(int i = 0; i < maximumItemsNumber; i++)
		{
			if(treeGoingUp[i]){
				treeCurrentAngle[i] += treeRotationSpeed * Time.deltaTime;
				if(treeCurrentAngle[i] >= treeMaximumAngle){
					treeGoingUp[i] = !treeGoingUp[i];
				}
			}
			else{
				treeCurrentAngle[i] -= treeRotationSpeed * Time.deltaTime;
				if(treeCurrentAngle[i] <= treeMinimumAngle){
					treeGoingUp[i] = !treeGoingUp[i];
				}
			}
			upgradeItems3[i].rotation = treeCurrentAngle[i];
		}
	}
		
	/// <summary>
	/// Rocks each upgradeItems4 item between horseMinimumAngle and horseMaximumAngle, using the
	/// same unclamped ping-pong as the tree.
	/// </summary>
	private void AnimateHorse(float dt)
	{
		for(int i = 0; i < maximumItemsNumber; i++)
		{
			if(horseGoingUp[i]){
				horseCurrentAngle[i] += horseRotationSpeed * Time.deltaTime;
				if(horseCurrentAngle[i] >= horseMaximumAngle){
					horseGoingUp[i] = !horseGoingUp[i];
				}
			}
			else{
				horseCurrentAngle[i] -= horseRotationSpeed * Time.deltaTime;
				if(horseCurrentAngle[i] <= horseMinimumAngle){
					horseGoingUp[i] = !horseGoingUp[i];
				}
			}
			upgradeItems4[i].rotation = horseCurrentAngle[i];
		}
	}		
		
		
	/// <summary>
	/// Bobs each upgradeItems5 item vertically. Its offset swings between handMinimumDistance (-50
	/// scaled) and handMaximumDistance (0), so the item moves only downward from its resting
	/// height.
	/// </summary>
	private void AnimateHand(float dt)
	{
		for(int i = 0; i < maximumItemsNumber; i++)
		{
	
			if(handGoingUp[i]){
				handCurrentDistance[i] += handSpeed * Time.deltaTime;
				if(handCurrentDistance[i] >= handMaximumDistance){
					handGoingUp[i] = !handGoingUp[i];
				}
			}
			else{
				handCurrentDistance[i] -= handSpeed * Time.deltaTime;
				if(handCurrentDistance[i] <= handMinimumDistance){
					handGoingUp[i] = !handGoingUp[i];
				}
			}
			
			// The y value is rebuilt every frame from the fifth row background's y plus item5DY
			// and the current offset, so the item follows that background when it moves. The x
			// value is left unchanged.
			upgradeItems5[i].position = new Vector2(upgradeItems5[i].position.x, item5DY + upgradeBackgrounds1[4].position.y + handCurrentDistance[i]); 
		}			
	}	
		
	/// <summary>
	/// Uses up one of userTries before asking the ad binding to show an interstitial, passing null
	/// as its argument.
	/// </summary>
	private void ShowChartboost()
	{
		userTries--;	
		Chartboost.CBBinding.showInterstitial(null);	
	}
	
	
	
	private void InitVariables()
	{
		// Each upgrade costs ten times the one before. Upgrade i gets upgradesBasePrice times
		// 10^i, so index 2 costs base × 100.
		for(int i = 0; i < maximumUpgradesNumber; i++)
		{
			upgradesPrices[i] = upgradesBasePrice;
			
			for(int j = 0; j < i; j++)
			{
				upgradesPrices[i] *= 10;	
			}
		}
		
		// Levels 0 to 8 get 20, 30, … 100, which is 20 + 10·i. Any index beyond 8 is left
		// unchanged by the switch.
		for(int i = 0; i < maximumAccelerationLevels; i++)
		{
			switch(i){
				case 0:
					accelerationLevels[i] = 20;
					break;
				case 1:
					accelerationLevels[i] = 30;
					break;
				case 2:
					accelerationLevels[i] = 40;
					break;
				case 3:
					accelerationLevels[i] = 50;
					break;
				case 4:
					accelerationLevels[i] = 60;
					break;
				case 5:
					accelerationLevels[i] = 70;
					break;
				case 6:
					accelerationLevels[i] = 80;
					break;
				case 7:
					accelerationLevels[i] = 90;
					break;
				case 8:
					accelerationLevels[i] = 100;
					break;
			}
		}
			
		
		// Values for each of the five upgrade tiers, indexed like upgradesPrices.
		upgradesSpeeds[0] = 1;
		upgradesSpeeds[1] = 7;
		upgradesSpeeds[2] = 49;
		upgradesSpeeds[3] = 343;
		upgradesSpeeds[4] = 2038;
		
		// Layout uses a fixed design space 640 wide and 960 high, centred on the origin.
		screenWidth = 640;
		screenHeight = 960;
		
		// Width of the design space at the device's aspect ratio with the height held at 960. For
		// example, a 768×1024 screen gives 768·960/1024 = 720.
		visibleScreenWidth = Screen.width * screenHeight / Screen.height;
		
		bannerHeight = 0 ;
		
		plusesSpeed = 60f;
		
		// Most offsets, speeds and limits from here on are design values multiplied by
		// distanceMultiplier, so they scale together.
		carPositionX = 10 * distanceMultiplier;
		
		upgradeButtonBaseY = 150 * distanceMultiplier;
		upgradeButtonDX = 500 * distanceMultiplier;
		upgradeButtonDY = -140 * distanceMultiplier;
	
		upgradeLabelsDX = 0 * distanceMultiplier;		
		
		if(!isPad){		
			upgradeLabelsDY = -62 * distanceMultiplier;
		}
		else{
			upgradeLabelsDY = -58 * distanceMultiplier;	
		}
		
		upgradeLabelsDY = -58 * distanceMultiplier;	
		
		upgradeBackgroundsBaseY = 150 * distanceMultiplier;
		
		
		// Shifts the label by half the difference between visible and design width. With a visible
		// width of 720, (640 − 720)/2 = −40, so the label moves 40 units to the right.
		coinLabelX = 280 * distanceMultiplier - (int)((screenWidth - visibleScreenWidth) / 2f);
		// The top labels sit 20 scaled units below the top edge (screenHeight/2), reduced further
		// by any banner height.
		coinLabelY = screenHeight / 2 - 20 * distanceMultiplier - bannerHeight;
		
		speedLabelX = 140 * distanceMultiplier - (int)((screenWidth - visibleScreenWidth) / 2f);
		speedLabelY = screenHeight / 2 - 20 * distanceMultiplier - bannerHeight;
		
		coinSignX = 300 * distanceMultiplier - (int)((screenWidth - visibleScreenWidth) / 2f);
		coinSignY = screenHeight / 2 - 16 * distanceMultiplier - bannerHeight;
		
		speedSignX = 160 * distanceMultiplier - (int)((screenWidth - visibleScreenWidth) / 2f);
		speedSignY = screenHeight / 2 - 16 * distanceMultiplier - bannerHeight;
		
		progressBarX = 0 * distanceMultiplier;
		progressIconDX = 0;
		progressIconDY = 0;
		
		topLabelX = 0;
		
		upgradePriceSignDX = -14 * distanceMultiplier;
		
		if(!isPad){		
			upgradePriceSignDY = 4 * distanceMultiplier;
		}
		else{
			upgradePriceSignDY = 0 * distanceMultiplier;
		}	
		
		upgradePriceSignDY = 0;
		
		catBackgroundBaseX = -136;
		catBackgroundBaseY = 250;
		catBackgroundBaseDX = 262;
		catBackgroundBaseDY = -210;
		catBackgroundSizeX = 160;
		catBackgroundSizeY = 80;
		
		roadSignsBaseX = -400 * distanceMultiplier;
		roadSignsBaseY = 300 * distanceMultiplier;
		roadSignsDX = 240 * distanceMultiplier;
		
		youLabelDX = 0;
		youLabelDY = -16 * distanceMultiplier;
		destinationLabelDX = -6 * distanceMultiplier;
		destinationLabelDY = -16 * distanceMultiplier;
		
		coinsBaseX = 330 * distanceMultiplier;
		coinsBaseDX = 160 * distanceMultiplier;
		
		gasButtonX = 0;
		
		deerMaximumDistance = 50 * distanceMultiplier;
		
		if(!isPad){
			turboButtonX = 194 * distanceMultiplier;
		}
		else{
			turboButtonX = 230 * distanceMultiplier;
		}
		
		tBIsReady = false;
		turboButtonLabelDX = 0;
		turboButtonLabelDY = -16 * distanceMultiplier;
		
		if(!isPad){
			itemsBaseX = -60 * distanceMultiplier;
			itemsDX = 152 * distanceMultiplier;
			
			item3DX = 0 * distanceMultiplier;
			item3DY = 8 * distanceMultiplier;
			item4DX = -10 * distanceMultiplier;
			item4DY = -10 * distanceMultiplier;
						
		}
		else{
			itemsBaseX = -90 * distanceMultiplier;
			itemsDX = 184 * distanceMultiplier;
			
			item3DX = 0 * distanceMultiplier;
			item3DY = 10 * distanceMultiplier;
			item4DX = -10 * distanceMultiplier;
			item4DY = -10 * distanceMultiplier;
		}
		
		itemsBaseX = -48 * distanceMultiplier;
		itemsDX = 136 * distanceMultiplier;
			
		item1DX = -30 * distanceMultiplier;
		item1DY = 30 * distanceMultiplier;
		
		item2DX =  0 * distanceMultiplier;
		item2DY = 0 * distanceMultiplier;
		
		item2aDX = 6 * distanceMultiplier;
		item2aDY = -12 * distanceMultiplier;
		
		item5DX = 0 * distanceMultiplier;
		item5DY = -10 * distanceMultiplier;		
		
		if(!isPad){
			maximumDY = 982 * distanceMultiplier;
		}
		else{
			maximumDY = 1094 * distanceMultiplier;
		}
		
		
		
		maximumDY = 1156;
		
		zombieCoinsSpeed = 200 *distanceMultiplier;
		
		// Reserves room for the banner. bannerHeight is set to 0 above, so this adds nothing with
		// the current setup.
		maximumDY += bannerHeight;
		
		// Keeps a copy of the computed maximum in realMaximumDY alongside maximumDY.
		realMaximumDY = maximumDY;
		
		pigsDX = -70 * distanceMultiplier;
		pigsDY = 16 * distanceMultiplier;
		
		pigs1DX = -70 * distanceMultiplier;
		pigs1DY = 16 * distanceMultiplier;
		
		pigs2DX = -70 * distanceMultiplier;
		pigs2DY = 16 * distanceMultiplier;
		
		pigs3DX = -70 * distanceMultiplier;
		pigs3DY = 36 * distanceMultiplier;
		
		pigs4DX = -70 * distanceMultiplier;
		pigs4DY = 36 * distanceMultiplier;
		
		pigs5DX = -70 * distanceMultiplier;
		pigs5DY = 16 * distanceMultiplier;
		
		pigs6DX = -70 * distanceMultiplier;
		pigs6DY = 24 * distanceMultiplier;
		
		pigs7DX = -70 * distanceMultiplier;
		pigs7DY = 10 * distanceMultiplier;
		
		driverDX = 32 * distanceMultiplier;
		driverDY = 12 * distanceMultiplier;
		
		lightsDX = 224 * distanceMultiplier;
		lightsDY = -4 * distanceMultiplier;
		
		backLightsDX = -138 * distanceMultiplier;
		backLightsDY = -18 * distanceMultiplier;
		
		frontWheelDX = 88 * distanceMultiplier;
		frontWheelDY = -50 * distanceMultiplier;
		
		backWheelDX = -94 * distanceMultiplier;
		backWheelDY = -50 * distanceMultiplier;		
		
		// Per-part vertical speeds and maximum offsets for the car and its parts. The wheels get 0
		// for both, so they have no vertical movement.
		carYSpeed = 12 * distanceMultiplier;
		pigsYSpeed = 28 * distanceMultiplier;
		driverYSpeed = 24 * distanceMultiplier;
		lightsYSpeed = 12 * distanceMultiplier;
		backLightsYSpeed = 12 * distanceMultiplier;
		frontWheelYSpeed = 0 * distanceMultiplier;
		backWheelYSpeed = 0 * distanceMultiplier;	
		
		carMaximumY = 6 * distanceMultiplier;
		pigsMaximumY = 14 * distanceMultiplier;
		driverMaximumY = 12 * distanceMultiplier;
		lightsMaximumY = 6 * distanceMultiplier;
		backLightsMaximumY = 6 * distanceMultiplier;
		frontWheelMaximumY = 0 * distanceMultiplier;
		backWheelMaximumY = 0 * distanceMultiplier;
		
		deer2XSpeed = 8 * distanceMultiplier;
		deer3XSpeed = 8 * distanceMultiplier;
		
		levelDX = -72 * distanceMultiplier;
		levelDY = -12 * distanceMultiplier;
		
		numberDX = -72 * distanceMultiplier;
		numberDY = 38 * distanceMultiplier;
		numberToNumberDY = 14 * distanceMultiplier;
		
		if(!isPad){
			rateButtonX = -190 * distanceMultiplier;
		}
		else{
			rateButtonX = -230 * distanceMultiplier;
		}
		turboFlashDY = 40 * distanceMultiplier;
		
		carDeer1DX = 126 * distanceMultiplier;
		carDeer1DY =  52 * distanceMultiplier;
		
		carDeer2DX = 204 * distanceMultiplier;
		carDeer2DY = -31 * distanceMultiplier;
		
		carDeer3DX = 218 * distanceMultiplier;
		carDeer3DY = -30 * distanceMultiplier;		
		
		turboBack1Speed = 1000 * distanceMultiplier;
		turboBack2Speed = 700 * distanceMultiplier;
		turboBack3Speed = 300 * distanceMultiplier;
		
		
		itemsSpeedMultiplier = 30 * distanceMultiplier;
		itemsMinimumSpeed = 20 * distanceMultiplier;
		
		// These two bounds are not multiplied by distanceMultiplier, unlike the surrounding
		// values.
		miniGameMinSpeed = 700;
		miniGameMaxSpeed = 1500;
		
		if(!isPad){
			minimumX = -230 * distanceMultiplier;
			maximumX = 390 * distanceMultiplier;
		}
		else{
			minimumX = -230 * distanceMultiplier;
			maximumX = 450 * distanceMultiplier;
		}
		
		gasPressedDY = 40 * distanceMultiplier;
		
		handSpeed = 20 * distanceMultiplier;
		handMinimumDistance = -50 * distanceMultiplier;
		handMaximumDistance = 0 * distanceMultiplier;
		
		
		// The leg items travel from 0 to 30 scaled units at 60 units per second, so a one-way trip
		// takes half a second before any pause.
		legMaximumDistance = 30 * distanceMultiplier;
		legMinimumDistance = 0 * distanceMultiplier;
		legSpeed = 60 * distanceMultiplier;
		
		closeToBuilding = 500 * distanceMultiplier;
		coinsCloseToBuilding = 400 * distanceMultiplier;
		closeToCoin = 20 * distanceMultiplier;
		notFarFromCoin = 200 * distanceMultiplier;
		
		clickDX = 3 * distanceMultiplier;
		carStartSpeed = 150 * distanceMultiplier;
		
		// On non-pad devices the coin factor is a flat 0.4. On pad devices it is 0.3 times
		// distanceMultiplier.
		if(!isPad){
			coinsKoeff = 0.4f;
		}	
		else{
			coinsKoeff = 0.3f * distanceMultiplier;	
		}		
		
	}
}
