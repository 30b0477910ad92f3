/*
 * Tints the upgrade buttons by what the player can afford, and places the price signs next to
 * their labels. It fills the mini-game bar from the coins collected. It runs a gas meter:
 * gasProgress drains over time, and each time it drops past a band edge, SetGasButtonTo flashes,
 * plays a sound and sets the hand type. SetGasSpeed maps gasProgress to one of nine bands, which
 * picks the maximum speed and how full the bar is within that band. Tap labels are reused
 * round-robin, and SetNewCarType switches the car's flags, sprites, height and wheel offsets.
 */
using UnityEngine;

public partial class MainScript : MonoBehaviour {

	/// <summary>
	/// Counts how many of the five upgrades the coins can pay for, and greys out the rest. Sound 3
	/// plays whenever that count differs from upgradesUnlocked, whether it went up or down, so it
	/// fires once per change rather than every call.
	/// </summary>
	void SetUpgradesColor()
	{
		int tUnlockedUpgradesNumber = 0;

		for(int i = 0; i < 5; i++)
		{
			int tUpgradeNumber = i+1;

			if(coins >= (int)upgradesPrices[i]) 
			{
				// Frame names use a 1-based suffix, so index 0 uses "itemButton1".
				upgradeButtons[i].frameName = "itemButton"+tUpgradeNumber; 
				tUnlockedUpgradesNumber++;
			}
			else
			{
				upgradeButtons[i].frameName = "itemButtonGray"+tUpgradeNumber;
			}
		}

		if(tUnlockedUpgradesNumber != upgradesUnlocked)
		{
			PlaySound (3);
			upgradesUnlocked = tUnlockedUpgradesNumber;
		}
	}

	/// <summary>
	/// Tests whether two axis-aligned rects overlap. The comparisons are strict, so rects that only
	/// touch count as intersecting: first xMax 10 and second xMin 10 gives true.
	/// </summary>
	private bool Intersect(Rect tFirstRect, Rect tSecondRect) 
	{
		if (tFirstRect.xMax < tSecondRect.xMin	|| tSecondRect.xMax < tFirstRect.xMin	|| tFirstRect.yMax < tSecondRect.yMin || tSecondRect.yMax < tFirstRect.yMin)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	private void PutUpgradeSigns()
	{
		for (int i = 0; i < maximumUpgradesNumber; i++) 
		{
			// Only the first five indices are processed, which keeps indexing within the five
			// upgrade labels whatever maximumUpgradesNumber is.
			if(i < 5)
			{
				Rect tUpgradeLabelRect = upgradeLabels[i].guiText.GetScreenRect();
				// Converts the label's viewport position (0..1) into centre-origin pixels and
				// shifts left by half the label width. With x 0.5, width 800 and a label 100 wide:
				// 400 - 50 - 400 = -50, plus upgradePriceSignDX.
				upgradePriceSigns[i].position = new Vector2((upgradeLabels[i].guiText.transform.position.x*visibleScreenWidth)-tUpgradeLabelRect.width/2-visibleScreenWidth/2+upgradePriceSignDX,upgradeLabels[i].guiText.transform.position.y*screenHeight-screenHeight/2+upgradePriceSignDY);
			}
		}
	}

	private void SetMiniBar()
	{
		// Clamping here keeps the fill fraction at most 1, so the tick never grows past the bar.
		if(coinsCollected > coinsToCollect) coinsCollected = coinsToCollect;

		// Zero gets an explicit height of 0, because the formula below would give a negative
		// height of minus 5% of the bar.
		if(coinsCollected == 0)
		{
			miniGameTick.size = new Vector2(miniGameTick.size.x, 0);
		}
		else
		{
			// The height is proportional to progress minus 5% of the bar. Bar 200 high with 5 of
			// 10 coins: 100 - 10 = 90.
			miniGameTick.size = new Vector2(miniGameTick.size.x, ((miniGameBar.size.y*coinsCollected)/coinsToCollect)-miniGameBar.size.y*0.05f);
		}

		// The tick starts 0.54 bar heights below the bar's centre and rises with progress. Bar at
		// y 0, height 200, 5 of 10: -108 + 100 = -8.
		miniGameTick.position = new Vector2(miniGameTick.position.x, miniGameBar.position.y-miniGameBar.size.y*0.54f+(miniGameBar.size.y*coinsCollected)/coinsToCollect);
	}

	private void SetGasButtonTo(int gasNumber)
	{
		// Starts a quick flash fade-in from alpha 0, drawn at depth -990, and stores the new hand
		// type.
		isQuickFlashing = true;
		isQuickFlashingIn = true;

		miniGameFlash.alpha = 0;
		miniGameFlash.depth = -990;

		PlaySound(18);

		currentTypeOfHand = gasNumber;
	}

	private void ChangeGasSpeed(float dt)
	{
		// Saving the previous value lets each threshold fire only on the frame it is crossed
		// downward. Example: 455 dropping by 10 to 445 crosses 450 and calls SetGasButtonTo(1),
		// the index of the band now entered.
		float prevGasProgress = gasProgress;
		gasProgress -= dt*gasProgressSpeed;

		// The checks run from the lowest threshold up. A large drop, say from 500 to 100, calls
		// SetGasButtonTo(0) and then SetGasButtonTo(1), so the hand ends at 1 and the sound plays
		// twice.
		if(prevGasProgress >= 150 && gasProgress < 150)
		{
			SetGasButtonTo(0);
		}

		if(prevGasProgress >= 450 && gasProgress < 450)
		{
			SetGasButtonTo(1);
		}

		if(prevGasProgress >= 900 && gasProgress < 900)
		{
			SetGasButtonTo(2);
		}

		if(prevGasProgress >= 1400 && gasProgress < 1400)
		{
			SetGasButtonTo(3);
		}

		if(prevGasProgress >= 1950 && gasProgress < 1950)
		{
			SetGasButtonTo(4);
		}

		if(prevGasProgress >= 2550 && gasProgress < 2550)
		{
			SetGasButtonTo(5);
		}

		if(prevGasProgress >= 3200 && gasProgress < 3200)
		{
			SetGasButtonTo(6);
		}

		if(prevGasProgress >= 3900 && gasProgress < 3900)
		{
			SetGasButtonTo(7);
		}

		// Clamping comes after the threshold checks. The 4200 upper limit matches the top band's
		// 300-wide range in SetGasSpeed.
		if(gasProgress <= 0) gasProgress = 0;
		if(gasProgress >= 4200) gasProgress = 4200;
	}

	/// <summary>
	/// Each band sets gasMaximumSpeed from accelerationLevels and stretches the bar to 1.1 screen
	/// widths times the fraction through that band. For 600, band 2 gives (600 - 450) / 450 = 1/3,
	/// about 0.37 screen widths.
	/// </summary>
	private void SetGasSpeed()
	{
		if(gasProgress < 150)
		{
			gasMaximumSpeed = accelerationLevels[0];
			gasProgressBar.size = new Vector2(visibleScreenWidth*1.1f*(gasProgress/150),gasProgressBar.size.y);
        }
		else if(gasProgress >= 150 && gasProgress < 450)
		{
			gasMaximumSpeed = accelerationLevels[1];
			gasProgressBar.size = new Vector2(visibleScreenWidth*1.1f*((gasProgress-150)/300),gasProgressBar.size.y);
		}
		else if(gasProgress >= 450 && gasProgress < 900)
		{
			gasMaximumSpeed = accelerationLevels[2];
			gasProgressBar.size = new Vector2(visibleScreenWidth*1.1f*((gasProgress-450)/450),gasProgressBar.size.y);
        }
		else if(gasProgress >= 900 && gasProgress < 1400)
		{
			gasMaximumSpeed = accelerationLevels[3];
			gasProgressBar.size = new Vector2(visibleScreenWidth*1.1f*((gasProgress-900)/500),gasProgressBar.size.y);
        }
		else if(gasProgress >= 1400 && gasProgress < 1950)
		{
			gasMaximumSpeed = accelerationLevels[4];
			gasProgressBar.size = new Vector2(visibleScreenWidth*1.1f*((gasProgress-1400)/550),gasProgressBar.size.y);
        }
		else if(gasProgress >= 1950 && gasProgress < 2550)
		{
			gasMaximumSpeed = accelerationLevels[5];
			gasProgressBar.size = new Vector2(visibleScreenWidth*1.1f*((gasProgress-1950)/600),gasProgressBar.size.y);
        }
		else if(gasProgress >= 2550 && gasProgress < 3200)
		{
			gasMaximumSpeed = accelerationLevels[6];
			gasProgressBar.size = new Vector2(visibleScreenWidth*1.1f*((gasProgress-2550)/650),gasProgressBar.size.y);
        }
		else if(gasProgress >= 3200 && gasProgress < 3900)
		{
			gasMaximumSpeed = accelerationLevels[7];
			gasProgressBar.size = new Vector2(visibleScreenWidth*1.1f*((gasProgress-3200)/700),gasProgressBar.size.y);
        }
		else
		{
			gasMaximumSpeed = accelerationLevels[8];
			gasProgressBar.size = new Vector2(visibleScreenWidth*1.1f*((gasProgress-3900)/300),gasProgressBar.size.y);
        }

		// Anchors the bar at the left screen edge in centre-origin coordinates.
		gasProgressBar.position = new Vector2(-visibleScreenWidth/2, gasProgressBar.position.y);
	}

	private void SetNewTapLabel()
	{
		// Shows the current maximum speed truncated to an integer, for example "+12".
		tapLabels[tapLabelsCounter].guiText.text = "+"+(int)gasMaximumSpeed;
		tapLabelsAlphas[tapLabelsCounter] = 1;
		tapLabels[tapLabelsCounter].guiText.fontSize = Random.Range(minTapLabelsSize,maxTapLabelsSize);
		tapLabels[tapLabelsCounter].guiText.color = new Color(1,1,1,tapLabelsAlphas[tapLabelsCounter]);
		tapLabelsSpeeds[tapLabelsCounter] = Random.Range(minTapLabelsSpeed,maxTapLabelsSpeed);
		// Places the label at a random x across the gas button's width, and between 37.5% and 80%
		// of its height above its centre. It then converts centre-origin pixels to viewport 0..1.
		tapLabels[tapLabelsCounter].guiText.transform.position = new Vector3((gasButton.position.x+Random.Range(-gasButton.size.x/2,gasButton.size.x/2)+visibleScreenWidth/2)/visibleScreenWidth,(gasButton.position.y+Random.Range(gasButton.size.y*0.375f,gasButton.size.y*0.8f)+screenHeight/2)/screenHeight,tapLabels[tapLabelsCounter].guiText.transform.position.z);
		
		tapLabelsCounter++;
		// The counter wraps, so the oldest label is overwritten once all maximumTapLabels are in
		// use.
		if(tapLabelsCounter >= maximumTapLabels) tapLabelsCounter = 0;
    }

	/// <summary>
	/// Every call plays sound 18 and starts the deer flash. A value outside 0-7 matches no case and
	/// leaves flags and sprites as they were.
	/// </summary>
	private void SetNewCarType(int tCarType)
	{
		// Captured before the switch so the wheel and deer offsets shift only when moving between
		// normal and big wheels, not again on every big-wheel type.
		bool oldBigWheels = isBigWheels;

		PlaySound(18);

		deerFlashIn = true;
		deerFlash.alpha = 0;

		switch(tCarType)
		{
		case 0:
			//normal car

			isBigWheels = false;
			isDogCar = false;
			isTankCar = false;
			isWoodCar = false;
			isPoliceCar = false;
			isBatCar = false;
			isCoolCar = false;

			frontWheel.frameName = "wheel";
			backWheel.frameName = "wheel";
			car.frameName = "car";

			// The normal car sits 0.08 car heights above the road top, while every other type uses
			// 0.2 for taller wheels.
			carPositionY = road1.position.y+road1.size.y/2+car.size.y/2+car.size.y*0.08f;

			if(oldBigWheels == true)
			{
				// Undoes the big-wheel shift: with a car 100 high, the wheels go back down by 7
				// and the deer offsets by 12.
				frontWheelDY += car.size.y*0.07f;
				backWheelDY += car.size.y*0.07f;
				carDeer2DY += car.size.y*0.12f;
				carDeer3DY += car.size.y*0.12f;
			}

			break;
		case 1:
			//big wheels car

			isBigWheels = true;
			isDogCar = false;
			isTankCar = false;
			isWoodCar = false;
			isPoliceCar = false;
			isBatCar = false;
			isCoolCar = false;
			
			frontWheel.frameName = "bigWheel";
			backWheel.frameName = "bigWheel";
			car.frameName = "car";

			carPositionY = road1.position.y+road1.size.y/2+car.size.y/2+car.size.y*0.2f;

			if(oldBigWheels != true)
			{
				// Applied once when leaving the normal car. The wheels move 0.07 and the deer
				// offsets 0.12 car heights in the opposite direction to the restore in case 0.
				frontWheelDY -= car.size.y*0.07f;
				backWheelDY -= car.size.y*0.07f;	
				carDeer2DY -= car.size.y*0.12f;
				carDeer3DY -= car.size.y*0.12f;
			}

			break;
		case 2:
			//dog
			
			isBigWheels = true;
			isDogCar = true;
			isTankCar = false;
			isWoodCar = false;
			isPoliceCar = false;
			isBatCar = false;
			isCoolCar = false;
			
			frontWheel.frameName = "bigWheel";
			backWheel.frameName = "bigWheel";
			car.frameName = "car1";

			carPositionY = road1.position.y+road1.size.y/2+car.size.y/2+car.size.y*0.2f;

			if(oldBigWheels != true)
			{
				frontWheelDY -= car.size.y*0.07f;
				backWheelDY -= car.size.y*0.07f;
				carDeer2DY -= car.size.y*0.12f;
				carDeer3DY -= car.size.y*0.12f;
			}
			
			break;
		case 3:
			//cool car
			
			isBigWheels = true;
			isDogCar = false;
			isTankCar = false;
			isWoodCar = false;
			isPoliceCar = false;
			isBatCar = false;
			isCoolCar = true;
			
			frontWheel.frameName = "coolWheel";
			backWheel.frameName = "coolWheel";
			car.frameName = "coolCar";
			
			carPositionY = road1.position.y+road1.size.y/2+car.size.y/2+car.size.y*0.2f;
			
			if(oldBigWheels != true)
			{
				frontWheelDY -= car.size.y*0.07f;
				backWheelDY -= car.size.y*0.07f;	
				carDeer2DY -= car.size.y*0.12f;
				carDeer3DY -= car.size.y*0.12f;
			}
			
			break;
		case 4:
			//tank
			
			isBigWheels = true;
			isDogCar = false;
			isTankCar = true;
			isWoodCar = false;
			isPoliceCar = false;
			isBatCar = false;
			isCoolCar = false;
			
			frontWheel.frameName = "bigWheel";
			backWheel.frameName = "bigWheel";
			car.frameName = "car2";

			carPositionY = road1.position.y+road1.size.y/2+car.size.y/2+car.size.y*0.2f;

			if(oldBigWheels != true)
			{
				frontWheelDY -= car.size.y*0.07f;
				backWheelDY -= car.size.y*0.07f;	
				carDeer2DY -= car.size.y*0.12f;
				carDeer3DY -= car.size.y*0.12f;
			}
			
			break;
		case 5:
			//wood
			
			isBigWheels = true;
			isDogCar = false;
			isTankCar = false;
			isWoodCar = true;
			isPoliceCar = false;
			isBatCar = false;
			isCoolCar = false;
			
			frontWheel.frameName = "woodWheels";
			backWheel.frameName = "woodWheels";
			car.frameName = "woodCar";
			
			carPositionY = road1.position.y+road1.size.y/2+car.size.y/2+car.size.y*0.2f;
			
			if(oldBigWheels != true)
			{
				frontWheelDY -= car.size.y*0.07f;
				backWheelDY -= car.size.y*0.07f;	
				carDeer2DY -= car.size.y*0.12f;
				carDeer3DY -= car.size.y*0.12f;
			}
			
			break;
		case 6:
			//police
			
			isBigWheels = true;
			isDogCar = false;
			isTankCar = false;
			isWoodCar = false;
			isPoliceCar = true;
			isBatCar = false;
			isCoolCar = false;
			
			frontWheel.frameName = "bigWheel";
			backWheel.frameName = "bigWheel";
			car.frameName = "policeCar";
			
			carPositionY = road1.position.y+road1.size.y/2+car.size.y/2+car.size.y*0.2f;
			
			if(oldBigWheels != true)
			{
				frontWheelDY -= car.size.y*0.07f;
				backWheelDY -= car.size.y*0.07f;	
				carDeer2DY -= car.size.y*0.12f;
				carDeer3DY -= car.size.y*0.12f;
			}
			
			break;
		case 7:
			//bat
			
			isBigWheels = true;
			isDogCar = false;
			isTankCar = false;
			isWoodCar = false;
			isPoliceCar = false;
			isBatCar = true;
			isCoolCar = false;
			
			frontWheel.frameName = "bigWheel";
			backWheel.frameName = "bigWheel";
			car.frameName = "batCar";
			
			carPositionY = road1.position.y+road1.size.y/2+car.size.y/2+car.size.y*0.2f;
			
			if(oldBigWheels != true)
			{
				frontWheelDY -= car.size.y*0.07f;
				backWheelDY -= car.size.y*0.07f;	
				carDeer2DY -= car.size.y*0.12f;
				carDeer3DY -= car.size.y*0.12f;
			}
			
			break;
		}
	}
}
