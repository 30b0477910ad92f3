/*
 * Runs the per-frame motion and input steps of the game scene, all of which read and write fields
 * shared across the partial class. The world scrolls by shifting sprites left by a distance each
 * frame. The deer, and at night the zombie, respawn on a random roll, and touching the car with a
 * deer starts a flash and then shows a deer on the car. Upgrade rows and the upgrade panel scroll
 * with inertia: a speed moves an offset clamped to a range, then friction shrinks the speed until
 * it snaps to zero. Tap handlers advance the gas and turbo counters and swap button art, while the
 * car parts bob and the wheels rock or spin.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public partial class MainScript : MonoBehaviour
{
	/// <summary>
	/// Fades the turbo background in or out at separate per-second rates scaled by Time.deltaTime,
	/// and drives six sub-background layers from the main layer's alpha. For example, an in-speed
	/// of 2 at 60 frames per second raises alpha by about 0.033 per frame, so the fade takes about
	/// 30 frames. Once alpha reaches 1 or 0, turboOpacityIsChanging is cleared.
	/// </summary>
	private void ShowTurboBackground(bool turboIsIn, float dt)
	{
		if (turboIsIn)
		{
			turboBackground.alpha += turboBacksOpacityInSpeed*Time.deltaTime;
			// The sub-layers copy the main alpha rather than stepping on their own, so all seven
			// layers stay in step even while overshooting.
			turboSubBackground11.alpha = turboBackground.alpha;
			turboSubBackground12.alpha = turboBackground.alpha;
			turboSubBackground21.alpha = turboBackground.alpha;
			turboSubBackground22.alpha = turboBackground.alpha;
			turboSubBackground31.alpha = turboBackground.alpha;
			turboSubBackground32.alpha = turboBackground.alpha;

			// A step can overshoot past 1, so every layer is pinned back to exactly 1 and the fade
			// is marked finished.
			if(turboBackground.alpha >= 1.0f)
			{
				turboOpacityIsChanging = false;
				turboBackground.alpha = 1;
				turboSubBackground11.alpha = 1;
				turboSubBackground12.alpha = 1;
				turboSubBackground21.alpha = 1;
				turboSubBackground22.alpha = 1;
				turboSubBackground31.alpha = 1;
				turboSubBackground32.alpha = 1;
			}
		}
		else
		{
			turboBackground.alpha -= turboBacksOpacityOutSpeed*Time.deltaTime;
			turboSubBackground11.alpha = turboBackground.alpha;
			turboSubBackground12.alpha = turboBackground.alpha;
			turboSubBackground21.alpha = turboBackground.alpha;
			turboSubBackground22.alpha = turboBackground.alpha;
			turboSubBackground31.alpha = turboBackground.alpha;
			turboSubBackground32.alpha = turboBackground.alpha;

			// A step can overshoot below 0, so every layer is pinned to exactly 0 and the fade is
			// marked finished.
			if(turboBackground.alpha <= 0.0f)
			{
				turboOpacityIsChanging = false;
				turboBackground.alpha = 0;
				turboSubBackground11.alpha = 0;
				turboSubBackground12.alpha = 0;
				turboSubBackground21.alpha = 0;
				turboSubBackground22.alpha = 0;
				turboSubBackground31.alpha = 0;
				turboSubBackground32.alpha = 0;
			}
		}
	}

	/// <summary>
	/// A positive dX moves the zombie left, the same direction as the rest of the scrolling world.
	/// </summary>
	private void MoveZombie(float dX)
	{
		zombie.position = new Vector2(zombie.position.x - dX, zombie.position.y);
	}

	/// <summary>
	/// Scrolls the standing deer left by dX and may respawn it ahead of the car. It then tests the
	/// deer against the car's rectangle. A hit starts a flash and sound, and when the flash alpha
	/// reaches 1 the deer is moved away and its matching car deer is made visible.
	/// </summary>
	private void MoveDeer(float dX)
	{
		standingDeer.position = new Vector2(standingDeer.position.x - dX, standingDeer.position.y);
		
		// A spawn attempt happens only once deerDistance has reached deerMaximumDistance. The
		// counter is reset to zero whether or not anything spawns, so every attempt costs a full
		// distance interval.
		if(deerDistance >= deerMaximumDistance)
		{
			deerDistance = 0;

			if(isDay)
			{
				// Daytime uses dayChanceOfDeer for its roll. No spawn happens while isStart is
				// true.
				if(Random.Range(0.0f,1.0f) < dayChanceOfDeer && isStart == false)
				{
					// The deer is respawned only when it is outside the band from -1000 to +1000
					// times distanceMultiplier, so a deer still inside that band is never
					// teleported.
					if(standingDeer.position.x > 1000*distanceMultiplier
					   || standingDeer.position.x < -1000*distanceMultiplier)
					{
						// Collects the numbers of car deer whose renderer is off. A deer type
						// already shown on the car cannot be picked again. Example: if only
						// carDeer2 is visible, freeDeers holds {1,3} and the count is 2.
						int[] freeDeers = new int[3];
						int numberOfFreeDeers = 0;
						
						if(carDeer1.gameObject.renderer.enabled == false)
						{
							freeDeers[numberOfFreeDeers] = 1;
							numberOfFreeDeers++;
						}
						
						if(carDeer2.gameObject.renderer.enabled == false)
						{
							freeDeers[numberOfFreeDeers] = 2;
							numberOfFreeDeers++;
						}
						
						if(carDeer3.gameObject.renderer.enabled == false)
						{
							freeDeers[numberOfFreeDeers] = 3;
							numberOfFreeDeers++;
						}
						
						// If all three car deer are already shown, nothing spawns on this attempt.
						if(numberOfFreeDeers > 0)
						{
							// The deer reappears at the right edge of the band, so the leftward
							// scrolling brings it toward the car.
							standingDeer.position = new Vector2(1000*distanceMultiplier, standingDeer.position.y);
							
							// The integer form of Random.Range excludes its maximum. With two free
							// deer it returns 0 or 1, and that index is then mapped through
							// freeDeers to the real deer number.
							int currentDeerType = Random.Range(0, numberOfFreeDeers);
							
							currentDeerType = freeDeers[currentDeerType];
							
							switch (currentDeerType)
							{
							case 1:
								// frameName picks the sprite art, and currentDeer records which
								// car deer to reveal if this one is hit.
								standingDeer.frameName = "deer1";
								currentDeer = 1;
								break;
							case 2:
								standingDeer.frameName = "deer2";
								currentDeer = 2;
								break;
							case 3:
								standingDeer.frameName = "deer3";
								currentDeer = 3;
								break;
							}
						}
					}
				}
			}
			else
			{
				// At night the zombie has its own roll, using the same nightChanceOfDeer. It is
				// placed at 800 times distanceMultiplier if it is outside the ±800 band.
				if(Random.Range(0.0f,1.0f) < nightChanceOfDeer && isStart == false)
				{
					if(zombie.position.x > 800*distanceMultiplier
					   || zombie.position.x < -800*distanceMultiplier)
					{
						zombie.position = new Vector2(800*distanceMultiplier, zombie.position.y);
					}
				}

				// This second, independent roll is for the deer, so the zombie and the deer can
				// both spawn on one attempt.
				if(Random.Range(0.0f,1.0f) < nightChanceOfDeer && isStart == false)
				{
					if(standingDeer.position.x > 1000*distanceMultiplier
					   || standingDeer.position.x < -1000*distanceMultiplier)
					{
						int[] freeDeers = new int[3];
						int numberOfFreeDeers = 0;
						
						if(carDeer1.gameObject.renderer.enabled == false)
						{
							freeDeers[numberOfFreeDeers] = 1;
							numberOfFreeDeers++;
						}
						
						if(carDeer2.gameObject.renderer.enabled == false)
						{
							freeDeers[numberOfFreeDeers] = 2;
							numberOfFreeDeers++;
						}
						
						if(carDeer3.gameObject.renderer.enabled == false)
						{
							freeDeers[numberOfFreeDeers] = 3;
							numberOfFreeDeers++;
						}
						
						if(numberOfFreeDeers > 0)
						{
							standingDeer.position = new Vector2(1000*distanceMultiplier, standingDeer.position.y);
							
							int currentDeerType = Random.Range(0, numberOfFreeDeers);
							
							currentDeerType = freeDeers[currentDeerType];
							
							switch (currentDeerType)
							{
							case 1:
								standingDeer.frameName = "deer1";
								currentDeer = 1;
								break;
							case 2:
								standingDeer.frameName = "deer2";
								currentDeer = 2;
								break;
							case 3:
								standingDeer.frameName = "deer3";
								currentDeer = 3;
								break;
							}
						}
					}
				}
			}
		}

		// Builds axis-aligned rectangles from the sprites' center positions by subtracting half of
		// each size. Example: a car centered at (0,0) with size (200,100) gives
		// Rect(-100,-50,200,100).
		Rect carRect = new Rect(car.position.x - car.size.x/2.0f, car.position.y - car.size.y/2.0f, car.size.x, car.size.y);
		Rect deerRect = new Rect(standingDeer.position.x - standingDeer.size.x/2.0f, standingDeer.position.y - standingDeer.size.y/2.0f,
		                         standingDeer.size.x, standingDeer.size.y);
		
		if(Intersect(carRect, deerRect))
		{
			// On the first frame of contact, the flash is reset to off at alpha 0, so the check
			// below starts a fresh flash for this hit.
			if(isDeerIntersected == false)
			{
				deerFlashIn = false;
				deerFlash.alpha = 0;
			}

			isDeerIntersected = true;

			// These tests use exact float equality, so they act only when the alpha holds exactly
			// 0 or exactly 1. Here the flash is switched to fading in and sound 2 is played.
			if(deerFlash.alpha == 0)
			{
                deerFlashIn = true;
				deerFlash.alpha = 0;
				PlaySound(2);
			}

			// Once the flash is at full alpha, the deer is parked far to the right at deerY, well
			// outside the respawn band, so a later attempt may reuse it. The car deer chosen at
			// spawn is then made visible, which removes it from the free pool.
			if(deerFlash.alpha == 1.0f)
			{
				standingDeer.position = new Vector2(9900000, deerY);
				
				switch (currentDeer)
				{
				case 1:
					carDeer1.gameObject.renderer.enabled = true;
					break;
				case 2:
					carDeer2.gameObject.renderer.enabled = true;
					break;
				case 3:
					carDeer3.gameObject.renderer.enabled = true;
					break;
				}
			}
		}
		else
		{
			// Clearing the flag means the next contact counts as a new hit and resets the flash
			// again.
			isDeerIntersected = false;
		}
	}

	/// <summary>
	/// Handles one tap on the turbo button. It plays sound 10 and restarts the turbo flash at alpha
	/// 0, then counts the tap in both userClicks and tBClicks. When tBClicks reaches
	/// tBMaximumClicks, the button switches to its ready state.
	/// </summary>
	private void DoTurboClick()
	{
		PlaySound(10);
		turboFlashIsIn = true;
		turboFlash.alpha = 0;

		userClicks++;
		tBClicks++;

		if(userClicks != 0)
		{
			// Any tap on the turbo button hides the help arrow.
			helpSpecialArrow.gameObject.renderer.enabled = false;
		}

		if(newVersionLabel.gameObject.renderer.enabled == false)
		{
			// The label is written only while the new-version label is hidden. Example: tBClicks 3
			// with a maximum of 10 shows "3/10" with "Taps" on the next line.
			turboButtonLabel.guiText.text = tBClicks + "/" + tBMaximumClicks + "\nTaps";
		}

		// The test uses <=, so every tap past the maximum repeats this block, including another
		// shift of the flash by turboFlashDY.
		if(tBMaximumClicks <= tBClicks)
		{
			turboFlash.position = new Vector2(turboFlash.position.x, turboFlash.position.y + turboFlashDY);

			if(newVersionLabel.gameObject.renderer.enabled == false)
			{
				turboButtonLabel.guiText.text = "";
			}
			tBIsReady = true;
			turboOnButton.frameName = "turboButtonOn";
			// Setting y to -screenHeight/2 plus half the button height puts the button's bottom
			// edge on the bottom of the screen, at x turboButtonX.
			turboOnButton.position = new Vector2(turboButtonX, -screenHeight/2.0f + turboOnButton.size.y/2.0f + gasButton.size.y*0.0f);
		}
	}

	/// <summary>
	/// Handles a tap on the gas button. The tap is accepted only when stayTimer has run out and gas
	/// is not already on, so taps are ignored while gasEnabled is still true. An accepted tap adds
	/// gasProgressClick to gasProgress, updates the gas button level, plays the sound for the
	/// current hand type and presses the button down.
	/// </summary>
	private void DoClick()
	{
		if(stayTimer <= 0 && gasEnabled == false)
		{
			SetNewTapLabel();

			// Comparing the old and new progress catches each threshold exactly once, when it is
			// crossed. One large step that crosses several thresholds calls SetGasButtonTo for
			// each of them in rising order, so the highest level wins. Example: going from 100 to
			// 500 crosses 150 and 450, calling level 1 and then level 2.
			float prevGasProgress = gasProgress;
			gasProgress += gasProgressClick;

			if(prevGasProgress < 150 && gasProgress >= 150)
			{
				SetGasButtonTo(1);
			}

			if(prevGasProgress < 450 && gasProgress >= 450)
			{
				SetGasButtonTo(2);
			}

			if(prevGasProgress < 900 && gasProgress >= 900)
			{
				SetGasButtonTo(3);
			}

			if(prevGasProgress < 1400 && gasProgress >= 1400)
			{
				SetGasButtonTo(4);
			}

			if(prevGasProgress < 1950 && gasProgress >= 1950)
			{
				SetGasButtonTo(5);
			}

			if(prevGasProgress < 2550 && gasProgress >= 2550)
			{
				SetGasButtonTo(6);
			}

			if(prevGasProgress < 3200 && gasProgress >= 3200)
			{
				SetGasButtonTo(7);
			}

			if(prevGasProgress < 3900 && gasProgress >= 3900)
			{
				SetGasButtonTo(8);
			}
			
			// userClicks is incremented only further down, so this branch runs on the very first
			// tap. It swaps the help arrow for the progress-bar arrow, which is placed one arrow
			// height below progressIcon with progressArrowTries set to 2.
			if(userClicks == 0)
			{
				helpSpecialArrow.gameObject.renderer.enabled = false;
				progressBarArrow.gameObject.renderer.enabled = true;
				progressArrowTries = 2;
				progressArrowCurrentDY = 0;
				progressBarArrow.position = new Vector2(progressIcon.position.x, progressIcon.position.y - progressBarArrow.size.y);
			}

			// The sound depends on currentTypeOfHand from 0 to 8. Any other value plays nothing.
			switch (currentTypeOfHand)
			{
				case 0:
					PlaySound(6);
					break;
				case 1:
					PlaySound(15);
					break;
				case 2:
					PlaySound(16);
					break;
				case 3:
					PlaySound(17);
					break;
				case 4:
					PlaySound(19);
					break;
				case 5:
					PlaySound(20);
					break;
				case 6:
					PlaySound(21);
					break;
				case 7:
					PlaySound(22);
					break;
				case 8:
					PlaySound(23);
					break;
			}
			
			gasAutoTimer = gasAutoTime;
			userClicks++;
			
			gasEnabled = true;
			gasIsIncreasing = true;
			// The button is shown pressed by moving it down by gasPressedDY, and gasRealSizeX and
			// gasRealSizeY are set to 80% of its size.
			gasButton.position = new Vector2(gasButton.position.x, gasButton.position.y - gasPressedDY);
			
			gasRealSizeX = gasButton.size.x*0.8f;
			gasRealSizeY = gasButton.size.y*0.8f;
		}
	}

	/// <summary>
	/// Sets up a background change: it stores the target index, raises backsAreChanging, clears
	/// backsAreChangingTo and starts backCurrentColor at 1.
	/// </summary>
	private void ChangeBackground(int backNumber)
	{	
		newBack = backNumber;
		backsAreChangingTo = false;
		backsAreChanging = true;
		backCurrentColor = 1f;		
	}
	
	/// <summary>
	/// Returns the index of the coin with the largest x among the first maximumCoinsNumber entries.
	/// It returns -1 when that count is 0 or every x is at or below -99999. The strict &gt; keeps
	/// the first of any tie. Example: x values {10, 50, 50} return 1.
	/// </summary>
	private int FindMaximumCoin()
	{
		int maximumCoin = -1;
		float maximumX = -99999;
		
		for(int i = 0; i < maximumCoinsNumber; i++)
		{
			if(coinsPositions[i].x > maximumX)
			{
				maximumX = coinsPositions[i].x;
				maximumCoin = i;
			}
		}
		
		return maximumCoin;
	}
	
	/// <summary>
	/// Works like FindMaximumCoin over roadSignsPositions and maximumRoadSticks, but with a
	/// starting floor of -9999. It returns -1 if no sign's x is above that floor.
	/// </summary>
	private int FindMaximumRoadSign()
	{
		int maximumRoadSign = -1;
		float maximumX = -9999;
		
		for(int i = 0; i < maximumRoadSticks; i++)
		{
			if(roadSignsPositions[i].x > maximumX)
			{
				maximumX = roadSignsPositions[i].x;
				maximumRoadSign = i;
			}
		}
		
		return maximumRoadSign;
	}
	
	/// <summary>
	/// Scrolls the upgrade panel vertically with inertia, keeping currentDY within 0 to maximumDY.
	/// A positive speed moves the content down. Example: currentDY 10, speed 500 and dt 0.05 give a
	/// dY of -25. Since 10 - 25 is below 0, dY is cut to -10, currentDY and the speed are set to 0,
	/// and MoveVertical(-10) runs.
	/// </summary>
	private void UpdateVertical(float dt)
	{
		float dY = 0;
		
		if(currentVerticalSpeed != 0)
		{
			dY = -currentVerticalSpeed*dt;
			
			// Reaching either bound clamps the step to exactly the remaining room and stops the
			// motion at once, with no bounce.
			if(currentDY + dY < 0)
			{
				dY = -currentDY;
				
				currentVerticalSpeed = 0;
				currentDY = 0;
			}
			else if(currentDY + dY > maximumDY)
			{
				dY = maximumDY- currentDY;
				
				currentVerticalSpeed = 0;
				currentDY = maximumDY;
			}
			else
			{
				currentDY += dY;
			}
			
			MoveVertical(dY);
			
			// Friction is applied once per call, whatever dt is.
			currentVerticalSpeed *= itemsFrictionKoeff;
			
			// Snapping a tiny speed to zero lets the outer speed check stop all further work.
			if(Mathf.Abs(currentVerticalSpeed) < itemsMinimumSpeed)
			{
				currentVerticalSpeed = 0;
			}
		}
	}
	
	/// <summary>
	/// Scrolls upgrade row 1 sideways with the same clamped-offset, friction and snap pattern as
	/// UpdateVertical, using currentDX1 in the range 0 to maximumDX1. It also scrolls upgrade
	/// background 0 by the same step.
	/// </summary>
	private void MoveItem1(float dt)
	{
		float dX1 = 0;

		if(currentSpeed1 != 0)
		{
			dX1 = -currentSpeed1*dt;
			
			if(currentDX1 + dX1 < 0)
			{
				dX1 = -currentDX1;
				
				currentSpeed1 = 0;
				currentDX1 = 0;
			}
			else if(currentDX1 + dX1 > maximumDX1)
			{
				dX1 = maximumDX1- currentDX1;
				
				currentSpeed1 = 0;
				currentDX1 = maximumDX1;
			}
			else
			{
				currentDX1 += dX1;
			}
			
			// Wraps items to form an endless strip. An item pushed past minimumX jumps forward by
			// the whole strip length, maximumItemsNumber times itemsDX, and one pushed past
			// maximumX jumps back by the same amount. Example: 5 items spaced 100 apart jump by
			// 500.
			for(int i = 0; i < maximumItemsNumber; i++)
			{
				upgradeItems1[i].position = new Vector2(upgradeItems1[i].position.x - dX1,
				                                        upgradeItems1[i].position.y);
				if(upgradeItems1[i].position.x < minimumX)
				{
					upgradeItems1[i].position = new Vector2(upgradeItems1[i].position.x + maximumItemsNumber*itemsDX,
					                                        upgradeItems1[i].position.y);
				}
				
				if(upgradeItems1[i].position.x > maximumX)
				{
					upgradeItems1[i].position = new Vector2(upgradeItems1[i].position.x - maximumItemsNumber*itemsDX,
					                                        upgradeItems1[i].position.y);
				}
			}
			
			// Background 0 belongs to row 1. It wraps by twice its width whenever it leaves the
			// range -width to +width. Example: with a width of 640, an x of -650 becomes 630.
			int upgradeBackgroundNumber = 0;
			
			upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x - dX1,
			                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			
			if(upgradeBackgrounds1[upgradeBackgroundNumber].position.x < -upgradeBackgrounds1[upgradeBackgroundNumber].size.x)
			{
				upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x + 2*upgradeBackgrounds1[upgradeBackgroundNumber].size.x,
				                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			}
			
			if(upgradeBackgrounds1[upgradeBackgroundNumber].position.x > upgradeBackgrounds1[upgradeBackgroundNumber].size.x)
			{
				upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x - 2*upgradeBackgrounds1[upgradeBackgroundNumber].size.x,
				                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			}
			
			// In this row only, the background x is truncated toward zero to a whole number.
			upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2((int)upgradeBackgrounds1[upgradeBackgroundNumber].position.x,
			                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			
			currentSpeed1 *= itemsFrictionKoeff;
			
			if(Mathf.Abs(currentSpeed1) < itemsMinimumSpeed)
			{
				currentSpeed1 = 0;
			}
		}
	}
	
	/// <summary>
	/// Shifts row 2 by the same clamped step as row 2a, but it updates neither currentDX2 nor
	/// currentSpeed2 and moves no background. That bookkeeping is done by MoveItem2a.
	/// </summary>
	private void MoveItem2(float dt)
	{
		float dX2 = 0;
		if(currentSpeed2 != 0)
		{
			dX2 = -currentSpeed2*dt;
			
			if(currentDX2 + dX2 < 0)
			{
				dX2 = -currentDX2;
			}
			else if(currentDX2 + dX2 > maximumDX2)
			{
				dX2 = maximumDX2- currentDX2;
			}
			
			for(int i = 0; i < maximumItemsNumber; i++)
			{
				upgradeItems2[i].position = new Vector2(upgradeItems2[i].position.x - dX2,
				                                        upgradeItems2[i].position.y);
				
				if(upgradeItems2[i].position.x < minimumX)
				{
					upgradeItems2[i].position = new Vector2(upgradeItems2[i].position.x + maximumItemsNumber*itemsDX,
					                                        upgradeItems2[i].position.y);
				}
				
				if(upgradeItems2[i].position.x > maximumX)
				{
					upgradeItems2[i].position = new Vector2(upgradeItems2[i].position.x - maximumItemsNumber*itemsDX,
					                                        upgradeItems2[i].position.y);
				}
			}
		}
	}
	
	/// <summary>
	/// Scrolls row 2a and background 1 using the shared currentSpeed2 and currentDX2. It also
	/// updates that offset and applies friction to that speed, which row 2 relies on.
	/// </summary>
	private void MoveItem2a(float dt)
	{
		float dX2 = 0;
		if(currentSpeed2 != 0)
		{
			dX2 = -currentSpeed2*dt;

			if(currentDX2 + dX2 < 0)
			{
				dX2 = -currentDX2;
				
				currentSpeed2 = 0;
				currentDX2 = 0;
			}
			else if(currentDX2 + dX2 > maximumDX2)
			{
				dX2 = maximumDX2- currentDX2;
				
				currentSpeed2 = 0;
				currentDX2 = maximumDX2;
			}
			else
			{
				currentDX2 += dX2;
			}
			
			for(int i = 0; i < maximumItemsNumber; i++)
			{
				upgradeItems2a[i].position = new Vector2(upgradeItems2a[i].position.x - dX2,
				                                         upgradeItems2a[i].position.y);
				if(upgradeItems2a[i].position.x < minimumX)
				{
					upgradeItems2a[i].position = new Vector2(upgradeItems2a[i].position.x + maximumItemsNumber*itemsDX,
					                                         upgradeItems2a[i].position.y);
				}
				
				if(upgradeItems2a[i].position.x > maximumX)
				{
					upgradeItems2a[i].position = new Vector2(upgradeItems2a[i].position.x - maximumItemsNumber*itemsDX,
					                                         upgradeItems2a[i].position.y);
				}
			}

			int upgradeBackgroundNumber = 1;
			
			upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x - dX2,
			                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			
			if(upgradeBackgrounds1[upgradeBackgroundNumber].position.x < -upgradeBackgrounds1[upgradeBackgroundNumber].size.x)
			{
				upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x + 2*upgradeBackgrounds1[upgradeBackgroundNumber].size.x,
				                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			}
			
			if(upgradeBackgrounds1[upgradeBackgroundNumber].position.x > upgradeBackgrounds1[upgradeBackgroundNumber].size.x)
			{
				upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x - 2*upgradeBackgrounds1[upgradeBackgroundNumber].size.x,
				                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			}
			
			currentSpeed2 *= itemsFrictionKoeff;
			
			if(Mathf.Abs(currentSpeed2) < itemsMinimumSpeed)
			{
				currentSpeed2 = 0;
			}
		}
	}
	
	/// <summary>
	/// Does the same for row 3, using currentSpeed3, currentDX3 and maximumDX3, and scrolls
	/// background 2.
	/// </summary>
	private void MoveItem3(float dt)
	{
		float dX3 = 0;
		if(currentSpeed3 != 0)
		{
			dX3 = -currentSpeed3*dt;
			
			if(currentDX3 + dX3 < 0)
			{
				dX3 = -currentDX3;
				
				currentSpeed3 = 0;
				currentDX3 = 0;
			}
			else if(currentDX3 + dX3 > maximumDX3)
			{
				dX3 = maximumDX3- currentDX3;
				
				currentSpeed3 = 0;
				currentDX3 = maximumDX3;
			}
			else
			{
				currentDX3 += dX3;
			}
			
			for(int i = 0; i < maximumItemsNumber; i++)
			{
				upgradeItems3[i].position = new Vector2(upgradeItems3[i].position.x - dX3,
				                                        upgradeItems3[i].position.y);
				if(upgradeItems3[i].position.x < minimumX)
				{
					upgradeItems3[i].position = new Vector2(upgradeItems3[i].position.x + maximumItemsNumber*itemsDX,
					                                        upgradeItems3[i].position.y);
				}
				
				if(upgradeItems3[i].position.x > maximumX)
				{
					upgradeItems3[i].position = new Vector2(upgradeItems3[i].position.x - maximumItemsNumber*itemsDX,
					                                        upgradeItems3[i].position.y);
				}
			}
			
			int upgradeBackgroundNumber = 2;
			
			upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x - dX3,
			                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			
			if(upgradeBackgrounds1[upgradeBackgroundNumber].position.x < -upgradeBackgrounds1[upgradeBackgroundNumber].size.x)
			{
				upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x + 2*upgradeBackgrounds1[upgradeBackgroundNumber].size.x,
				                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			}
			
			if(upgradeBackgrounds1[upgradeBackgroundNumber].position.x > upgradeBackgrounds1[upgradeBackgroundNumber].size.x)
			{
				upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x - 2*upgradeBackgrounds1[upgradeBackgroundNumber].size.x,
				                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			}

			currentSpeed3 *= itemsFrictionKoeff;
			
			if(Mathf.Abs(currentSpeed3) < itemsMinimumSpeed)
			{
				currentSpeed3 = 0;
			}
		}
	}
	
	/// <summary>
	/// Does the same for row 4, using currentSpeed4, currentDX4 and maximumDX4, and scrolls
	/// background 3.
	/// </summary>
	private void MoveItem4(float dt)
	{
		float dX4 = 0;
		if(currentSpeed4 != 0)
		{
			dX4 = -currentSpeed4*dt;
			
			if(currentDX4 + dX4 < 0)
			{
				dX4 = -currentDX4;
				
				currentSpeed4 = 0;
				currentDX4 = 0;
			}
			else if(currentDX4 + dX4 > maximumDX4)
			{
				dX4 = maximumDX4- currentDX4;
				
				currentSpeed4 = 0;
				currentDX4 = maximumDX4;
			}
			else
			{
				currentDX4 += dX4;
			}
			
			for(int i = 0; i < maximumItemsNumber; i++)
			{
				upgradeItems4[i].position = new Vector2(upgradeItems4[i].position.x - dX4,
				                                        upgradeItems4[i].position.y);
				if(upgradeItems4[i].position.x < minimumX)
				{
					upgradeItems4[i].position = new Vector2(upgradeItems4[i].position.x + maximumItemsNumber*itemsDX,
					                                        upgradeItems4[i].position.y);
				}
				
				if(upgradeItems4[i].position.x > maximumX)
				{
					upgradeItems4[i].position = new Vector2(upgradeItems4[i].position.x - maximumItemsNumber*itemsDX,
					                                        upgradeItems4[i].position.y);
				}
			}
			
			int upgradeBackgroundNumber = 3;
			
			upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x - dX4,
			                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			
			if(upgradeBackgrounds1[upgradeBackgroundNumber].position.x < -upgradeBackgrounds1[upgradeBackgroundNumber].size.x)
			{
				upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x + 2*upgradeBackgrounds1[upgradeBackgroundNumber].size.x,
				                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			}
			
			if(upgradeBackgrounds1[upgradeBackgroundNumber].position.x > upgradeBackgrounds1[upgradeBackgroundNumber].size.x)
			{
				upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x - 2*upgradeBackgrounds1[upgradeBackgroundNumber].size.x,
				                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			}
			
			currentSpeed4 *= itemsFrictionKoeff;
			
			if(Mathf.Abs(currentSpeed4) < itemsMinimumSpeed)
			{
				currentSpeed4 = 0;
			}
		}
	}
	
	/// <summary>
	/// Does the same for row 5, using currentSpeed5, currentDX5 and maximumDX5, and scrolls
	/// background 4.
	/// </summary>
	private void MoveItem5(float dt)
	{
		float dX5 = 0;
		if(currentSpeed5 != 0)
		{
			dX5 = -currentSpeed5*dt;
			
			if(currentDX5 + dX5 < 0)
			{
				dX5 = -currentDX5;
				
				currentSpeed5 = 0;
				currentDX5 = 0;
			}
			else if(currentDX5 + dX5 > maximumDX5)
			{
				dX5 = maximumDX5- currentDX5;
				
				currentSpeed5 = 0;
				currentDX5 = maximumDX5;
			}
			else
			{
				currentDX5 += dX5;
			}
			
			for(int i = 0; i < maximumItemsNumber; i++)
			{
				upgradeItems5[i].position = new Vector2(upgradeItems5[i].position.x - dX5,
				                                        upgradeItems5[i].position.y);
				if(upgradeItems5[i].position.x < minimumX)
				{
					upgradeItems5[i].position = new Vector2(upgradeItems5[i].position.x + maximumItemsNumber*itemsDX,
					                                        upgradeItems5[i].position.y);
				}
				
				if(upgradeItems5[i].position.x > maximumX)
				{
					upgradeItems5[i].position = new Vector2(upgradeItems5[i].position.x - maximumItemsNumber*itemsDX,
					                                        upgradeItems5[i].position.y);
				}
			}
			
			int upgradeBackgroundNumber = 4;
			
			upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x - dX5,
			                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			
			if(upgradeBackgrounds1[upgradeBackgroundNumber].position.x < -upgradeBackgrounds1[upgradeBackgroundNumber].size.x)
			{
				upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x + 2*upgradeBackgrounds1[upgradeBackgroundNumber].size.x,
				                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			}
			
			if(upgradeBackgrounds1[upgradeBackgroundNumber].position.x > upgradeBackgrounds1[upgradeBackgroundNumber].size.x)
			{
				upgradeBackgrounds1[upgradeBackgroundNumber].position = new Vector2(upgradeBackgrounds1[upgradeBackgroundNumber].position.x - 2*upgradeBackgrounds1[upgradeBackgroundNumber].size.x,
				                          upgradeBackgrounds1[upgradeBackgroundNumber].position.y);
			}
			
			currentSpeed5 *= itemsFrictionKoeff;
			
			if(Mathf.Abs(currentSpeed5) < itemsMinimumSpeed)
			{
				currentSpeed5 = 0;
			}
		}
	}
	
	/// <summary>
	/// MoveItem2 must run before MoveItem2a. Both then read the same currentSpeed2 and currentDX2
	/// before MoveItem2a changes them, so rows 2 and 2a shift by the same amount.
	/// </summary>
	private void MoveItems(float dt)
	{
		MoveItem1(dt);
		MoveItem2(dt);
		MoveItem2a(dt);
		MoveItem3(dt);
		MoveItem4(dt);
		MoveItem5(dt);
	}
	
	/// <summary>
	/// Shifts every upgrade panel element vertically by dY. Button, price and item sprites move in
	/// world units. GUIText labels use viewport units, so for them dY is divided by screenHeight.
	/// Example: a dY of 32 with screenHeight 640 moves a label by 0.05.
	/// </summary>
	private void MoveVertical(float dY)
	{
		for(int i = 0; i < maximumUpgradesNumber; i++)
		{
			backgroundPosY[i] += dY;
			// When the panel sits at offset 0, the background Y values are reset to the base
			// layout, upgradeButtonBaseY plus i times upgradeButtonDY. This clears any drift built
			// up from the summed steps.
			if(currentDY == 0)
			{
				backgroundPosY[i] = upgradeButtonBaseY + i*upgradeButtonDY;
			}

			upgradeBackgrounds1[i].position = new Vector2(upgradeBackgrounds1[i].position.x,
			                                              backgroundPosY[i]);
			upgradeButtons[i].position = new Vector2(upgradeButtons[i].position.x,
			                                         upgradeButtons[i].position.y + dY);
			upgradePriceSigns[i].position = new Vector2(upgradePriceSigns[i].position.x,
			                                            upgradePriceSigns[i].position.y + dY);
			
			upgradeLabels[i].guiText.transform.position = new Vector3(upgradeLabels[i].guiText.transform.position.x,
			                                                          upgradeLabels[i].guiText.transform.position.y + dY/screenHeight,
			                                                          upgradeLabels[i].guiText.transform.position.z);
		}
		
		// Every item row moves by the same dY, so the rows stay lined up with their buttons.
		for(int i = 0; i < maximumItemsNumber; i++)
		{
			upgradeItems1[i].position = new Vector2(upgradeItems1[i].position.x,
			                                        upgradeItems1[i].position.y + dY);
			upgradeItems2[i].position = new Vector2(upgradeItems2[i].position.x,
			                                        upgradeItems2[i].position.y + dY);
			upgradeItems2a[i].position = new Vector2(upgradeItems2a[i].position.x,
			                                         upgradeItems2a[i].position.y + dY);
			upgradeItems3[i].position = new Vector2(upgradeItems3[i].position.x,
			                                        upgradeItems3[i].position.y + dY);
			upgradeItems4[i].position = new Vector2(upgradeItems4[i].position.x,
			                                        upgradeItems4[i].position.y + dY);
			upgradeItems5[i].position = new Vector2(upgradeItems5[i].position.x,
			                                        upgradeItems5[i].position.y + dY);
		}
	}
	
	/// <summary>
	/// Makes the car bob. Its offset moves between 0 and carMaximumY, and direction flips at either
	/// bound. Each part has its own speed, so the parts bob by different amounts. carDeer1 rides on
	/// carCurrentY. carDeer2 and carDeer3 sway sideways on the same timing and do not move
	/// vertically.
	/// </summary>
	private void MoveCar(float dt)
	{
		if(carGoingUp)
		{
			carCurrentY += carYSpeed*dt;
			pigsCurrentY += pigsYSpeed*dt;
			driverCurrentY += driverYSpeed*dt;
			lightsCurrentY += lightsYSpeed*dt;
			backLightsCurrentY += backLightsYSpeed*dt;
			frontWheelCurrentY += frontWheelYSpeed*dt;
			backWheelCurrentY += backWheelYSpeed*dt;
			
			deer2CurrentX += deer2XSpeed*dt;
			deer3CurrentX += deer3XSpeed*dt;
			
			if(carCurrentY >= carMaximumY)
			{
				carGoingUp = !carGoingUp;
			}
		}
		else
		{
			carCurrentY -= carYSpeed*dt;
			pigsCurrentY -= pigsYSpeed*dt;
			driverCurrentY -= driverYSpeed*dt;
			lightsCurrentY -= lightsYSpeed*dt;
			backLightsCurrentY -= backLightsYSpeed*dt;
			frontWheelCurrentY -= frontWheelYSpeed*dt;
			backWheelCurrentY -= backWheelYSpeed*dt;
			
			deer2CurrentX -= deer2XSpeed*dt;
			deer3CurrentX -= deer3XSpeed*dt;
			
			if(carCurrentY <= 0)
			{
				carGoingUp = !carGoingUp;
			}
		}

		if(isDogCar == false)
		{
			car.position = new Vector2(carPositionX, carPositionY + carCurrentY);
		}
		else
		{
			// The dog car is drawn shifted left by 2.2% of its width.
			car.position = new Vector2(carPositionX - car.size.x*0.022f, carPositionY + carCurrentY);
		}

		pigs.position = new Vector2(carPositionX + pigsDX, carPositionY + pigsDY + pigsCurrentY);
		driver.position = new Vector2(carPositionX + driverDX, carPositionY + driverDY + driverCurrentY);
		lights.position = new Vector2(carPositionX + lightsDX, carPositionY + lightsDY + lightsCurrentY);
		backLights.position = new Vector2(carPositionX + backLightsDX, carPositionY + backLightsDY + backLightsCurrentY);

		frontWheel.position = new Vector2(carPositionX + frontWheelDX, carPositionY + frontWheelDY + frontWheelCurrentY);
		backWheel.position = new Vector2(carPositionX + backWheelDX, carPositionY + backWheelDY + backWheelCurrentY);

		carDeer1.position = new Vector2(carPositionX + carDeer1DX, carPositionY + carDeer1DY + carCurrentY);
		carDeer2.position = new Vector2(carPositionX + carDeer2DX + deer2CurrentX, carPositionY + carDeer2DY);
		carDeer3.position = new Vector2(carPositionX + carDeer3DX + deer3CurrentX, carPositionY + carDeer3DY);
		
		// Normal wheels rock back and forth between plus and minus wheelsMaximumAngle. Big wheels
		// spin one way at 1.8 times the speed, so their angle keeps decreasing without a limit.
		if(isBigWheels == false)
		{
			if(wheelGoLeft)
			{
				wheelAngles -= wheelsRotationSpeed*dt;
				
				if(wheelAngles <= -wheelsMaximumAngle)
				{
					wheelGoLeft = !wheelGoLeft;
				}
			}
			else
			{
				wheelAngles += wheelsRotationSpeed*dt;
				
				if(wheelAngles >= wheelsMaximumAngle)
				{
					wheelGoLeft = !wheelGoLeft;
				}
			}
		}
		else
		{
			wheelAngles -= wheelsRotationSpeed*1.8f*dt;
		}
		
		frontWheel.rotation = wheelAngles;
		backWheel.rotation = wheelAngles;
	}

	/// <summary>
	/// Shows five item levels as digit sprites, with three slots per item at indices i*3 to i*3+2
	/// and the leading digit first. Unused slots are hidden. Example: 47 shows number4 and number7.
	/// The display covers values 0 to 999. A value of 1000 or more makes value1 two digits, so 1234
	/// names the frame number12.
	/// </summary>
	private void SetLevels(int item1, int item2, int item3, int item4, int item5)
	{
		int itemValue = 0;
		
		for(int i = 0; i < 5; i++)
		{
			switch(i)
			{
				case 0:
					itemValue = item1;
					break;
				case 1:
					itemValue = item2;
					break;
				case 2:
					itemValue = item3;
					break;
				case 3:
					itemValue = item4;
					break;
				case 4:
					itemValue = item5;
					break;
			}
			
			if(itemValue < 100)
			{
				if(itemValue < 10)
				{
					numberSprites[i*3].gameObject.renderer.enabled = true;
					numberSprites[i*3 + 1].gameObject.renderer.enabled = false;
					numberSprites[i*3 + 2].gameObject.renderer.enabled = false;

					numberSprites[i*3].frameName = "number" + itemValue;
				}
				else
				{
					int value1 = itemValue/10;
					int value2 = itemValue%10;

					numberSprites[i*3].gameObject.renderer.enabled = true;
					numberSprites[i*3 + 1].gameObject.renderer.enabled = true;
					numberSprites[i*3 + 2].gameObject.renderer.enabled = false;
					
					numberSprites[i*3].frameName = "number" + value1;
					numberSprites[i*3 + 1].frameName = "number" + value2;
				}
			}
			else
			{
				int value1 = itemValue/100;
				int value2 = (itemValue/10)%10;
				int value3 = (itemValue%10);

				numberSprites[i*3].gameObject.renderer.enabled = true;
				numberSprites[i*3 + 1].gameObject.renderer.enabled = true;
				numberSprites[i*3 + 2].gameObject.renderer.enabled = true;

				numberSprites[i*3].frameName = "number" + value1;
				numberSprites[i*3 + 1].frameName = "number" + value2;
				numberSprites[i*3 + 2].frameName = "number" + value3;
			}
		}
	}

	/// <summary>
	/// Shows the bonus button and label only when the rate button is hidden and no mini game is
	/// running. Each call raises bonusBaseScore by bonusDeltaScore, capped at bonusMaximumScore.
	/// Example: base 90, delta 20 and a maximum of 100 give 100 and the label "+100".
	/// </summary>
	private void ShowBonus()
	{
		if(rateButton.gameObject.renderer.enabled == false
		   && isMiniGame == false)
		{
			bonusButton.gameObject.renderer.enabled = true;
			bonusLabel.guiText.enabled = true;
			bonusBaseScore += bonusDeltaScore;

			if(bonusBaseScore > bonusMaximumScore)
			{
				bonusBaseScore = bonusMaximumScore;
			}

			bonusLabel.guiText.text = "+" + bonusBaseScore;
		}
	}
}
