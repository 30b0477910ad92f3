/*
 * Runs the whole per-frame loop of the tap-driven car game: ad, analytics, save and database
 * timers, floating HUD labels, the mini-game coin hunt with its countdown, help arrows and the
 * sliding bottom panel. Input comes next: only the first touch is read, converted from screen
 * pixels to centred world units, and sent by priority to buttons, carried deer or the scrolling
 * upgrade rows. The method then moves the car along: realSpeed advances distancePassed, and
 * passiveSpeed scrolls backgrounds, road, signs, coins, deer and zombie. When distancePassed
 * passes totalDistance, the mini-game starts and the next leg is set up. All state lives in
 * MainScript fields that other partial-class methods also touch (InitMiniGame, HideMiniGame,
 * DoClick and others). Several steps read values that were computed earlier in this frame or left
 * over from the last one, so the order of statements matters.
 */
using UnityEngine;
using System;

public partial class MainScript : MonoBehaviour
{
    void Update ()
	{		
        // chartboostTimer is a repeating countdown. A positive value counts down by frame time.
        // When it reaches zero, ShowChartboost runs and the timer reloads from chartboostTime. A
        // value of zero or below leaves it dormant.
        if(chartboostTimer > 0)
        {
            chartboostTimer -= Time.deltaTime;
            if(chartboostTimer <= 0)
            {
                ShowChartboost();
                chartboostTimer = chartboostTime;
            }
        }

        // The four floating score labels are GUIText objects, whose positions are in viewport
        // units from 0 to 1, so the world-unit plusesSpeed is divided by screenHeight. Example:
        // plusesSpeed 100, screenHeight 800 and a 0.02 s frame raise a label by 0.0025 of the
        // screen height.
        plusOne.guiText.transform.position = new Vector3(plusOne.guiText.transform.position.x, plusOne.guiText.transform.position.y + plusesSpeed * Time.deltaTime/screenHeight, plusOne.guiText.transform.position.z);
        plusSeven.guiText.transform.position = new Vector3(plusSeven.guiText.transform.position.x, plusSeven.guiText.transform.position.y + plusesSpeed * Time.deltaTime/screenHeight, plusSeven.guiText.transform.position.z);
        // Each label's timer keeps it fully visible. Its alpha starts to fall only once the timer
        // is at or below zero, and it is clamped at 0, so the label stays invisible until other
        // code resets its alpha and timer.
        plusOneTimer -= Time.deltaTime;
        plusSevenTimer -= Time.deltaTime;
        if((plusOneAlpha > 0)&&(plusOneTimer <= 0))
        {
            plusOneAlpha -= Time.deltaTime*plusesAlphaSpeed;
            if(plusOneAlpha <= 0)
            {
                plusOneAlpha = 0;
            }
        }
        if((plusSevenAlpha > 0)&&(plusSevenTimer <= 0))
        {
            plusSevenAlpha -= Time.deltaTime*plusesAlphaSpeed;
            if(plusSevenAlpha <= 0)
            {
                plusSevenAlpha = 0;
            }
        }
        // The labels are white with their current alpha, and they keep drifting upward even when
        // fully transparent.
        plusOne.guiText.color = new Color(1, 1, 1, plusOneAlpha);
        plusSeven.guiText.color = new Color(1, 1, 1, plusSevenAlpha);
        // The second pair follows the same rise and fade rules with its own timers and alphas, so
        // two pairs can animate at the same time.
        plusOne1.guiText.transform.position = new Vector3(plusOne1.guiText.transform.position.x, plusOne1.guiText.transform.position.y + plusesSpeed * Time.deltaTime/screenHeight, plusOne1.guiText.transform.position.z);
        plusSeven1.guiText.transform.position = new Vector3(plusSeven1.guiText.transform.position.x, plusSeven1.guiText.transform.position.y + plusesSpeed * Time.deltaTime/screenHeight, plusSeven1.guiText.transform.position.z);
        plusOneTimer1 -= Time.deltaTime;
        plusSevenTimer1 -= Time.deltaTime;
        if((plusOneAlpha1 > 0)&&(plusOneTimer1 <= 0))
        {
            plusOneAlpha1 -= Time.deltaTime*plusesAlphaSpeed;
            if(plusOneAlpha1 <= 0)
            {
                plusOneAlpha1 = 0;
            }
        }
        if((plusSevenAlpha1 > 0)&&(plusSevenTimer1 <= 0))
        {
            plusSevenAlpha1 -= Time.deltaTime*plusesAlphaSpeed;
            if(plusSevenAlpha1 <= 0)
            {
                plusSevenAlpha1 = 0;
            }
        }
        plusOne1.guiText.color = new Color(1, 1, 1, plusOneAlpha1);
        plusSeven1.guiText.color = new Color(1, 1, 1, plusSevenAlpha1);
        // Tap labels fade at the shared rate tapLabelsSpeed but rise at their own speed. The rise
        // is added to the viewport position without dividing by screenHeight, so tapLabelsSpeeds
        // are in viewport units per second.
        for(int i = 0; i < maximumTapLabels; i++)
        {
            if(tapLabelsAlphas[i] > 0)
            {
                tapLabelsAlphas[i] -= tapLabelsSpeed*Time.deltaTime;
                if(tapLabelsAlphas[i] <= 0)
                {
                    tapLabelsAlphas[i] = 0;
                }
            }
            tapLabels[i].guiText.transform.position = new Vector3(tapLabels[i].guiText.transform.position.x, tapLabels[i].guiText.transform.position.y + tapLabelsSpeeds[i] * Time.deltaTime, tapLabels[i].guiText.transform.position.z);
            tapLabels[i].guiText.color = new Color(1, 1, 1, tapLabelsAlphas[i]);
        }

        // ChangeGasSpeed advances only while the car is not held (stayTimer at or below zero) and
        // no quick flash is running. SetGasSpeed runs every frame regardless.
        if(stayTimer <= 0)
        {
            if(!isQuickFlashing)
            {
                ChangeGasSpeed(Time.deltaTime);
            }
        }
        SetGasSpeed();

        // analTimer follows the same repeating-countdown pattern as the ad timer. When it expires,
        // a screen view is logged if the analytics singleton exists, and the timer reloads from
        // analTime.
        if(analTimer > 0)
        {
            analTimer -= Time.deltaTime;
            if(analTimer <= 0)
            {
                if(GoogleAnalytics.instance != null)
                {
                    GoogleAnalytics.instance.LogScreen("Main Menu");
                }
                analTimer = analTime;
            }
        }
        // The quick flash runs only outside the countdown and win phase. It is one pulse of
        // miniGameFlash: alpha climbs at quickFlashSpeed to 1, turns round, and falls to 0, where
        // isQuickFlashing ends.
        if(!inPreloadMode)
        {
            if(isQuickFlashing)
            {
                if(isQuickFlashingIn)
                {
                    miniGameFlash.alpha += quickFlashSpeed*Time.deltaTime;
                    if(miniGameFlash.alpha >= 1)
                    {
                        miniGameFlash.alpha = 1;
                        isQuickFlashingIn = !isQuickFlashingIn;
                        // At the peak of the flash, a depth below -900 marks the case in which the
                        // gas button frame is swapped to the one for currentTypeOfHand. A
                        // currentTypeOfHand outside 0 to 8 leaves the frame unchanged.
                        if(miniGameFlash.depth < -900)
                        {
                            switch(currentTypeOfHand)
                            {
                                case 0:
                                    gasButton.frameName = "clickButton";
                                    break;
                                case 1:
                                    gasButton.frameName = "clickButton1";
                                    break;
                                case 2:
                                    gasButton.frameName = "clickButton2";
                                    break;
                                case 3:
                                    gasButton.frameName = "clickButton3";
                                    break;
                                case 4:
                                    gasButton.frameName = "clickButton4";
                                    break;
                                case 5:
                                    gasButton.frameName = "clickButton5";
                                    break;
                                case 6:
                                    gasButton.frameName = "clickButton6";
                                    break;
                                case 7:
                                    gasButton.frameName = "clickButton7";
                                    break;
                                case 8:
                                    gasButton.frameName = "clickButton8";
                                    break;
                            }
                           
                        }        
                    }
                }
                else
                {
                    miniGameFlash.alpha -= quickFlashSpeed*Time.deltaTime;
                    if(miniGameFlash.alpha <= 0)
                    {
                        miniGameFlash.alpha = 0;
                        isQuickFlashing = false;
                        // The depth below -900 is reset to -50 only when the fade-out completes,
                        // so the frame swap at the peak happens once for each such flash.
                        if(miniGameFlash.depth < -900)
                        {
                            miniGameFlash.depth = -50; 
                        }
                    } 
                }

            }
        }
        else
        {
            // In preload mode, bonusLabel's text doubles as the state of a countdown: "3", "2",
            // "1", then "Tap", or "Win" once the coin target is met. preloadTimer counts down the
            // current visible or hidden phase.
            preloadTimer -= Time.deltaTime;
            if(bonusLabel.guiText.text == "Win")
            {
                // When the win banner's 1.5 s runs out, stayTimer is set just above zero, so the
                // stay countdown further down ends on the next frame and calls HideMiniGame. The
                // label then goes back to its bonus role: text "+" plus bonusBaseScore, normal
                // font size, placed over bonusButton, and hidden.
                if(preloadTimer <= 0)
                {
                    stayTimer = 0.01f;
                    bonusLabel.guiText.text = "+" + bonusBaseScore;
                    // This converts world coordinates to viewport ones as (world + visible size /
                    // 2) / visible size. Example: world x 0 on a 960-wide view gives 0.5, the
                    // centre. The small size-based shifts nudge the label off the button's centre.
                    bonusLabel.guiText.transform.position = new Vector3((bonusButton.position.x - bonusButton.size.y*0.05f  + visibleScreenWidth/2)/visibleScreenWidth, (bonusButton.position.y - bonusButton.size.y*0.1f + screenHeight/2)/screenHeight, -200);
                    bonusLabel.guiText.fontSize = 40*sizeMultiplier;
                    bonusLabel.guiText.enabled = false;
                    inPreloadMode = false;
                }
            }
            else
            {
                // Each expiry toggles visibility. On hiding, the hidden duration is chosen from
                // the current text ("Tap" has its own), and preload ends once tapsCounter reaches
                // maximumTaps. On showing, the visible duration is chosen before the text changes;
                // the text then steps 3, 2, 1, Tap, and each later show of "Tap" counts one tap.
                // Example with maximumTaps 2: 3, 2, 1, Tap, Tap (count 1), Tap (count 2), and the
                // next hide leaves preload.
                if(preloadTimer <= 0)
                {
                    if(preloadIsVisible)
                    {
                        preloadIsVisible = !preloadIsVisible;
                        if(bonusLabel.guiText.text != "Tap")
                        {
                            preloadTimer = preloadInvisibleTime;
                        }
                        else
                        {
                            preloadTimer = preloadTapInvisibleTime;
                        }
                        bonusLabel.guiText.enabled = false;
                        if(tapsCounter >= maximumTaps)
                        {
                            inPreloadMode = false;
                        }
                    }
                    else
                    {
                        preloadIsVisible = !preloadIsVisible;
                        // Both "Tap" and "1" use preloadTapVisibleTime, because the text is still
                        // "1" at this point when this show turns it into "Tap".
                        if((bonusLabel.guiText.text != "Tap")&&(bonusLabel.guiText.text != "1"))
                        {
                            preloadTimer = preloadVisibleTime;
                        }
                        else
                        {
                            preloadTimer = preloadTapVisibleTime;
                        }
                        bonusLabel.guiText.enabled = true;
                        if(bonusLabel.guiText.text == "3")
                        {
                            bonusLabel.guiText.text = "2";
                        }
                        else if(bonusLabel.guiText.text == "2")
                        {
                            bonusLabel.guiText.text = "1";
                        }
                        else if(bonusLabel.guiText.text == "1")
                        {
                            // On switching to "Tap", the font is enlarged and the label moves to a
                            // fixed viewport point. This first show of "Tap" does not increment
                            // tapsCounter.
                            bonusLabel.guiText.text = "Tap";
                            bonusLabel.guiText.fontSize = 350*sizeMultiplier;
                            bonusLabel.guiText.transform.position = new Vector3(0.42f,0.35f,-200);
                        }
                        else
                        {
                            tapsCounter++;
                        }
                    } 
                }
            }
        }
        // The mini flash is the full-screen transition into or out of the mini-game. At full
        // opacity the scene is swapped according to isMiniGame. Entering shows the bar, tick and
        // backdrop (plus catBackground when currentBuilding is 2) and hides the HUD labels.
        // Leaving hides those again and restores the labels, showing bonusLabel only if
        // bonusButton is visible.
        if(miniIsFlashing)
        {
            if(miniIsFlashingIn)
            {
                miniGameFlash.alpha += miniFlashSpeed*Time.deltaTime;
                if(miniGameFlash.alpha >= 1)
                {
                    miniGameFlash.alpha = 1;
                    miniIsFlashingIn = false;
                    if(isMiniGame)
                    {
                        miniGameTick.renderer.enabled = true;
                        miniGameBar.renderer.enabled = true;
                        miniGameBackground.renderer.enabled = true;
                        bonusLabel.guiText.enabled = false;
                        turboButtonLabel.guiText.enabled = false;
                        for(int i = 0; i < maximumUpgradesNumber; i++)
                        {
                            upgradeLabels[i].guiText.enabled = false;
                        }
                        if(currentBuilding == 2)
                        {
                            catBackground.renderer.enabled = true;
                        }
                    }
                    else
                    {   
                        catBackground.renderer.enabled = false;
                        miniGameTick.renderer.enabled = false;
                        miniGameBar.renderer.enabled = false;
                        miniGameBackground.renderer.enabled = false;
                        if(bonusButton.renderer.enabled)
                        {
                            bonusLabel.guiText.enabled = true;
                        }
                        turboButtonLabel.guiText.enabled = true;
                        for(int i = 0; i < maximumUpgradesNumber; i++)
                        {
                            upgradeLabels[i].guiText.enabled = true;
                        }
                    }
                }
            }
            else
            {
                // When the fade-out finishes on entry into the mini-game, the preload countdown
                // begins. The label is shown large at a fixed viewport point reading "3",
                // tapsCounter resets, and a sound plays. Leaving the mini-game needs no extra step
                // here.
                miniGameFlash.alpha -= miniFlashSpeed*Time.deltaTime;
                if(miniGameFlash.alpha <= 0)
                {
                    miniGameFlash.alpha = 0;
                    miniIsFlashing = false;
                    if(isMiniGame)
                    {
                        inPreloadMode = true;
                        preloadTimer = preloadVisibleTime;
                        preloadIsVisible = true;
                        tapsCounter = 0;
                        bonusLabel.guiText.enabled = true;
                        bonusLabel.guiText.fontSize = 400*sizeMultiplier;
                        bonusLabel.guiText.transform.position = new Vector3(0.42f,0.35f,-200);
                        bonusLabel.guiText.text = "3";
                        PlaySound(14);
                    }
                }    
            }
        }
        // Mini-game frame logic. For building 2 the coins appear as six pop-up slots instead of
        // falling coins, and coinsSprites 0 to 5 are reused as the slot sprites.
        if(isMiniGame)
        {
            if(currentBuilding == 2)
            {
                // Slots form two columns by three rows: the column is i%2 and the row is i/2
                // (integer division). Example: slot 3 is column 1, row 1. A taken slot rises from
                // catBackMaximumDY until its offset reaches 0, then turns to falling. When it
                // drops back to catBackMaximumDY, the slot is freed and its sprite is parked
                // off-screen at x -9999.
                for(int i = 0; i < 6; i++)
                {
                    if(catBackIsTaken[i])
                    {
                        if(catBackIsDown[i])
                        {
                            catBackDY[i] -= catBackSpeedsY[i]*Time.deltaTime;
                            coinsSprites[i].position = new Vector2(catBackgroundBaseX + smallCatsDX + catBackgroundBaseDX*(i%2),catBackgroundBaseY + smallCatsDY + catBackDY[i] + catBackgroundBaseDY*(i/2));
                            if(catBackDY[i] <= catBackMaximumDY)
                            {
                                catBackDY[i] = catBackMaximumDY;
                                catBackIsTaken[i] = false;
                                coinsSprites[i].position = new Vector2(-9999,0);
                            }
                        }
                        else
                        {
                            catBackDY[i] += catBackSpeedsY[i]*Time.deltaTime;
                            coinsSprites[i].position = new Vector2(catBackgroundBaseX + smallCatsDX + catBackgroundBaseDX*(i%2),catBackgroundBaseY + smallCatsDY + catBackDY[i] + catBackgroundBaseDY*(i/2));
                            if(catBackDY[i] >= 0)
                            {
                                catBackDY[i] = 0;
                                catBackIsDown[i] = !catBackIsDown[i];
                            }
                        }
                    }
                    else
                    {
                        coinsSprites[i].position = new Vector2(-9999,0);
                    }
                }
            }
            // While coins are still missing, stayTimer is refilled every frame. The car therefore
            // stays held, and the stay countdown that ends the mini-game starts only after the
            // last coin is collected.
            if(coinsCollected < coinsToCollect)
            {
                stayTimer = stayTime; 
            }
            // Falling coins (non-cat mode): only coins between the top edge and just below the
            // bottom edge move, each at its own coinsMiniSpeed. Once a coin's centre is lower than
            // the bottom edge minus half its height, it is parked at y -9999.
            if(catBackground.renderer.enabled == false)
            {
                for(int i = 0; i < maximumCoinsNumber; i++)
                {
                    if(coinsSprites[i].position.y < screenHeight/2)
                    {
                        if(coinsSprites[i].position.y >= (-screenHeight/2) - coinsSprites[i].size.y/2)
                        {
                            coinsSprites[i].position =  new Vector2(coinsSprites[i].position.x,coinsSprites[i].position.y - coinsMiniSpeed[i]*Time.deltaTime);
                            if(coinsSprites[i].position.y < (-screenHeight/2) - coinsSprites[i].size.y/2)
                            {
                                coinsSprites[i].position =  new Vector2(coinsSprites[i].position.x, -9999);  
                            }
                        }
                    }
                }
            }
            // Spawning happens with probability chanceOfCoin per frame, so the spawn rate depends
            // on the frame rate. It happens only while no transition or countdown is running.
            if(coinsCollected < coinsToCollect)
            {
                if(UnityEngine.Random.Range(0.0f,1.0f) < chanceOfCoin)
                {
                    if(miniIsFlashing == false)
                    {
                        if(inPreloadMode == false)
                        {
                            if(catBackground.renderer.enabled == false)
                            {
                                // A coin counts as free when it lies above or below the visible
                                // band, and the loop keeps the last free index. The chosen coin
                                // appears at the top edge of road1, at a random x between -45% and
                                // +30% of the visible width.
                                int freeCoin = -1;
                                for(int i = 0; i < maximumCoinsNumber; i++)
                                {
                                    if((coinsSprites[i].position.y > screenHeight/2)||(coinsSprites[i].position.y < -screenHeight/2))
                                    {
                                        freeCoin = i;
                                    }
                                }
                                if(freeCoin != -1)
                                {
                                    coinsSprites[freeCoin].position =  new Vector2(UnityEngine.Random.Range(-visibleScreenWidth*0.45f,visibleScreenWidth*0.3f), road1.position.y + road1.size.y/2); 
                                }
                            }
                            else
                            {
                                // Cat mode spawns on about one in three chance hits, since
                                // Random.Range(0,3) with int arguments returns 0, 1 or 2. A free
                                // slot is found by random draws, with redrawing capped at 50
                                // tries. The slot starts at catBackMaximumDY, rising at 1 to 2
                                // times catBackSpeedY.
                                if(UnityEngine.Random.Range(0,3) == 0)
                                {
                                    bool hasFreeSlot = false;
                                    for(int i = 0; i < 6; i++)
                                    {
                                        if(catBackIsTaken[i] != true)
                                        {
                                            hasFreeSlot = true;
                                        }
                                    }
                                    if(hasFreeSlot == true)
                                    {
                                        int safe = 0;
                                        int rnd = UnityEngine.Random.Range(0,6);
                                        while((catBackIsTaken[rnd])&&(safe < 50))
                                        {
                                            safe++;
                                            rnd = UnityEngine.Random.Range(0,6);
                                        }
                                        catBackIsTaken[rnd] = true;
                                        catBackIsDown[rnd] = false;
                                        catBackDY[rnd] = catBackMaximumDY;
                                        catBackSpeedsY[rnd] = catBackSpeedY*UnityEngine.Random.Range(1.0f,2.0f);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With the target reached, the win banner waits for three things: no coin left in
                // the visible band (cat mode skips this check), preload idle, and more than one
                // second of stayTimer left. It then shows "Win" for 1.5 s through the preload
                // branch above.
                bool isGood = true;
                for(int i = 0; i < maximumCoinsNumber; i++)
                {
                    if(coinsSprites[i].position.y < screenHeight/2)
                    {
                        if(coinsSprites[i].position.y > -screenHeight/2)
                        {
                            isGood = false;
                        }
                    }
                }
                if(catBackground.renderer.enabled == true)
                {
                    isGood = true;
                }
                if((isGood == true)&&(inPreloadMode == false)&&(stayTimer > 1))
                {
                    preloadTimer = 1.5f;
                    bonusLabel.guiText.enabled = true;
                    bonusLabel.guiText.fontSize = 350*sizeMultiplier;
                    bonusLabel.guiText.text = "Win";
                    inPreloadMode = true;
                }
            }
            SetMiniBar();
        }

        // The update banner is checked only while it is hidden and outside the mini-game. Once it
        // is shown, this check is skipped and the main touch branch below is bypassed, leaving
        // only newVersionButton tappable.
        if(!newVersionLabel.renderer.enabled)
        {
            if(!isMiniGame)
            {
                if(realVersion > currentVersion)
                {
                    newVersionLabel.renderer.enabled = true;
                    newVersionButton.renderer.enabled = true;
                    updateLabel.guiText.enabled = true;
                    descriptionLabel.guiText.enabled = true;
                    youLabel.guiText.enabled = false;
                    destinationLabel.guiText.enabled = false;
                    turboButtonLabel.guiText.enabled = false;
                    coinLabel.guiText.enabled = false;
                    speedLabel.guiText.enabled = false;
                }
            }
        }
        // The coin knocked out of a tapped zombie drifts upward at zombieCoinsSpeed every frame.
        zombieCoin.position = new Vector2(zombieCoin.position.x,zombieCoin.position.y + zombieCoinsSpeed*Time.deltaTime);
        // bonusTimer calls ShowBonus every bonusTime seconds, but it is held at 0 while
        // bonusButton is visible. The next interval therefore starts only after the bonus button
        // is hidden.
        bonusTimer += Time.deltaTime;
        if(bonusTimer >= bonusTime)
        {
            bonusTimer = 0;
            ShowBonus();
        }
        if(bonusButton.renderer.enabled)
        {
            bonusTimer = 0;
        }
        // maximumDY is the scroll limit of the vertical upgrade list, and it depends on the bottom
        // panel. When the panel's top edge is on screen, the limit is realMaximumDY plus the
        // height of the panel's bottom edge above the screen bottom. Example: screenHeight 800
        // with the bottom edge at -350 adds 50. Otherwise the limit is realMaximumDY minus the
        // panel height. A list already scrolled past the new limit is moved back by the excess.
        if(bottomLabel.position.y + bottomLabel.size.y/2 > -screenHeight/2)
        {
            maximumDY = realMaximumDY + screenHeight/2 + (bottomLabel.position.y - bottomLabel.size.y/2);
            if(currentDY > maximumDY)
            {
                MoveVertical(-(currentDY - maximumDY));
                currentDY = maximumDY;
            }
        }
        else
        {
            maximumDY = realMaximumDY - bottomLabel.size.y;
            if(currentDY > maximumDY)
            {
                MoveVertical(-(currentDY - maximumDY));
                currentDY = maximumDY;
            }
        }
        // Purchases and other code may push coins below zero, so the value is floored at 0 once
        // per frame.
        if(coins < 0)
        {
            coins = 0;
        }
        // Deer help timers: each carried deer builds up time while visible and resets when hidden.
        // After timeToHelp, if helpArrow2 is free, it is placed beside that deer: right of deer 1
        // pointing level, above deers 2 and 3 rotated 90. Its bobbing anchor is stored in
        // helpArrow2X/Y, and currentArrowDeer records the deer so that tapping it hides the arrow.
        if(carDeer1.renderer.enabled)
        {
            deerTimer1 += Time.deltaTime;
            if((deerTimer1 >= timeToHelp)&&(helpArrow2.renderer.enabled == false))
            {
                helpArrow2.renderer.enabled = true;
                helpArrow2.position = new Vector2(carDeer1.position.x + carDeer1.size.x/2 + helpSpecialArrow.size.x/2,carDeer1.position.y);
                helpArrow2X = carDeer1.position.x + carDeer1.size.x/2 + helpSpecialArrow.size.x/2;
                helpArrow2Y = carDeer1.position.y;
                helpArrow2.rotation = 0;
                currentArrowDeer = 1;
            }
        }
        else
        {
            deerTimer1 = 0;
        }
        if(carDeer2.renderer.enabled)
        {
            deerTimer2 += Time.deltaTime;
            if((deerTimer2 >= timeToHelp)&&(helpArrow2.renderer.enabled == false))
            {
                helpArrow2.renderer.enabled = true;
                helpArrow2.position = new Vector2(carDeer2.position.x,carDeer2.position.y + carDeer2.size.y/2 + helpSpecialArrow.size.x/2);
                helpArrow2X = carDeer2.position.x;
                helpArrow2Y = carDeer2.position.y + carDeer2.size.y/2 + helpSpecialArrow.size.x/2;
                helpArrow2.rotation = 90;
                currentArrowDeer = 2;
            }
        }
        else
        {
            deerTimer2 = 0;
        }
        if(carDeer3.renderer.enabled)
        {
            deerTimer3 += Time.deltaTime;
            if((deerTimer3 >= timeToHelp)&&(helpArrow2.renderer.enabled == false))
            {
                helpArrow2.renderer.enabled = true;
                // Deer 3's arrow x is shifted from deer 3's position by carDeer2DX - carDeer3DX.
                // This path also sets isDeerPressed.
                helpArrow2.position = new Vector2(carDeer3.position.x + carDeer2DX - carDeer3DX,carDeer3.position.y + carDeer3.size.y/2 + helpSpecialArrow.size.x/2);
                helpArrow2X = carDeer3.position.x + carDeer2DX - carDeer3DX;
                helpArrow2Y = carDeer3.position.y + carDeer3.size.y/2 + helpSpecialArrow.size.x/2;
                helpArrow2.rotation = 90;
                currentArrowDeer = 3;
                isDeerPressed = true;
            }
        }
        else
        {
            deerTimer3 = 0;
        }
 
        // The bottom panel slides as one piece: label, rate button, gas button, turbo button and
        // flash, turbo label, bonus button and bonus label. Sprites move by bottomSpeed*dt, and
        // the GUITexts move by that amount over screenHeight. With bottomIsChangingDown set, y
        // increases until bottomCurrentDY reaches bottomMaximumDY; otherwise y decreases until
        // bottomCurrentDY reaches 0.
        if(bottomIsChanging)
        {
            if(bottomIsChangingDown)
            {
                bottomLabel.position = new Vector2(bottomLabel.position.x,bottomLabel.position.y + bottomSpeed*Time.deltaTime);
                rateButton.position = new Vector2(rateButton.position.x,rateButton.position.y + bottomSpeed*Time.deltaTime);
                gasButton.position = new Vector2(gasButton.position.x,gasButton.position.y + bottomSpeed*Time.deltaTime);
                turboOnButton.position = new Vector2(turboOnButton.position.x,turboOnButton.position.y + bottomSpeed*Time.deltaTime);
                turboFlash.position = new Vector2(turboFlash.position.x,turboFlash.position.y + bottomSpeed*Time.deltaTime);
                turboButtonLabel.guiText.transform.position = new Vector3(turboButtonLabel.guiText.transform.position.x,turboButtonLabel.guiText.transform.position.y + bottomSpeed*Time.deltaTime/screenHeight,turboButtonLabel.guiText.transform.position.z);
                bonusButton.position = new Vector2(bonusButton.position.x,bonusButton.position.y + bottomSpeed*Time.deltaTime);
                bonusLabel.guiText.transform.position = new Vector3(bonusLabel.guiText.transform.position.x,bonusLabel.guiText.transform.position.y + bottomSpeed*Time.deltaTime/screenHeight,bonusLabel.guiText.transform.position.z);
                bottomCurrentDY += bottomSpeed*Time.deltaTime;
                if(bottomCurrentDY >= bottomMaximumDY)
                {
                    // koeff is this frame's overshoot, and subtracting it puts every item exactly
                    // at the end of its travel. Example: max 200 and current 205 move each item
                    // back by 5.
                    float koeff = bottomCurrentDY - bottomMaximumDY;
                    bottomLabel.position = new Vector2(bottomLabel.position.x,bottomLabel.position.y - koeff);
                    rateButton.position = new Vector2(rateButton.position.x,rateButton.position.y - koeff);
                    gasButton.position = new Vector2(gasButton.position.x,gasButton.position.y - koeff);
                    turboOnButton.position = new Vector2(turboOnButton.position.x,turboOnButton.position.y - koeff);
                    turboFlash.position = new Vector2(turboFlash.position.x,turboFlash.position.y - koeff);
                    turboButtonLabel.guiText.transform.position = new Vector3(turboButtonLabel.guiText.transform.position.x,turboButtonLabel.guiText.transform.position.y - koeff/screenHeight,turboButtonLabel.guiText.transform.position.z);
                    bonusButton.position = new Vector2(bonusButton.position.x,bonusButton.position.y - koeff);
                    bonusLabel.guiText.transform.position = new Vector3(bonusLabel.guiText.transform.position.x,bonusLabel.guiText.transform.position.y - koeff/screenHeight,bonusLabel.guiText.transform.position.z);
                    bottomIsChanging = false;   
                    bottomCurrentDY = bottomMaximumDY;
                    // After the first completed rise, a help arrow is placed above the gas button,
                    // and isFirstArrow stops this from repeating.
                    if(isFirstArrow == false)
                    {
                        isFirstArrow = true;
                        helpSpecialArrow.renderer.enabled = true;
                        helpSpecialArrow.position = new Vector2(gasButton.position.x,gasButton.position.y + gasButton.size.y/2 + helpSpecialArrow.size.y/2);
                        helpSpecialArrowX = gasButton.position.x;
                        helpSpecialArrowY = gasButton.position.y + gasButton.size.y/2 + helpSpecialArrow.size.y/2;
                    }
                }    
            }
            else
            {
                bottomCurrentDY -= bottomSpeed*Time.deltaTime;
                bottomLabel.position = new Vector2(bottomLabel.position.x,bottomLabel.position.y - bottomSpeed*Time.deltaTime);
                rateButton.position = new Vector2(rateButton.position.x,rateButton.position.y - bottomSpeed*Time.deltaTime);
                gasButton.position = new Vector2(gasButton.position.x,gasButton.position.y - bottomSpeed*Time.deltaTime);
                turboOnButton.position = new Vector2(turboOnButton.position.x,turboOnButton.position.y - bottomSpeed*Time.deltaTime);
                turboFlash.position = new Vector2(turboFlash.position.x,turboFlash.position.y - bottomSpeed*Time.deltaTime);
                turboButtonLabel.guiText.transform.position = new Vector3(turboButtonLabel.guiText.transform.position.x,turboButtonLabel.guiText.transform.position.y - bottomSpeed*Time.deltaTime/screenHeight,turboButtonLabel.guiText.transform.position.z);
                bonusButton.position = new Vector2(bonusButton.position.x,bonusButton.position.y - bottomSpeed*Time.deltaTime);
                bonusLabel.guiText.transform.position = new Vector3(bonusLabel.guiText.transform.position.x,bonusLabel.guiText.transform.position.y - bottomSpeed*Time.deltaTime/screenHeight,bonusLabel.guiText.transform.position.z);
                if(bottomCurrentDY <= 0)
                {
                    // An overshoot below 0 is added back in the same way, so bottomCurrentDY ends
                    // at exactly 0.
                    float koeff = -bottomCurrentDY;
                    bottomLabel.position = new Vector2(bottomLabel.position.x, bottomLabel.position.y + koeff);
                    rateButton.position = new Vector2(rateButton.position.x,rateButton.position.y + koeff);
                    gasButton.position = new Vector2(gasButton.position.x,gasButton.position.y + koeff);
                    turboOnButton.position = new Vector2(turboOnButton.position.x,turboOnButton.position.y + koeff);
                    turboFlash.position = new Vector2(turboFlash.position.x,turboFlash.position.y + koeff);
                    turboButtonLabel.guiText.transform.position = new Vector3(turboButtonLabel.guiText.transform.position.x,turboButtonLabel.guiText.transform.position.y + koeff/screenHeight,turboButtonLabel.guiText.transform.position.z);
                    bonusButton.position = new Vector2(bonusButton.position.x,bonusButton.position.y + koeff);
                    bonusLabel.guiText.transform.position = new Vector3(bonusLabel.guiText.transform.position.x,bonusLabel.guiText.transform.position.y + koeff/screenHeight,bonusLabel.guiText.transform.position.z);
                    bottomIsChanging = false;
                    bottomCurrentDY = 0; 
                }   
            }   
        }
        // Until isDeerPressed is set, the first visible carried deer gets the arrow at once,
        // without waiting for timeToHelp. If several are visible, later checks overwrite earlier
        // ones, so deer 3 takes priority over 2, and 2 over 1.
        if(isDeerPressed == false)
        {
            if(carDeer1.renderer.enabled)
            {
                helpArrow2.renderer.enabled = true;
                helpArrow2.position = new Vector2(carDeer1.position.x + carDeer1.size.x/2 + helpSpecialArrow.size.x/2,carDeer1.position.y);
                helpArrow2X = carDeer1.position.x + carDeer1.size.x/2 + helpSpecialArrow.size.x/2;
                helpArrow2Y = carDeer1.position.y;
                helpArrow2.rotation = 0;
                currentArrowDeer = 1;
                isDeerPressed = true;
            }
            if(carDeer2.renderer.enabled)
            {
                helpArrow2.renderer.enabled = true;
                helpArrow2.position = new Vector2(carDeer2.position.x,carDeer2.position.y + carDeer2.size.y/2 + helpSpecialArrow.size.x/2);
                helpArrow2X = carDeer2.position.x;
                helpArrow2Y = carDeer2.position.y + carDeer2.size.y/2 + helpSpecialArrow.size.x/2;
                helpArrow2.rotation = 90;
                currentArrowDeer = 2;
                isDeerPressed = true;
            }
            if(carDeer3.renderer.enabled)
            {
                helpArrow2.renderer.enabled = true;
                helpArrow2.position = new Vector2(carDeer3.position.x + carDeer2DX - carDeer3DX,carDeer3.position.y + carDeer3.size.y/2 + helpSpecialArrow.size.x/2);
                helpArrow2X = carDeer3.position.x + carDeer2DX - carDeer3DX;
                helpArrow2Y = carDeer3.position.y + carDeer3.size.y/2 + helpSpecialArrow.size.x/2;
                helpArrow2.rotation = 90;
                currentArrowDeer = 3;
                isDeerPressed = true;
            }
        }
        // One-time hints: the turbo hint appears once the five item counts add up to at least 2,
        // and the upgrade hint once coins reach 10. Both wait until the start sequence is over,
        // and their flags stop them from repeating.
        if(((isFirstTurbo == false)&&(isStart == false))&&(item1Number + item2Number + item3Number + item4Number + item5Number >= 2))
        {
            isFirstTurbo = true;
            helpSpecialArrow.renderer.enabled = true;
            helpSpecialArrow.position = new Vector2(turboOnButton.position.x,turboOnButton.position.y + turboOnButton.size.y/2 + helpSpecialArrow.size.y/2);
            helpSpecialArrowX = turboOnButton.position.x;
            helpSpecialArrowY = turboOnButton.position.y + turboOnButton.size.y/2 + helpSpecialArrow.size.y/2;
        }
        if(((isFirstItem == false)&&(isStart == false))&&(coins >= 10))
        {
            isFirstItem = true;
            helpArrow1.renderer.enabled = true;
            helpArrow1.position = new Vector2(upgradeButtons[0].position.x + upgradeButtons[0].size.x/2 + helpSpecialArrow.size.x/2,upgradeButtons[0].position.y);
            helpArrow1X = upgradeButtons[0].position.x + upgradeButtons[0].size.x/2 + helpSpecialArrow.size.x/2;
            helpArrow1Y = upgradeButtons[0].position.y;
        }
        // Each arrow moves at a fixed speed and reverses when it strays more than helpArrowMaximum
        // from its stored anchor. Example: anchor 100 and maximum 20 make it swing to just past
        // 120 and back to just past 80.
        if(helpArrow1IsRight)
        {
            helpArrow1.position = new Vector2(helpArrow1.position.x + helpArrowSpeed*Time.deltaTime,helpArrow1.position.y);
            if(helpArrow1.position.x-helpArrow1X > helpArrowMaximum)
            {
                helpArrow1IsRight = !helpArrow1IsRight;
            }
        }
        else
        {
            helpArrow1.position = new Vector2(helpArrow1.position.x - helpArrowSpeed*Time.deltaTime,helpArrow1.position.y);
            if(helpArrow1.position.x-helpArrow1X < -helpArrowMaximum)
            {
                helpArrow1IsRight = !helpArrow1IsRight;
            }
        }
        // helpArrow2 bobs horizontally when its rotation is near 0 and vertically otherwise. In
        // the vertical case, helpArrow2IsRight means "moving up".
        if((helpArrow2.rotation < 1)&&(helpArrow2.rotation > -1))
        {
            if(helpArrow2IsRight)
            {
                helpArrow2.position = new Vector2(helpArrow2.position.x + helpArrowSpeed*Time.deltaTime,helpArrow2.position.y);
                if(helpArrow2.position.x-helpArrow2X > helpArrowMaximum)
                {
                    helpArrow2IsRight = !helpArrow2IsRight;
                }
            }
            else
            {
                helpArrow2.position = new Vector2(helpArrow2.position.x - helpArrowSpeed*Time.deltaTime,helpArrow2.position.y);
                if(helpArrow2.position.x-helpArrow2X < -helpArrowMaximum)
                {
                    helpArrow2IsRight = !helpArrow2IsRight;
                }
            }   
        }
        else
        {
            if(helpArrow2IsRight)
            {
                helpArrow2.position = new Vector2(helpArrow2.position.x,helpArrow2.position.y + helpArrowSpeed*Time.deltaTime);
                if(helpArrow2.position.y-helpArrow2Y > helpArrowMaximum)
                {
                    helpArrow2IsRight = !helpArrow2IsRight;
                }
            }
            else
            {
                helpArrow2.position = new Vector2(helpArrow2.position.x,helpArrow2.position.y - helpArrowSpeed*Time.deltaTime);
                if(helpArrow2.position.y-helpArrow2Y < -helpArrowMaximum)
                {
                    helpArrow2IsRight = !helpArrow2IsRight;
                }
            }
                
        }
        // The special arrow bobs only vertically around helpSpecialArrowY, and its flag means
        // "moving up".
        if(helpSpecialArrowIsRight)
        {
            helpSpecialArrow.position = new Vector2(helpSpecialArrow.position.x,helpSpecialArrow.position.y + helpSpecialArrowSpeed*Time.deltaTime);
            if(helpSpecialArrow.position.y-helpSpecialArrowY > helpSpecialArrowMaximum)
            {
                helpSpecialArrowIsRight = !helpSpecialArrowIsRight;
            }
        }
        else
        {
            helpSpecialArrow.position = new Vector2(helpSpecialArrow.position.x,helpSpecialArrow.position.y - helpSpecialArrowSpeed*Time.deltaTime);
            if(helpSpecialArrow.position.y-helpSpecialArrowY < -helpSpecialArrowMaximum)
            {
                helpSpecialArrowIsRight = !helpSpecialArrowIsRight;
            }
        }
        // Deer and pig sounds play on a random chance each frame, so how often they sound depends
        // on the frame rate. Pigs pick one of two sounds with equal odds.
        if((carDeer1.renderer.enabled == true)||(carDeer2.renderer.enabled == true)||(carDeer3.renderer.enabled == true))
        {
            if(UnityEngine.Random.Range(0.0f,1.0f) < deerSoundChance)
            {
                PlaySound(8);
            }
        }
        if(pigs.renderer.enabled)
        {
            if(UnityEngine.Random.Range(0.0f,1.0f) < pigSoundChance)
            {
                if(UnityEngine.Random.Range(0,2) == 0)
                {
                    PlaySound(8);
                }
                else
                {
                    PlaySound(13);
                }
            }
        }

        // When fullScreenTimer expires, fullscreen is turned off once and the timer is zeroed so
        // the branch does not fire again.
        if(fullScreenTimer > 0)
        {
            fullScreenTimer -= Time.deltaTime;
            if(fullScreenTimer <= 0)
            {
                fullScreenTimer = 0;
                Screen.fullScreen = false;
            } 
        }
        // When gasAutoTimer runs out, the gas button is released automatically: it moves back up
        // by gasPressedDY, and its current size is recorded in gasRealSizeX/Y. The same release
        // also happens on touch end and when no finger is down.
        if(gasAutoTimer > 0)
        {
            gasAutoTimer -= Time.deltaTime;
            if(gasAutoTimer <= 0)
            {
                if(gasEnabled == true)
                {
                    gasAutoTimer = 0;
                    gasEnabled = false;
                    gasButton.position = new Vector2(gasButton.position.x,gasButton.position.y + gasPressedDY);
                    gasRealSizeX = gasButton.size.x;
                    gasRealSizeY = gasButton.size.y;
                }
            }
        }
        // The start sequence has three stages. The car position first advances to
        // 10*distanceMultiplier, which starts a 1.5 s wait. Then startSpeed drops by
        // startSpeedLosing per frame, not scaled by frame time. At zero the start ends: the leg is
        // set to 2000 of 8000 passed, the bottom panel starts moving up, and coins are laid out
        // from coinsBaseX every coinsBaseDX.
        if(isStart == true)
        {
            if(carPositionX < 10*distanceMultiplier)
            {
                carPositionX += carStartSpeed*Time.deltaTime;
                if(carPositionX >= 10*distanceMultiplier)
                {
                    startTimer = 1.5f;
                }
            }
            if(startTimer > 0)
            {
                startTimer -= Time.deltaTime;
                if(startTimer <= 0)
                {
                    isStartEnding = true;
                }
            }
            if(isStartEnding)
            {
                startSpeed -= startSpeedLosing;
                if(startSpeed <= 0)
                {
                    startSpeed = 0;
                    isStart = false;
                    distancePassed = 2000;
                    totalDistance = 8000;
                    bottomIsChanging = true;
                    bottomIsChangingDown = true;
                    for(int i = 0; i < maximumCoinsNumber; i++)
                    {
                        coinsPositions[i] = new Vector2(coinsBaseX + i*coinsBaseDX,coinsBaseY);
                    }
                }
            }
        }
        else
        {
            // After the start, the gas speed rises by gasAcceleration per frame up to
            // gasMaximumSpeed while gasIsIncreasing is set, and otherwise falls by the same step
            // to 0. The steps are per frame, not per second.
            if(gasIsIncreasing)
            {
                gasCurrentSpeed += gasAcceleration;
                if(gasCurrentSpeed >= gasMaximumSpeed)
                {
                    gasCurrentSpeed = gasMaximumSpeed;
                    gasIsIncreasing = false;
                }
            }
            else
            {
                if(gasCurrentSpeed != 0)
                {
                    gasCurrentSpeed -= gasAcceleration;
                    if(gasCurrentSpeed <= 0)
                    {
                        gasCurrentSpeed = 0;
                    }
                }
            }
        }
        // The car lights pulse: both alphas drop until lights.alpha reaches 0.8, then rise until
        // it reaches 1. backLights takes the same steps, but only the alpha of lights decides when
        // to reverse.
        if(lightsGoingDown)
        {
            backLights.alpha -= lightsOpacitySpeed*Time.deltaTime;
            lights.alpha -= lightsOpacitySpeed*Time.deltaTime;
            if(lights.alpha <= 0.8)
            {
                lightsGoingDown = !lightsGoingDown; 
            }
           
        }
        else
        {
            backLights.alpha += lightsOpacitySpeed*Time.deltaTime;
            lights.alpha += lightsOpacitySpeed*Time.deltaTime;
            if(lights.alpha >= 1)
            {
                lightsGoingDown = !lightsGoingDown;
            } 
        }
        // When turbo times out, turbo ends, the turbo background starts fading out, and the button
        // label goes back to the tap progress tBClicks/tBMaximumClicks.
        if(turboTimer > 0)
        {
            turboTimer -= Time.deltaTime;
            if(turboTimer <= 0)
            {
                turboTimer = 0;
                turboOpacityIsChanging = true;
                turboOpacityIsIn = false;
                PlaySound(0);
                turboButtonLabel.guiText.text = tBClicks + "/" + tBMaximumClicks + "\nTaps";
            }
        }
        // Once dayNightTimer runs out, it is held at 0: it dips below zero each frame and is
        // reset. The branch therefore runs every frame and fades nightOpacity until the target is
        // reached; then the timer loads the next phase length and isDay flips. The lights are
        // shown throughout the fade to night and hidden throughout the fade to day.
        if(dayNightTimer >= 0)
        {
            dayNightTimer -= Time.deltaTime;
            if(dayNightTimer <= 0)
            {
                dayNightTimer = 0;
                if(isDay)
                {
                    nightOpacity += nightOpacitySpeed*Time.deltaTime;
                    if(nightOpacity >= nightMaximumOpacity)
                    {
                        nightOpacity = nightMaximumOpacity;
                        dayNightTimer = nightTime;
                        isDay = !isDay;
                    }
                    nightBack.alpha = nightOpacity;
                    lights.renderer.enabled = true;
                    backLights.renderer.enabled = true;

                }
                else
                {
                    nightOpacity -= nightOpacitySpeed*Time.deltaTime;
                    if(nightOpacity <= 0)
                    {
                        nightOpacity = 0;
                        dayNightTimer = dayTime;
                        isDay = !isDay;
                    }
                    nightBack.alpha = nightOpacity;
                    lights.renderer.enabled = false;
                    backLights.renderer.enabled = false;
                }
            }
        }
        // userTime is total play time in seconds. It is sent to the database below as whole
        // minutes.
        userTime += Time.deltaTime;
        // A periodic save runs every saveTime seconds, as long as saveTimer starts out positive.
        if(saveTimer > 0)
        {
            saveTimer -= Time.deltaTime;
            if(saveTimer <= 0)
            {
                saveTimer = saveTime;
                SaveAllVariables();
            }
        }
        // This sets the database sync schedule. Within this method, dbTimer ends each frame at its
        // increased value (restored from newDBTimer), so it measures total elapsed time. The sync
        // fires when it crosses 60 and whenever it crosses a multiple of 180. The loop removes 180
        // at a time from both values to test each multiple. Example: 359.99 to 360.01 becomes
        // 179.99/180.01 (no crossing), then -0.01/0.01 (crossing), so the sync runs; setting
        // dbTimer to 0 ends the loop.
        float oldDBTimer = dbTimer;
        dbTimer += Time.deltaTime;
        float newDBTimer = dbTimer;
        if((dbTimer >= 60)&&(oldDBTimer <= 60))
        {
            MyNDK.ReadFromDatabase();
            MyNDK.WriteToDatabase(playerID,(int)(userTime/60),userTries,currentVersion,speeds,(int)userDistance,userClicks,deviceToken);
        }
        else
        {
            while(dbTimer > 180)
            {
                dbTimer -= 180;
                oldDBTimer -= 180;
                if((dbTimer >= 0)&&(oldDBTimer <= 0))
                {
                    dbTimer = 0;
                    MyNDK.ReadFromDatabase();
                    MyNDK.WriteToDatabase(playerID,(int)(userTime/60),userTries,currentVersion,speeds,(int)userDistance,userClicks,deviceToken);   
                }
            }
        }
        dbTimer = newDBTimer;

        // In Unity, the Android back key arrives as Escape, so it quits the app.
        if(Input.GetKey(KeyCode.Escape)) 
        { 
            Application.Quit(); 
        }
        // Only the first touch is handled each frame; any others are ignored.
        int count = Input.touchCount;
        if(count > 1)
        {
            count = 1;
        }
        for(int i = 0; i < count; i++)
        {
            Touch touch = Input.GetTouch(i);
            if(touch.phase == TouchPhase.Began)
            {
                // Pixels are converted to world units with the origin at the screen centre.
                // Example: Screen.width 1080, visibleScreenWidth 960 and a touch at x 810 give 720
                // - 480 = 240.
                float x = (touch.position.x * visibleScreenWidth / Screen.width) - visibleScreenWidth/2;
                float y = (touch.position.y * screenHeight / Screen.height) - screenHeight/2;
                // On touch-began in normal play, the first hit in priority order handles the
                // touch: zombie, gas, turbo, bonus, rate, bottom panel, carried deers 1, 3 and 2,
                // then the upgrade buttons and row backgrounds. isTouchHandled blocks the later
                // checks. Hit tests are axis-aligned boxes around each sprite's centre using
                // strict comparisons, so a touch exactly on an edge misses.
                if((isMiniGame == false)&&(newVersionLabel.renderer.enabled == false)&&(isStart == false))
                {
                    bool isTouchHandled = false;
                    if(isTouchHandled == false)
                    {
                        // A zombie tap pays moneyForZombie, moves the zombie far off to the right,
                        // starts the coin rising from its spot, and starts the deer flash.
                        if((x < zombie.position.x + zombie.size.x/2)&&(x > zombie.position.x - zombie.size.x/2)&&(y < zombie.position.y + zombie.size.y/2)&&(y > zombie.position.y - zombie.size.y/2))
                        {
                            PlaySound(7);
                            zombieCoin.position = zombie.position;
                            zombie.position = new Vector2(999999.999f,zombie.position.y);
                            previousVerticalSpeed = 0;
                            isTouchHandled = true;
                            coins += moneyForZombie;
                            SetUpgradesColor();
                            deerFlashIn = true;
                            deerFlash.alpha = 0;
                        }
                    }
                    // The gas and turbo buttons ignore touches while the bottom panel is sliding.
                    if((bottomIsChanging == false)&&(isTouchHandled == false))
                    {
                        if((x < gasButton.position.x + gasButton.size.x/2)&&(x > gasButton.position.x - gasButton.size.x/2)&&(y < gasButton.position.y + gasButton.size.y/2)&&(y > gasButton.position.y - gasButton.size.y/2))
                        {
                            previousVerticalSpeed = 0;
                            DoClick();
                            isTouchHandled = true;
                        }
                    }
                    if((bottomIsChanging == false)&&(isTouchHandled == false))
                    {
                        if((x < turboOnButton.position.x + turboOnButton.size.x/2)&&(x > turboOnButton.position.x - turboOnButton.size.x/2)&&(y < turboOnButton.position.y + turboOnButton.size.y/2)&&(y > turboOnButton.position.y - turboOnButton.size.y/2))
                        {
                            // During an active turbo, a tap on the button only plays a sound.
                            // Otherwise a ready turbo fires: taps reset, the required tap count
                            // grows by turboAdditive, the flash and background fade start, the
                            // button frame and position reset, and state is saved. If turbo is not
                            // ready, the tap goes to DoTurboClick.
                            if(turboTimer > 0)
                            {
                                PlaySound(1);
                                previousVerticalSpeed = 0;
                                isTouchHandled = true;
                            }
                            else
                            {
                                previousVerticalSpeed = 0;
                                isTouchHandled = true;
                                if(tBIsReady)
                                {
                                    tBClicks = 0;
                                    tBMaximumClicks += turboAdditive;
                                    tBIsReady = false;
                                    // Firing turbo hides the special arrow unless userClicks is 0.
                                    if(userClicks != 0)
                                    {
                                        helpSpecialArrow.renderer.enabled = false;
                                    }
                                    PlaySound(9);
                                    turboFlashIsIn = true;
                                    turboFlash.alpha = 0;
                                    turboFlash.position = new Vector2(turboFlash.position.x,turboFlash.position.y - turboFlashDY);
                                    turboTimer = turboTime;
                                    turboOpacityIsChanging = true;
                                    turboOpacityIsIn = true;
                                    turboButtonLabel.guiText.text = "Turbo";
                                    turboOnButton.frameName = "turboButtonOff";
                                    // The turbo button is placed at turboButtonX with its bottom
                                    // edge on the screen's bottom edge.
                                    turboOnButton.position = new Vector2(turboButtonX,-screenHeight/2 + turboOnButton.size.y/2 + gasButton.size.y*0);
                                    SaveAllVariables();
                                }
                                else
                                {
                                    DoTurboClick();
                                }
                            }   
                        }
                    }
                    // Collecting the bonus pays bonusBaseScore and hides the button and label,
                    // which lets bonusTimer count toward the next bonus again.
                    if((isTouchHandled == false)&&(bonusButton.renderer.enabled == true))
                    {
                        if((x < bonusButton.position.x + bonusButton.size.x/2)&&(x > bonusButton.position.x - bonusButton.size.x/2)&&(y < bonusButton.position.y + bonusButton.size.y/2)&&(y > bonusButton.position.y - bonusButton.size.y/2))
                        {
                            PlaySound(4);
                            previousVerticalSpeed = 0;
                            isTouchHandled = true;
                            coins += bonusBaseScore;
                            SetUpgradesColor();
                            bonusLabel.guiText.enabled = false;
                            bonusButton.renderer.enabled = false;
                        }
                    }
                    // The rate button is hidden and cleared through showRateMe and isRatePressed
                    // before the store page opens.
                    if((isTouchHandled == false)&&(rateButton.renderer.enabled == true))
                    {
                        if((x < rateButton.position.x + rateButton.size.x/2)&&(x > rateButton.position.x - rateButton.size.x/2)&&(y < rateButton.position.y + rateButton.size.y/2)&&(y > rateButton.position.y - rateButton.size.y/2))
                        {
                            previousVerticalSpeed = 0;
                            isRatePressed = true;
                            rateButton.renderer.enabled = false;
                            showRateMe = false;
                            isTouchHandled = true;
                            Application.OpenURL("market://details?id=com.lantanor.vanride");
                        }
                    }
                    // A tap on the bottom panel is swallowed here, so it cannot reach the deer or
                    // upgrade rows checked after it.
                    if(isTouchHandled == false)
                    {
                        if((x < bottomLabel.position.x + bottomLabel.size.x/2)&&(x > bottomLabel.position.x - bottomLabel.size.x/2)&&(y < bottomLabel.position.y + bottomLabel.size.y/2)&&(y > bottomLabel.position.y - bottomLabel.size.y/2))
                        {
                            isTouchHandled = true;
                        }
                    }
                    // Tapping a carried deer removes it and starts the deer flash. The help arrow
                    // is hidden only if it marks this deer.
                    if((isTouchHandled == false)&&(carDeer1.renderer.enabled == true))
                    {
                        if((x < carDeer1.position.x + carDeer1.size.x/2)&&(x > carDeer1.position.x - carDeer1.size.x/2)&&(y < carDeer1.position.y + carDeer1.size.y/2)&&(y > carDeer1.position.y - carDeer1.size.y/2))
                        {
                            carDeer1.renderer.enabled = false;
                            PlaySound(7);
                            isTouchHandled = true;
                            deerFlashIn = true;
                            deerFlash.alpha = 0;
                            if(currentArrowDeer == 1)
                            {
                                helpArrow2.renderer.enabled = false;
                            }
                        }
                    }
                    if((isTouchHandled == false)&&(carDeer3.renderer.enabled == true))
                    {
                        if((x < carDeer3.position.x + carDeer3.size.x/2)&&(x > carDeer3.position.x - carDeer3.size.x/2)&&(y < carDeer3.position.y + carDeer3.size.y/2)&&(y > carDeer3.position.y - carDeer3.size.y/2))
                        {
                            carDeer3.renderer.enabled = false;
                            PlaySound(7);
                            isTouchHandled = true;
                            deerFlashIn = true;
                            deerFlash.alpha = 0;
                            if(currentArrowDeer == 3)
                            {
                                helpArrow2.renderer.enabled = false;
                            }
                        }
                    }
                    if((isTouchHandled == false)&&(carDeer2.renderer.enabled == true))
                    {
                        if((x < carDeer2.position.x + carDeer2.size.x/2)&&(x > carDeer2.position.x - carDeer2.size.x/2)&&(y < carDeer2.position.y + carDeer2.size.y/2)&&(y > carDeer2.position.y - carDeer2.size.y/2))
                        {
                            carDeer2.renderer.enabled = false;
                            PlaySound(7);
                            isTouchHandled = true;
                            deerFlashIn = true;
                            deerFlash.alpha = 0;
                            if(currentArrowDeer == 2)
                            {
                                helpArrow2.renderer.enabled = false;
                            }
                        }
                    }
                    // Any tap not yet handled clears the vertical fling memory before the upgrade
                    // checks.
                    if(isTouchHandled == false)
                    {
                        previousVerticalSpeed = 0;
                    }
                    if(isTouchHandled == false)
                    {
                        // Only the first five rows have a buy button. Buying needs coins of at
                        // least the price truncated to int. The item count then rises, and a
                        // flash-light slot is taken from a ring of maximumFlashLights whose
                        // counter wraps to 0. The price is multiplied by priceIncrementPersent,
                        // and speeds grows by upgradesSpeeds[u].
                        for(int u = 0; u < maximumUpgradesNumber; u++)
                        {
                            if(u < 5)
                            {
                                if((x < upgradeButtons[u].position.x + upgradeButtons[u].size.x/2)&&(x > upgradeButtons[u].position.x - upgradeButtons[u].size.x/2)&&(y < upgradeButtons[u].position.y + upgradeButtons[u].size.y/2)&&(y > upgradeButtons[u].position.y - upgradeButtons[u].size.y/2))
                                {
                                    currentVerticalSpeed = 0;
                                    isTouchHandled = true;
                                    if(coins >= (int)upgradesPrices[u])
                                    {
                                        PlaySound(4);
                                        switch(u)
                                        {
                                            case 0:
                                                item1Number+=1;
                                                break;
                                            case 1:
                                                item2Number+=1;
                                                break;
                                            case 2:
                                                item3Number+=1;
                                                break;
                                            case 3:
                                                item4Number+=1;
                                                break;
                                            case 4:
                                                item5Number+=1;
                                                break;   
                                        }
                                        UpdateItems();
                                        flashLights[flashLightsCounter].position = upgradeButtons[u].position;
                                        flashLights[flashLightsCounter].alpha = 0;
                                        flashLightsIsIn[flashLightsCounter] = true;
                                        flashLightsButton[flashLightsCounter] = u;
                                        flashLightsCounter++;
                                        if(flashLightsCounter >= maximumFlashLights)
                                        {
                                            flashLightsCounter = 0;
                                        }
                                        coins -= (int)upgradesPrices[u];
                                        helpArrow1.renderer.enabled = false;
                                        // Example: a price of 100 with priceIncrementPersent 1.15
                                        // becomes 115. Prices stay float, and only their int part
                                        // is charged and shown.
                                        upgradesPrices[u] = upgradesPrices[u]*priceIncrementPersent;
                                        speeds += upgradesSpeeds[u];
                                        // carType only ever rises, because each step requires
                                        // carType to be below it, and bands of speeds pick the
                                        // type. A big jump skips types: going from 4 to 25 fails
                                        // the 5–20 band and sets type 2 directly.
                                        if((speeds >= 5)&&((speeds < 20))&&(carType < 1))
                                        {
                                            carType = 1;
                                            SetNewCarType(1);
                                        }
                                        if((speeds >= 20)&&((speeds < 30))&&(carType < 2))
                                        {
                                            carType = 2;
                                            SetNewCarType(2);
                                        }
                                        if((speeds >= 30)&&((speeds < 80))&&(carType < 3))
                                        {
                                            carType = 3;
                                            SetNewCarType(3);
                                        }
                                        if((speeds >= 80)&&((speeds < 150))&&(carType < 4))
                                        {
                                            carType = 4;
                                            SetNewCarType(4);
                                        }
                                        if((speeds >= 150)&&((speeds < 300))&&(carType < 5))
                                        {
                                            carType = 5;
                                            SetNewCarType(5);
                                        }
                                        if((speeds >= 300)&&((speeds < 600))&&(carType < 6))
                                        {
                                            carType = 6;
                                            SetNewCarType(6);
                                        }
                                        if((speeds >= 600)&&(carType < 7))
                                        {
                                            carType = 7;
                                            SetNewCarType(7);
                                        }
                                        SetUpgradesColor();
                                        SaveAllVariables();
                                    }
                                    else
                                    {
                                        PlaySound(1);
                                    }
                                }
                            }
                            // A touch on either background tile of a row selects that row for
                            // horizontal dragging and stops its fling. Both tiles share one y, so
                            // the first tile's y bounds serve for both.
                            if(isTouchHandled == false)
                            {
                                if((x < upgradeBackgrounds1[u].position.x + upgradeBackgrounds1[u].size.x/2)&&(x > upgradeBackgrounds1[u].position.x - upgradeBackgrounds1[u].size.x/2)&&(y < upgradeBackgrounds1[u].position.y + upgradeBackgrounds1[u].size.y/2)&&(y > upgradeBackgrounds1[u].position.y - upgradeBackgrounds1[u].size.y/2)||                      
                                    (x < upgradeBackgrounds2[u].position.x + upgradeBackgrounds2[u].size.x/2)&&(x > upgradeBackgrounds2[u].position.x - upgradeBackgrounds2[u].size.x/2)&&(y < upgradeBackgrounds1[u].position.y + upgradeBackgrounds1[u].size.y/2)&&(y > upgradeBackgrounds1[u].position.y - upgradeBackgrounds1[u].size.y/2))  
                                {
                                    
                                    currentVerticalSpeed = 0;
                                    isTouchHandled = true;
                                    currentBackTouched = u;
                                    switch(u)
                                    {
                                        case 0:
                                            currentSpeed1 = 0;
                                            break;
                                        case 1:
                                            currentSpeed2 = 0;
                                            break; 
                                        case 2:
                                            currentSpeed3 = 0;
                                            break;
                                        case 3:
                                            currentSpeed4 = 0;
                                            break;
                                        case 4:
                                            currentSpeed5 = 0;
                                            break;              
                                    }
                                }
                            }
                        }
                    }
                    // A touch that hits nothing stops the vertical fling.
                    if(isTouchHandled == false)
                    {
                        currentVerticalSpeed = 0;
                    }
                }
                else if((isMiniGame == false)&&(newVersionButton.renderer.enabled == true))
                {
                    // While the update banner is up outside the mini-game, only its button
                    // responds.
                    if((x < newVersionButton.position.x + newVersionButton.size.x/2)&&(x > newVersionButton.position.x - newVersionButton.size.x/2)&&(y < newVersionButton.position.y + newVersionButton.size.y/2)&&(y > newVersionButton.position.y - newVersionButton.size.y/2))
                    {
                        Application.OpenURL("market://details?id=com.lantanor.vanride");
                    }
                } 
                else if(isMiniGame == true)
                {
                    // In cat mode (building 2), a mini-game tap must also land inside one of the
                    // six slot boxes; elsewhere any tap may collect. A coin can be collected only
                    // once it is below road1 by more than three quarters of a coin height.
                    previousVerticalSpeed = 0;
                    bool isCatTouched = true;
                    if(currentBuilding == 2)
                    {
                        isCatTouched = false;
                    }
                    for(int u = 0; u < 6; u++)
                    {
                        if((x < catBackgroundBaseX + catBackgroundBaseDX*(u%2) + catBackground.position.x + catBackgroundSizeX/2)&&(x > catBackgroundBaseX + catBackground.position.x + catBackgroundBaseDX*(u%2) - catBackgroundSizeX/2)&&(y < catBackgroundBaseY + catBackgroundBaseDY*(u/2) + catBackground.position.y + catBackgroundSizeY/2)&&(y > catBackgroundBaseY + catBackground.position.y + catBackgroundBaseDY*(u/2) - catBackgroundSizeY/2))
                        {
                            isCatTouched = true;
                        }
                    }
                    if(isCatTouched)
                    {
                        for(int u = 0; u < maximumCoinsNumber; u++)
                        {
                            if((coinsSprites[u].position.y < road1.position.y - road1.size.y/2 - coinRealY*3f/4f)&&(x < coinsSprites[u].position.x + coinsSprites[u].size.x/2)&&(x > coinsSprites[u].position.x - coinsSprites[u].size.x/2)&&(y < coinsSprites[u].position.y + coinsSprites[u].size.y/2)&&(y > coinsSprites[u].position.y - coinsSprites[u].size.y/2))
                            {
                                PlaySound(7);
                                coinsCollected++;
                                coinsSprites[u].position = new Vector2(coinsSprites[u].position.x, -9999);
                                if(currentBuilding == 2)
                                {
                                    // In cat mode the coin index is also the slot index, so
                                    // collecting a coin frees its slot.
                                    catBackDY[u] = catBackMaximumDY;
                                    catBackIsTaken[u] = false;
                                    coinsSprites[u].position = new Vector2(-9999,0);
                                }
                                // Each collect short of the target starts a quick flash from alpha
                                // 0. The final collect cancels any running flash.
                                if(coinsCollected >= coinsToCollect)
                                {
                                    isQuickFlashing = false;
                                    isQuickFlashingIn = false;
                                    miniGameFlash.alpha = 0;
                                }
                                else
                                {
                                    isQuickFlashing = true;
                                    isQuickFlashingIn = true;
                                    miniGameFlash.alpha = 0;
                                }
                            }
                        }
                    }
                    // The update button stays tappable during the mini-game as well.
                    if(newVersionButton.renderer.enabled == true)
                    {
                        if((x < newVersionButton.position.x + newVersionButton.size.x/2)&&(x > newVersionButton.position.x - newVersionButton.size.x/2)&&(y < newVersionButton.position.y + newVersionButton.size.y/2)&&(y > newVersionButton.position.y - newVersionButton.size.y/2))
                        {
                            Application.OpenURL("market://details?id=com.lantanor.vanride");
                        }
                    }
                }
                
            }

            // For each upgrade row under a held finger (but not on the bottom panel or a buy
            // button), a mostly vertical move (|dy/dx| > 2) scrolls the list by three times dy and
            // is stored for the fling. A zero dx gives infinity and passes the test; no movement
            // at all gives NaN, which fails and clears the fling.
            if((touch.phase == TouchPhase.Stationary)&&(isStart == false)&&(newVersionLabel.renderer.enabled == false)&&(isMiniGame == false))
            {
                for(int u = 0; u < maximumUpgradesNumber; u++)
                {
                    float x = (touch.position.x * visibleScreenWidth / Screen.width) - visibleScreenWidth/2;
                    float y = (touch.position.y * screenHeight / Screen.height) - screenHeight/2;
                    if((x < upgradeBackgrounds1[u].position.x + upgradeBackgrounds1[u].size.x/2)&&(x > upgradeBackgrounds1[u].position.x - upgradeBackgrounds1[u].size.x/2)&&(y < upgradeBackgrounds1[u].position.y + upgradeBackgrounds1[u].size.y/2)&&(y > upgradeBackgrounds1[u].position.y - upgradeBackgrounds1[u].size.y/2)||
                        (x < upgradeBackgrounds2[u].position.x + upgradeBackgrounds2[u].size.x/2)&&(x > upgradeBackgrounds2[u].position.x - upgradeBackgrounds2[u].size.x/2)&&(y < upgradeBackgrounds1[u].position.y + upgradeBackgrounds1[u].size.y/2)&&(y > upgradeBackgrounds1[u].position.y - upgradeBackgrounds1[u].size.y/2))  
                    {
                        if((x < bottomLabel.position.x + bottomLabel.size.x/2)&&(x > bottomLabel.position.x - bottomLabel.size.x/2)&&(y < bottomLabel.position.y + bottomLabel.size.y/2)&&(y > bottomLabel.position.y - bottomLabel.size.y/2))
                        {
                            previousVerticalSpeed = 0;
                        }
                        else
                        {
                            if((u < 5)&&(x < upgradeButtons[u].position.x + upgradeButtons[u].size.x/2)&&(x > upgradeButtons[u].position.x - upgradeButtons[u].size.x/2)&&(y < upgradeButtons[u].position.y + upgradeButtons[u].size.y/2)&&(y > upgradeButtons[u].position.y - upgradeButtons[u].size.y/2))
                            {
                                previousVerticalSpeed = 0;
                            }
                            else
                            {
                                if(Mathf.Abs(touch.deltaPosition.y/touch.deltaPosition.x) > 2)
                                {
                                    float deltaY = touch.deltaPosition.y;
                                    previousVerticalSpeed = touch.deltaPosition.y;
                                    deltaY = deltaY*3;
                                    previousVerticalSpeed = previousVerticalSpeed*3;
                                    // Clamping keeps currentDY within 0 to maximumDY and shortens
                                    // the step to match. Example: currentDY 90, deltaY 30 and
                                    // maximumDY 100 become deltaY 10 and currentDY 100.
                                    if(currentDY + deltaY < 0)
                                    {
                                        deltaY = -currentDY;
                                        currentDY = 0;
                                    }
                                    else if(currentDY + deltaY > maximumDY)
                                    {
                                        deltaY = maximumDY - currentDY;
                                        currentDY = maximumDY;
                                    } 
                                    else
                                    {
                                        currentDY += deltaY;
                                    }
                                    MoveVertical(deltaY);
                                } 
                                else
                                {
                                    previousVerticalSpeed = 0;
                                } 
                            }
                        }
                    }
                }
                // While the finger is over any row, a mostly horizontal move (|dx/dy| > 2) scrolls
                // the row chosen at touch start (currentBackTouched) by three times -dx. The step
                // is clamped so the row's currentDX stays within 0 to its maximum.
                if(currentBackTouched != -1)
                {
                    float x = (touch.position.x * visibleScreenWidth / Screen.width) - visibleScreenWidth/2;
                    float y = (touch.position.y * screenHeight / Screen.height) - screenHeight/2;
                    for(int u = 0; u < maximumUpgradesNumber; u++)
                    {
                        if((x < upgradeBackgrounds1[u].position.x + upgradeBackgrounds1[u].size.x/2)&&(x > upgradeBackgrounds1[u].position.x - upgradeBackgrounds1[u].size.x/2)&&(y < upgradeBackgrounds1[u].position.y + upgradeBackgrounds1[u].size.y/2)&&(y > upgradeBackgrounds1[u].position.y - upgradeBackgrounds1[u].size.y/2)||                      
                            (x < upgradeBackgrounds2[u].position.x + upgradeBackgrounds2[u].size.x/2)&&(x > upgradeBackgrounds2[u].position.x - upgradeBackgrounds2[u].size.x/2)&&(y < upgradeBackgrounds1[u].position.y + upgradeBackgrounds1[u].size.y/2)&&(y > upgradeBackgrounds1[u].position.y - upgradeBackgrounds1[u].size.y/2))  
                        {
                            if(Mathf.Abs(touch.deltaPosition.x/touch.deltaPosition.y) > 2)
                            {
                                // deltaX is the negative of the finger's movement, so dragging
                                // right lowers currentDXn while items, shifted by -deltaX, follow
                                // the finger.
                                float deltaX = -touch.deltaPosition.x;
                                previousItemSpeed = touch.deltaPosition.x;
                                deltaX = deltaX*3;
                                previousItemSpeed = previousItemSpeed*3;
                                switch(currentBackTouched)
                                {
                                    case 0:
                                    if(currentDX1 + deltaX < 0)
                                    {
                                        deltaX = -currentDX1;
                                        currentDX1 = 0;
                                    }
                                    else if(currentDX1 + deltaX > maximumDX1)
                                    {
                                        deltaX = maximumDX1 - currentDX1;
                                        currentDX1 = maximumDX1;
                                    } 
                                    else
                                    {
                                        currentDX1 += deltaX;
                                    }
                                    // Items wrap around: one past minimumX jumps forward by the
                                    // whole strip length maximumItemsNumber*itemsDX, and one past
                                    // maximumX jumps back. Example: 10 items 100 apart move an
                                    // item at minimumX - 5 to minimumX + 995. The background tile
                                    // wraps by twice its width, which keeps it within ±width.
                                    for(int n = 0; n < maximumItemsNumber; n++)
                                    {
                                        upgradeItems1[n].position = new Vector2(upgradeItems1[n].position.x - deltaX,upgradeItems1[n].position.y);
                                        if(upgradeItems1[n].position.x < minimumX)
                                        {
                                            upgradeItems1[n].position = new Vector2(upgradeItems1[n].position.x + maximumItemsNumber*itemsDX,upgradeItems1[n].position.y);
                                        }
                                        if(upgradeItems1[n].position.x > maximumX)
                                        {
                                            upgradeItems1[n].position = new Vector2(upgradeItems1[n].position.x - maximumItemsNumber*itemsDX,upgradeItems1[n].position.y);
                                        }
                                    }
                                    upgradeBackgrounds1[0].position = new Vector2(upgradeBackgrounds1[0].position.x - deltaX,upgradeBackgrounds1[0].position.y);
                                    if(upgradeBackgrounds1[0].position.x < -upgradeBackgrounds1[0].size.x)
                                    {
                                        upgradeBackgrounds1[0].position = new Vector2(upgradeBackgrounds1[0].position.x + 2*upgradeBackgrounds1[0].size.x,upgradeBackgrounds1[0].position.y);    
                                    }
                                    if(upgradeBackgrounds1[0].position.x > upgradeBackgrounds1[0].size.x)
                                    {
                                        upgradeBackgrounds1[0].position = new Vector2(upgradeBackgrounds1[0].position.x - 2*upgradeBackgrounds1[0].size.x,upgradeBackgrounds1[0].position.y);    
                                    }
                                    break;
                                    
                                    case 1:
                                    if(currentDX2 + deltaX < 0)
                                    {
                                        deltaX = -currentDX2;
                                        currentDX2 = 0;
                                    }
                                    else if(currentDX2 + deltaX > maximumDX2)
                                    {
                                        deltaX = maximumDX2 - currentDX2;
                                        currentDX2 = maximumDX2;
                                    } 
                                    else
                                    {
                                        currentDX2 += deltaX;
                                    }
                                    for(int n = 0; n < maximumItemsNumber; n++)
                                    {
                                        upgradeItems2[n].position = new Vector2(upgradeItems2[n].position.x - deltaX,upgradeItems2[n].position.y);
                                        if(upgradeItems2[n].position.x < minimumX)
                                        {
                                            upgradeItems2[n].position = new Vector2(upgradeItems2[n].position.x + maximumItemsNumber*itemsDX,upgradeItems2[n].position.y);
                                        }
                                        if(upgradeItems2[n].position.x > maximumX)
                                        {
                                            upgradeItems2[n].position = new Vector2(upgradeItems2[n].position.x - maximumItemsNumber*itemsDX,upgradeItems2[n].position.y);
                                        }
                                        // Row index 1 has a second item strip, upgradeItems2a,
                                        // which is scrolled and wrapped in the same way.
                                        upgradeItems2a[n].position = new Vector2(upgradeItems2a[n].position.x - deltaX,upgradeItems2a[n].position.y);
                                        if(upgradeItems2a[n].position.x < minimumX)
                                        {
                                            upgradeItems2a[n].position = new Vector2(upgradeItems2a[n].position.x + maximumItemsNumber*itemsDX,upgradeItems2a[n].position.y);
                                        }
                                        if(upgradeItems2a[n].position.x > maximumX)
                                        {
                                            upgradeItems2a[n].position = new Vector2(upgradeItems2a[n].position.x - maximumItemsNumber*itemsDX,upgradeItems2a[n].position.y);
                                        }
                                    }
                                    upgradeBackgrounds1[1].position = new Vector2(upgradeBackgrounds1[1].position.x - deltaX,upgradeBackgrounds1[1].position.y);
                                    if(upgradeBackgrounds1[1].position.x < -upgradeBackgrounds1[1].size.x)
                                    {
                                        upgradeBackgrounds1[1].position = new Vector2(upgradeBackgrounds1[1].position.x + 2*upgradeBackgrounds1[1].size.x,upgradeBackgrounds1[1].position.y);    
                                    }
                                    if(upgradeBackgrounds1[1].position.x > upgradeBackgrounds1[1].size.x)
                                    {
                                        upgradeBackgrounds1[1].position = new Vector2(upgradeBackgrounds1[1].position.x - 2*upgradeBackgrounds1[1].size.x,upgradeBackgrounds1[1].position.y);    
                                    }
                                    break;    
                                    
                                    case 2:
                                    if(currentDX3 + deltaX < 0)
                                    {
                                        deltaX = -currentDX3;
                                        currentDX3 = 0;
                                    }
                                    else if(currentDX3 + deltaX > maximumDX3)
                                    {
                                        deltaX = maximumDX3 - currentDX3;
                                        currentDX3 = maximumDX3;
                                    } 
                                    else
                                    {
                                        currentDX3 += deltaX;
                                    }
                                    for(int n = 0; n < maximumItemsNumber; n++)
                                    {
                                        upgradeItems3[n].position = new Vector2(upgradeItems3[n].position.x - deltaX,upgradeItems3[n].position.y);
                                        if(upgradeItems3[n].position.x < minimumX)
                                        {
                                            upgradeItems3[n].position = new Vector2(upgradeItems3[n].position.x + maximumItemsNumber*itemsDX,upgradeItems3[n].position.y);
                                        }
                                        if(upgradeItems3[n].position.x > maximumX)
                                        {
                                            upgradeItems3[n].position = new Vector2(upgradeItems3[n].position.x - maximumItemsNumber*itemsDX,upgradeItems3[n].position.y);
                                        }
                                    }
                                    upgradeBackgrounds1[2].position = new Vector2(upgradeBackgrounds1[2].position.x - deltaX,upgradeBackgrounds1[2].position.y);
                                    if(upgradeBackgrounds1[2].position.x < -upgradeBackgrounds1[2].size.x)
                                    {
                                        upgradeBackgrounds1[2].position = new Vector2(upgradeBackgrounds1[2].position.x + 2*upgradeBackgrounds1[2].size.x,upgradeBackgrounds1[2].position.y);    
                                    }
                                    if(upgradeBackgrounds1[2].position.x > upgradeBackgrounds1[2].size.x)
                                    {
                                        upgradeBackgrounds1[2].position = new Vector2(upgradeBackgrounds1[2].position.x - 2*upgradeBackgrounds1[2].size.x,upgradeBackgrounds1[2].position.y);    
                                    }
                                    break;
                                    
                                    case 3:
                                    if(currentDX4 + deltaX < 0)
                                    {
                                        deltaX = -currentDX4;
                                        currentDX4 = 0;
                                    }
                                    else if(currentDX4 + deltaX > maximumDX4)
                                    {
                                        deltaX = maximumDX4 - currentDX4;
                                        currentDX4 = maximumDX4;
                                    } 
                                    else
                                    {
                                        currentDX4 += deltaX;
                                    }
                                    for(int n = 0; n < maximumItemsNumber; n++)
                                    {
                                        upgradeItems4[n].position = new Vector2(upgradeItems4[n].position.x - deltaX,upgradeItems4[n].position.y);
                                        if(upgradeItems4[n].position.x < minimumX)
                                        {
                                            upgradeItems4[n].position = new Vector2(upgradeItems4[n].position.x + maximumItemsNumber*itemsDX,upgradeItems4[n].position.y);
                                        }
                                        if(upgradeItems4[n].position.x > maximumX)
                                        {
                                            upgradeItems4[n].position = new Vector2(upgradeItems4[n].position.x - maximumItemsNumber*itemsDX,upgradeItems4[n].position.y);
                                        }
                                    }
                                    upgradeBackgrounds1[3].position = new Vector2(upgradeBackgrounds1[3].position.x - deltaX,upgradeBackgrounds1[3].position.y);
                                    if(upgradeBackgrounds1[3].position.x < -upgradeBackgrounds1[3].size.x)
                                    {
                                        upgradeBackgrounds1[3].position = new Vector2(upgradeBackgrounds1[3].position.x + 2*upgradeBackgrounds1[3].size.x,upgradeBackgrounds1[3].position.y);    
                                    }
                                    if(upgradeBackgrounds1[3].position.x > upgradeBackgrounds1[3].size.x)
                                    {
                                        upgradeBackgrounds1[3].position = new Vector2(upgradeBackgrounds1[3].position.x - 2*upgradeBackgrounds1[3].size.x,upgradeBackgrounds1[3].position.y);    
                                    }
                                    break;
                                    
                                    case 4:
                                    if(currentDX5 + deltaX < 0)
                                    {
                                        deltaX = -currentDX5;
                                        currentDX5 = 0;
                                    }
                                    else if(currentDX5 + deltaX > maximumDX5)
                                    {
                                        deltaX = maximumDX5 - currentDX5;
                                        currentDX5 = maximumDX5;
                                    } 
                                    else
                                    {
                                        currentDX5 += deltaX;
                                    }
                                    for(int n = 0; n < maximumItemsNumber; n++)
                                    {
                                        upgradeItems5[n].position = new Vector2(upgradeItems5[n].position.x - deltaX,upgradeItems5[n].position.y);
                                        if(upgradeItems5[n].position.x < minimumX)
                                        {
                                            upgradeItems5[n].position = new Vector2(upgradeItems5[n].position.x + maximumItemsNumber*itemsDX,upgradeItems5[n].position.y);
                                        }
                                        if(upgradeItems5[n].position.x > maximumX)
                                        {
                                            upgradeItems5[n].position = new Vector2(upgradeItems5[n].position.x - maximumItemsNumber*itemsDX,upgradeItems5[n].position.y);
                                        }
                                    }
                                    upgradeBackgrounds1[4].position = new Vector2(upgradeBackgrounds1[4].position.x - deltaX,upgradeBackgrounds1[4].position.y);
                                    if(upgradeBackgrounds1[4].position.x < -upgradeBackgrounds1[4].size.x)
                                    {
                                        upgradeBackgrounds1[4].position = new Vector2(upgradeBackgrounds1[4].position.x + 2*upgradeBackgrounds1[4].size.x,upgradeBackgrounds1[4].position.y);    
                                    }
                                    if(upgradeBackgrounds1[4].position.x > upgradeBackgrounds1[4].size.x)
                                    {
                                        upgradeBackgrounds1[4].position = new Vector2(upgradeBackgrounds1[4].position.x - 2*upgradeBackgrounds1[4].size.x,upgradeBackgrounds1[4].position.y);    
                                    }
                                    break;    
                                }
                            } 
                            else
                            {
                                previousItemSpeed = 0;
                            } 
                        }
                    }
                }
            }
            if((touch.phase == TouchPhase.Ended)&&(isStart == false)&&(newVersionLabel.renderer.enabled == false)&&(isMiniGame == false))
            {
                // On release, the last drag speeds become fling speeds scaled by
                // itemsSpeedMultiplier, with the vertical sign flipped. The row selection then
                // clears, and a held gas button is released.
                currentVerticalSpeed = -previousVerticalSpeed*itemsSpeedMultiplier;
                switch(currentBackTouched)
                {
                    case 0:
                        currentSpeed1 = previousItemSpeed*itemsSpeedMultiplier;
                        break;
                    case 1:
                        currentSpeed2 = previousItemSpeed*itemsSpeedMultiplier;
                        break;    
                    case 2:
                        currentSpeed3 = previousItemSpeed*itemsSpeedMultiplier;
                        break;
                    case 3:
                        currentSpeed4 = previousItemSpeed*itemsSpeedMultiplier;
                        break;
                    case 4:
                        currentSpeed5 = previousItemSpeed*itemsSpeedMultiplier;
                        break;                 
                }
                currentBackTouched = -1; 
                if(gasEnabled == true)
                {
                    gasAutoTimer = 0;
                    gasEnabled = false;
                    gasButton.position = new Vector2(gasButton.position.x,gasButton.position.y + gasPressedDY);
                    gasRealSizeX = gasButton.size.x;
                    gasRealSizeY = gasButton.size.y;
                }
            }
        }
        // When no finger is down at all, a held gas button is released as well.
        if((count == 0)&&(gasEnabled == true))
        {
            gasAutoTimer = 0;
            gasEnabled = false;
            gasButton.position = new Vector2(gasButton.position.x,gasButton.position.y + gasPressedDY);
            gasRealSizeX = gasButton.size.x;
            gasRealSizeY = gasButton.size.y;
        }
        // Each carried deer costs a quarter of the speed through the factor (4 - deerOnCar)/4, and
        // deerOnCar ranges from 0 to 3.
        int deerOnCar = 0;
        if(carDeer1.renderer.enabled)
        {
            deerOnCar++;
        }
        if(carDeer2.renderer.enabled)
        {
            deerOnCar++;
        }
        if(carDeer3.renderer.enabled)
        {
            deerOnCar++;
        }
        // Example: speeds 20, gasCurrentSpeed 10.7 and one deer give (20 + 10)·0.75 = 22.5,
        // truncated to 22. The result is at least passiveSpeed, which here still holds last
        // frame's value because it is recomputed further down.
        realSpeed = (int)GetMax((int)((speeds + (int)gasCurrentSpeed) * ((4 - deerOnCar)/4f)),(int)passiveSpeed);
        if(turboTimer > 0)
        {
            realSpeed = realSpeed*turboMultiplier;
        }
        // While the car is held (stayTimer positive) it does not advance. Otherwise, within
        // 800*distanceMultiplier of the building, the speed is capped at carMaximumSpeed.
        if(stayTimer > 0)
        {
            realSpeed = 0;
        }
        else
        {
            if(Mathf.Abs(building.position.x - car.position.x) < 800*distanceMultiplier)
            {
                if(realSpeed > carMaximumSpeed)
                {
                    realSpeed = carMaximumSpeed;
                }
            }
        }
        // Turbo ends early once the building is ahead of the car and within
        // 700*distanceMultiplier.
        if(turboTimer > 0)
        {
            if((building.position.x - car.position.x < 700*distanceMultiplier)&&(building.position.x - car.position.x >= 0))
            {
                turboTimer = 0;
                turboOpacityIsChanging = true;
                turboOpacityIsIn = false;
                PlaySound(0);
                turboButtonLabel.guiText.text = tBClicks + "/" + tBMaximumClicks + "\nTaps";
            }
        }
        // Keeping oldDistancePassed lets threshold checks fire only on the frame in which the
        // distance crosses them.
        float oldDistancePassed = distancePassed;
        distancePassed = distancePassed + realSpeed*Time.deltaTime;
        // totalDistance between 7999 and 8001 marks the leg set up when the start sequence ends.
        // That leg changes background at 75%; other legs change at distanceToBackPercent. The
        // switch maps each building to its background number. No change happens while both speeds
        // and gasCurrentSpeed are 0.
        if((totalDistance < 8001)&&(totalDistance > 7999))
        {
            if((speeds != 0)||(gasCurrentSpeed != 0))
            {
                if((distancePassed/totalDistance >= 0.75f)&&(oldDistancePassed/totalDistance < 0.75f))
                {
                    switch(currentBuilding)
                    {
                        case 1:
                            ChangeBackground(1);
                            break;
                        case 2:
                            ChangeBackground(6);
                            break;
                        case 3:
                            ChangeBackground(3);
                            break;
                        case 4:
                            ChangeBackground(5);
                            break;
                        case 5:
                            ChangeBackground(3);
                            break;
                        case 6:
                            ChangeBackground(2);
                            break;
                        case 7:
                            ChangeBackground(7); 
                            break;   
                    }
                    

                }
            }
        }
        else
        {  
            if((speeds != 0)||(gasCurrentSpeed != 0))
            {
                if((distancePassed/totalDistance >= distanceToBackPercent)&&(oldDistancePassed/totalDistance < distanceToBackPercent))
                {
                    switch(currentBuilding)
                    {
                        case 1:
                            ChangeBackground(1);
                            break;
                        case 2:
                            ChangeBackground(6);
                            break;
                        case 3:
                            ChangeBackground(3);
                            break;
                        case 4:
                            ChangeBackground(5);
                            break;
                        case 5:
                            ChangeBackground(3);
                            break;
                        case 6:
                            ChangeBackground(2);
                            break;
                        case 7:
                            ChangeBackground(7); 
                            break;   
                    }
                }
            }
        }
        // On arrival the distance resets, the car is held for stayTime, the mini-game starts,
        // sound source 1 is muted, and the bottom panel starts moving down. The next leg is then
        // set up for currentBuilding + 1, with 7 wrapping to 1: pig frame, offsets and
        // totalDistance. Arriving at leg 3 also swaps the bonus button for the rate button.
        if(distancePassed > totalDistance)
        {
            distancePassed = 0;
            stayTimer = stayTime;
            InitMiniGame();
            soundSources[1].volume = 0;
            helpSpecialArrow.renderer.enabled = false;
            bottomIsChanging = true;
            bottomIsChangingDown = false;
            int nextBuilding = currentBuilding + 1;
            if(nextBuilding > 7)
            {
                nextBuilding = 1;
            }
            switch(nextBuilding)
            {
                case 1:
                    pigs.renderer.enabled = true;
                    pigs.frameName = "pigs7";
                    pigsDX = pigs7DX;
                    pigsDY = pigs7DY;
                    currentPigs = 7;
                    totalDistance = 20000000;
                    break;
                case 2:
                    pigs.renderer.enabled = true;
                    pigs.frameName = "pigs1";
                    pigsDX = pigs1DX;
                    pigsDY = pigs1DY;
                    currentPigs = 1;
                    totalDistance = 40000;
                    break;
                case 3:
                    pigs.renderer.enabled = true;
                    pigs.frameName = "pigs2";
                    pigsDX = pigs2DX;
                    pigsDY = pigs2DY;
                    currentPigs = 2;
                    totalDistance = 80000;
                    showRateMe = true;
                    bonusButton.renderer.enabled = false;
                    bonusLabel.guiText.enabled = false;
                    rateButton.renderer.enabled = true;
                    break;
                case 4:
                    pigs.renderer.enabled = true;
                    pigs.frameName = "pigs3";
                    pigsDX = pigs3DX;
                    pigsDY = pigs3DY;
                    currentPigs = 3;
                    totalDistance = 200000;
                    break;
                case 5:
                    pigs.renderer.enabled = true;
                    pigs.frameName = "pigs4";
                    pigsDX = pigs4DX;
                    pigsDY = pigs4DY;
                    currentPigs = 4;
                    totalDistance = 750000;
                    break;
                case 6:
                    pigs.renderer.enabled = true;
                    pigs.frameName = "pigs5";
                    pigsDX = pigs5DX;
                    pigsDY = pigs5DY;
                    currentPigs = 5;
                    totalDistance = 2000000;
                    break; 
                case 7:
                    pigs.renderer.enabled = true;
                    pigs.frameName = "pigs6";
                    pigsDX = pigs6DX;
                    pigsDY = pigs6DY;
                    currentPigs = 6;
                    totalDistance = 7500000;
                    break;  
            }
        }
        // Passing 1000*distanceMultiplier advances currentBuilding (7 wraps to 1) and picks its
        // frame. From then on the building is drawn at totalDistance - distancePassed, coming
        // toward the car.
        if(distancePassed > 1000*distanceMultiplier)
        {
            if(oldDistancePassed <= 1000*distanceMultiplier)
            {
                currentBuilding++;
                if(currentBuilding > 7)
                {
                    currentBuilding = 1;
                }
                switch(currentBuilding)
                {
                    case 1:
                        building.frameName = "building1";
                        break;
                    case 2:
                        building.frameName = "building2";
                        break;
                    case 3:
                        building.frameName = "building3";
                        break;
                    case 4:
                        building.frameName = "building4";
                        break;
                    case 5:
                        building.frameName = "background8";
                        break;
                    case 6:
                        building.frameName = "building5";
                        break;
                    case 7:
                        building.frameName = "building6";
                        break;
                }  
            }
        }
        // passiveSpeed is the scrolling speed. It is ConvertSpeedToReal of the deer-scaled base
        // speed plus that of the deer-scaled gas speed capped at 200, with turbo applied to both
        // while active. It is zeroed while the car is held, and during the start sequence it comes
        // from startSpeed. Finally it is scaled by distanceMultiplier.
        if(isStart == false)
        {
            if(turboTimer > 0)
            {
                passiveSpeed = ConvertSpeedToReal((int)(speeds*turboMultiplier * ((4 - deerOnCar)/4f))) + GetMin(ConvertSpeedToReal((int)(gasCurrentSpeed*turboMultiplier * ((4 - deerOnCar)/4f))),200);
            }
            else
            {
                passiveSpeed = ConvertSpeedToReal((int)(speeds * ((4 - deerOnCar)/4f))) + GetMin(ConvertSpeedToReal((int)(gasCurrentSpeed * ((4 - deerOnCar)/4f))),200);
            }
            // When the stay countdown ends, the mini-game is hidden, sound source 1 returns to
            // 0.4, and the bottom panel moves back up.
            if(stayTimer > 0)
            {
                stayTimer -= Time.deltaTime;
                if(stayTimer <= 0)
                {
                    PlaySound(0);
                    stayTimer = 0;
                    HideMiniGame();
                    soundSources[1].volume = 0.4f;
                    bottomIsChanging = true;
                    bottomIsChangingDown = true;
                }
                passiveSpeed = 0;
            }
        } 
        else
        {
            passiveSpeed = ConvertSpeedToReal(startSpeed);
        }
        passiveSpeed = passiveSpeed*distanceMultiplier;
        // deerDistance follows the scrolling speed, while userDistance follows the gameplay speed.
        deerDistance += passiveSpeed*Time.deltaTime;
        userDistance += realSpeed*Time.deltaTime;
        // Each of the three turbo layers has two copies scrolling at the layer's speed. A copy
        // that moves out by more than its width minus subStep jumps ahead by twice that amount, so
        // neighbouring copies overlap by subStep. Example: width 500 and subStep 1 wrap at -499 by
        // +998. Drawn positions are truncated to whole units.
        float subStep = 1.0f*distanceMultiplier;
            turboBackground11 -= turboBack1Speed*Time.deltaTime;
            turboBackground12 -= turboBack1Speed*Time.deltaTime;
            turboBackground21 -= turboBack2Speed*Time.deltaTime;
            turboBackground22 -= turboBack2Speed*Time.deltaTime;
            turboBackground31 -= turboBack3Speed*Time.deltaTime;
            turboBackground32 -= turboBack3Speed*Time.deltaTime;
            if(turboBackground11 < -(turboSubBackground11.size.x - subStep))
            {
                turboBackground11 += 2*(turboSubBackground11.size.x - subStep);
            }
            if(turboBackground12 < -(turboSubBackground12.size.x - subStep))
            {
                turboBackground12 += 2*(turboSubBackground12.size.x - subStep);
            }
            if(turboBackground21 < -(turboSubBackground21.size.x - subStep))
            {
                turboBackground21 += 2*(turboSubBackground21.size.x - subStep);
            }
            if(turboBackground22 < -(turboSubBackground22.size.x - subStep))
            {
                turboBackground22 += 2*(turboSubBackground22.size.x - subStep);
            }
            if(turboBackground31 < -(turboSubBackground31.size.x - subStep))
            {
                turboBackground31 += 2*(turboSubBackground31.size.x - subStep);
            }
            if(turboBackground32 < -(turboSubBackground32.size.x - subStep))
            {
                turboBackground32 += 2*(turboSubBackground32.size.x - subStep);
            }
            turboSubBackground11.position = new Vector2((int)turboBackground11 ,turboSubBackground11.position.y);
            turboSubBackground12.position = new Vector2((int)turboBackground12 ,turboSubBackground12.position.y);      
            turboSubBackground21.position = new Vector2((int)turboBackground21 ,turboSubBackground21.position.y);
            turboSubBackground22.position = new Vector2((int)turboBackground22 ,turboSubBackground22.position.y);      
            turboSubBackground31.position = new Vector2((int)turboBackground31 ,turboSubBackground31.position.y);
            turboSubBackground32.position = new Vector2((int)turboBackground32 ,turboSubBackground32.position.y);      

        // The backgrounds scroll at passiveSpeed times backgroundSlowKoeff and wrap by twice their
        // width. After snapping to whole units, the copy further right is pulled 2 units left so
        // the pair overlaps.
        backgroundPosX1 -= passiveSpeed*Time.deltaTime*backgroundSlowKoeff;
        backgroundPosX2 -= passiveSpeed*Time.deltaTime*backgroundSlowKoeff;
        if(backgroundPosX1 < -background1.size.x)
        {
            backgroundPosX1 += 2*background1.size.x;
        }
        if(backgroundPosX2 < -background2.size.x)
        {
            backgroundPosX2 += 2*background2.size.x;
        }
        background1.position = new Vector2((int)backgroundPosX1,background1.position.y);
        background2.position = new Vector2((int)backgroundPosX2,background2.position.y);
        if(background1.position.x < background2.position.x)
        {
            background2.position = new Vector2(background2.position.x - 2,background2.position.y);    
        }
        else
        {
            background1.position = new Vector2(background1.position.x - 2,background1.position.y); 
        }
        // On the 8000 leg, progress is measured from 2000 over the remaining 6000. Example:
        // distancePassed 5000 gives 0.5, halfway along the bar.
        if((totalDistance < 8001)&&(totalDistance > 7999))
        {
            progressIcon.position = new Vector2(progressBar.position.x - progressBar.size.x/2 + progressBar.size.x*((distancePassed-2000)/(totalDistance-2000)) + progressIconDX,progressBar.position.y + progressIconDY);
        }
        else
        {
            progressIcon.position = new Vector2(progressBar.position.x - progressBar.size.x/2 + progressBar.size.x*(distancePassed/totalDistance) + progressIconDX,progressBar.position.y + progressIconDY);
        }
        // World positions next to the icon and the bar's right end are converted to viewport units
        // for the two GUIText labels.
        youLabel.guiText.transform.position = new Vector3((progressIcon.position.x + youLabelDX + visibleScreenWidth/2)/visibleScreenWidth,(progressIcon.position.y + youLabelDY + screenHeight/2)/screenHeight,-200);
        destinationLabel.guiText.transform.position = new Vector3((progressBar.position.x + progressBar.size.x/2 - progressBar.size.x*0.01f + visibleScreenWidth/2)/visibleScreenWidth,(progressBar.position.y + destinationLabelDY + screenHeight/2)/screenHeight,-200);
        // The road tiles scroll at the full passiveSpeed. The snapped position is written before
        // the wrap, so a wrap shows on the next frame.
        roadPosX1 -= passiveSpeed*Time.deltaTime;
        roadPosX2 -= passiveSpeed*Time.deltaTime;
        road1.position = new Vector2((int)roadPosX1,road1.position.y);
        road2.position = new Vector2((int)roadPosX2,road2.position.y);
        if(roadPosX1 < -road1.size.x)
        {
            roadPosX1 += 2*road1.size.x;
        }
        if(roadPosX2 < -road2.size.x)
        {
            roadPosX2 += 2*road2.size.x;
        }
        // A road sign that passes three quarters of screenWidth to the left moves to the furthest
        // sign's x plus roadSignsDX, found with FindMaximumRoadSign.
        for(int i = 0; i < maximumRoadSticks; i++)
        {
            roadSignsPositions[i] = new Vector2(roadSignsPositions[i].x - passiveSpeed*Time.deltaTime, roadSignsPositions[i].y);
            if(roadSignsPositions[i].x < -screenWidth*3/4)
            {
                roadSignsPositions[i] = new Vector2(roadSignsPositions[FindMaximumRoadSign()].x + roadSignsDX, roadSignsPositions[i].y);
            }
            roadSigns[i].position = new Vector2((int)roadSignsPositions[i].x, roadSignsPositions[i].y);
        }
        // Track coins move with the road, but a coin near the car moves at least
        // minimumCoinsSpeed. distance carries over between iterations and is reset only by a far
        // coin, so a near coin uses the larger of the previous coin's speed and the minimum. Coins
        // past -1000*distanceMultiplier are moved behind the furthest coin.
        float distance = passiveSpeed;
        if(isMiniGame == false)
        {
            for(int i = 0; i < maximumCoinsNumber; i++)
            {
                if(Mathf.Abs(car.position.x - coinsSprites[i].position.x) < notFarFromCoin)
                {
                    if(distance < minimumCoinsSpeed)
                    {
                        distance = minimumCoinsSpeed;
                    }
                }
                else
                {
                    distance = passiveSpeed;
                }
                coinsPositions[i] = new Vector2(coinsPositions[i].x - distance*Time.deltaTime,coinsPositions[i].y);
                if(coinsPositions[i].x < -1000*distanceMultiplier)
                {
                    coinsPositions[i] = new Vector2(coinsPositions[FindMaximumCoin()].x + coinsBaseDX, coinsPositions[i].y);    
                }
                coinsSprites[i].position = new Vector2((int)coinsPositions[i].x, coinsPositions[i].y);
            }
        }
    
        // The price labels show the truncated price of the five buyable rows.
        for(int i = 0; i < maximumUpgradesNumber; i++)
        {
            if(i < 5)
            {
                upgradeLabels[i].guiText.text = "" + (int)upgradesPrices[i];
            }
           
        }
        coinLabel.guiText.text = "" + coins;
        
        // Whenever gas speed is above zero, the speed label counts the full gasMaximumSpeed, not
        // the current ramp value.
        float shownGasSpeed = gasMaximumSpeed;
        if(gasCurrentSpeed <= 0)
        {
            shownGasSpeed = 0;
        }
        // In turbo the label uses fixed tags by deer count: 0 gives +100% in green, 1 gives +50%
        // in green, 2 gives no tag in white, and 3 gives -50% in red.
        if(turboTimer > 0)
        {
            int number = (int)((speeds+shownGasSpeed)*turboMultiplier * ((4 - deerOnCar)/4f));
            int percent = 0;
            switch(deerOnCar)
            {
                case 0:
                    percent = 100;
                    speedLabel.guiText.text = "(+" + percent + "%) " + number;
                    speedLabel.guiText.color = new Color(0,1,0,1);
                    break;
                case 1:
                    percent = 50;
                    speedLabel.guiText.text = "(+" + percent + "%) " + number;
                        speedLabel.guiText.color = new Color(0,1,0,1);
                    break;
                case 2:
                    speedLabel.guiText.text = "" + number;
                    speedLabel.guiText.color = new Color(1,1,1,1);
                    break;
                case 3:
                    percent = -50;
                    speedLabel.guiText.text = "(" + percent + "%) " + number;
                        speedLabel.guiText.color = new Color(1,0,0,1);
                    break;
            }
        }
        else
        {
            // Without turbo the tag is minus 25% per deer, shown in red. Example: two deer show
            // "(-50%) " and half the speed.
            if(deerOnCar == 0)
            {
                speedLabel.guiText.text = "" + (int)((speeds+shownGasSpeed) * ((4 - deerOnCar) / 4f));
            }
            else
            {
                int percent = deerOnCar*25;
                speedLabel.guiText.text = "(-" + percent +"%) " + (int)((speeds+shownGasSpeed) * ((4 - deerOnCar) / 4f));
            }
            if(deerOnCar > 0)
            {
                speedLabel.guiText.color = new Color(1,0,0,1);
            }
            else
            {
                speedLabel.guiText.color = new Color(1,1,1,1);
            }
        }
        PutUpgradeSigns();
        // Before 1000*distanceMultiplier the building drifts left as the car progresses; after
        // that point it sits totalDistance - distancePassed ahead.
        if(distancePassed < 1000*distanceMultiplier)
        {
            building.position = new Vector2(-distancePassed,building.position.y);
        }
        else
        {
            building.position = new Vector2(totalDistance - distancePassed,building.position.y);
        }
        // A background swap fades the tint to black at backFadingSpeed, changes the frame to
        // "background" + newBack while black, then fades back to full brightness and ends.
        if(backsAreChanging)
        {
            if(backsAreChangingTo)
            {
                backCurrentColor += backFadingSpeed*Time.deltaTime;
                if(backCurrentColor >= 1)
                {
                    backCurrentColor = 1;
                    backsAreChanging = false;
                }
                background1.tintColor = new Color(backCurrentColor,backCurrentColor,backCurrentColor,1);
                background2.tintColor = new Color(backCurrentColor,backCurrentColor,backCurrentColor,1);
            }
            else
            {
                backCurrentColor -= backFadingSpeed*Time.deltaTime;
                if(backCurrentColor <= 0)
                {
                    backCurrentColor = 0;
                    background1.frameName = "background" + newBack;
                    background2.frameName = "background" + newBack;
                    backsAreChangingTo = true;
                }
                background1.tintColor = new Color(backCurrentColor,backCurrentColor,backCurrentColor,1);
                background2.tintColor = new Color(backCurrentColor,backCurrentColor,backCurrentColor,1);
            }
        }
        AnimateAll(Time.deltaTime);
        MoveItems(Time.deltaTime);
        UpdateVertical(Time.deltaTime);
        // Each row's second tile is kept one width to the right of the first and wrapped into
        // ±width. Both tiles are snapped to whole units, with y taken from backgroundPosY[0] plus
        // the row spacing.
        for(int i = 0; i < maximumUpgradesNumber; i++)
        {
            upgradeBackgrounds2[i].position = new Vector2(upgradeBackgrounds1[i].position.x + upgradeBackgrounds1[i].size.x,upgradeBackgrounds1[i].position.y);
            if(upgradeBackgrounds2[i].position.x < -upgradeBackgrounds2[i].size.x)
            {
                upgradeBackgrounds2[i].position = new Vector2(upgradeBackgrounds2[i].position.x + 2*upgradeBackgrounds2[i].size.x,upgradeBackgrounds2[i].position.y);    
            }
            if(upgradeBackgrounds2[i].position.x > upgradeBackgrounds2[i].size.x)
            {
                upgradeBackgrounds2[i].position = new Vector2(upgradeBackgrounds2[i].position.x - 2*upgradeBackgrounds2[i].size.x,upgradeBackgrounds2[i].position.y);    
            }
            upgradeBackgrounds1[i].position = new Vector2((int)upgradeBackgrounds1[i].position.x,(int)(backgroundPosY[0] + i*upgradeButtonDY));
            upgradeBackgrounds2[i].position = new Vector2((int)upgradeBackgrounds2[i].position.x,(int)(backgroundPosY[0] + i*upgradeButtonDY));
        }
        // The turbo flash rises at flashInSpeed to flashMaximumAlpha, then fades at flashOutSpeed
        // and stops at 0.
        if(turboFlashIsIn)
        {
            turboFlash.alpha += flashInSpeed*Time.deltaTime;
            if(turboFlash.alpha >= flashMaximumAlpha)
            {
                turboFlash.alpha = flashMaximumAlpha;
                turboFlashIsIn = !turboFlashIsIn;
            }
        }
        else
        {
            if(turboFlash.alpha > 0)
            {
                turboFlash.alpha -= flashOutSpeed*Time.deltaTime;
                if(turboFlash.alpha <= 0)
                {
                    turboFlash.alpha = 0;
                }
            }    
        }
        // Purchase flashes whose button value is -1 are idle. An active flash pulses in and out,
        // then is parked off-screen and its slot freed. While active, it follows its button so it
        // moves with the list.
        for(int i = 0; i < maximumFlashLights; i++)
        {
            if(flashLightsButton[i] != -1)
            {
                if(flashLightsIsIn[i])
                {
                    flashLights[i].alpha += flashInSpeed*Time.deltaTime;
                    if(flashLights[i].alpha >= flashMaximumAlpha)
                    {
                        flashLights[i].alpha = flashMaximumAlpha;
                        flashLightsIsIn[i] = !flashLightsIsIn[i];
                    }
                }
                else
                {
                    flashLights[i].alpha -= flashOutSpeed*Time.deltaTime;
                    if(flashLights[i].alpha <= 0)
                    {
                        flashLights[i].alpha = 0;
                        flashLights[i].position = new Vector2(-9999,0);
                        flashLightsButton[i] = -1;
                    }
                }
                if(flashLightsButton[i] != -1)
                {
                    flashLights[i].position = upgradeButtons[flashLightsButton[i]].position;
                }
            }   
        }
        MoveCar(Time.deltaTime);
        // Level and digit sprites follow the five buy buttons. Digits stack by numberToNumberDY,
        // and digit u of button i is at index i*maximumNumbers + u.
        for(int i = 0; i < 5; i++)
        {
            levelSprites[i].position = new Vector2(upgradeButtons[i].position.x + levelDX,upgradeButtons[i].position.y + levelDY);
            for(int u = 0; u < maximumNumbers; u++)
            {
                numberSprites[i*maximumNumbers + u].position = new Vector2(upgradeButtons[i].position.x + numberDX,upgradeButtons[i].position.y + numberDY + u*numberToNumberDY);
            }
        }
        // MoveDeer and MoveZombie receive the distance for this frame, not a speed.
        MoveDeer(passiveSpeed*Time.deltaTime);
        MoveZombie(passiveSpeed*Time.deltaTime);
        // During the start sequence, track coins are kept off-screen.
        if((isMiniGame == false)&&(isStart == true))
        {
            for(int i = 0; i < maximumCoinsNumber; i++)
            {
                coinsPositions[i] = new Vector2(-9999,coinsPositions[i].y);
                coinsSprites[i].position = new Vector2(-9999,coinsPositions[i].y);
            }
        }
        // A zombie or standing deer that is near the building and on the right part of the screen
        // is moved far off to the right.
        if(Mathf.Abs(zombie.position.x - building.position.x) < 500*distanceMultiplier)
        {
            if(zombie.position.x > screenWidth*2/3)
            {
                zombie.position = new Vector2(9999999,zombieY);
            }
        }
        if(Mathf.Abs(standingDeer.position.x - building.position.x) < 500*distanceMultiplier)
        {
            if(standingDeer.position.x > screenWidth*2/3)
            {
                standingDeer.position = new Vector2(9999999,deerY);
            }
        }
        // A carried deer within 100*distanceMultiplier of the building is dropped, and the deer
        // arrow is hidden.
        if(carDeer1.renderer.enabled == true)
        {
            if(Mathf.Abs(carDeer1.position.x - building.position.x) < 100*distanceMultiplier)
            {
                carDeer1.renderer.enabled = false;
                helpArrow2.renderer.enabled = false;
            }
        }
        if(carDeer2.renderer.enabled == true)
        {
            if(Mathf.Abs(carDeer2.position.x - building.position.x) < 100*distanceMultiplier)
            {
                carDeer2.renderer.enabled = false;
                helpArrow2.renderer.enabled = false;
            }
        }
        if(carDeer3.renderer.enabled == true)
        {
            if(Mathf.Abs(carDeer3.position.x - building.position.x) < 100*distanceMultiplier)
            {
                carDeer3.renderer.enabled = false;
                helpArrow2.renderer.enabled = false;
            }
        }
        // The deer flash started by taps rises to 1 at deerFlashInSpeed, then fades at
        // deerFlashOutSpeed and stops at 0.
        if(deerFlashIn)
        {
            deerFlash.alpha += deerFlashInSpeed*Time.deltaTime;
            if(deerFlash.alpha >= 1f)
            {
                deerFlash.alpha = 1f;
                deerFlashIn = !deerFlashIn;
            }
        }
        else
        {
            if(deerFlash.alpha > 0)
            {
                deerFlash.alpha -= deerFlashOutSpeed*Time.deltaTime;
                if(deerFlash.alpha <= 0)
                {
                    deerFlash.alpha = 0;
                }
            }    
        }
        // Closer to the building than closeToBuilding, the progress bar and labels are hidden.
        // Elsewhere they are shown, with the labels shown only if the update banner is not up.
        if(isStart == false)
        {
            if(Mathf.Abs(car.position.x - building.position.x) < closeToBuilding)
            {
                youLabel.guiText.enabled = false;
                destinationLabel.guiText.enabled = false;
                progressBar.renderer.enabled = false;
                progressIcon.renderer.enabled = false;
            }
            else
            {
                if(newVersionLabel.renderer.enabled == false)
                {
                    youLabel.guiText.enabled = true;
                    destinationLabel.guiText.enabled = true;
                }
                progressBar.renderer.enabled = true;
                progressIcon.renderer.enabled = true;
            }
        }
        // Track coins close to the building are removed.
        if(isMiniGame == false)
        {
            for(int i = 0; i < maximumCoinsNumber; i++)
            {
                if(Mathf.Abs(building.position.x - coinsSprites[i].position.x) < coinsCloseToBuilding)
                {
                    coinsPositions[i] = new Vector2(-9999,coinsPositions[i].y);
                    coinsSprites[i].position = new Vector2(-9999,coinsPositions[i].y);
                }
            }
        }
        if(turboOpacityIsChanging)
        {
            if(turboOpacityIsIn)
            {
                ShowTurboBackground(true,Time.deltaTime);
            }
            else
            {
                ShowTurboBackground(false,Time.deltaTime);
            } 
        }
        // Within notFarFromCoin of the car, a coin dips and shrinks in proportion to how close it
        // is. Example: notFarFromCoin 200 and a coin 50 away give a dip of 150·coinsKoeff and a
        // size factor of 1 - 150·coinsScaleKoeff. Within closeToCoin the coin is collected.
        if(isMiniGame == false)
        {
            for(int i = 0; i < maximumCoinsNumber; i++)
            {
                if(Mathf.Abs(car.position.x - coinsSprites[i].position.x) < notFarFromCoin)
                {
                    coinsPositions[i] = new Vector2(coinsPositions[i].x,coinsBaseY - (notFarFromCoin - Mathf.Abs(car.position.x - coinsSprites[i].position.x))*coinsKoeff);
                    coinsSprites[i].size = new Vector2(coinRealX*(1 - (notFarFromCoin - Mathf.Abs(car.position.x - coinsSprites[i].position.x))*coinsScaleKoeff)
                                                       ,coinRealY*(1 - (notFarFromCoin - Mathf.Abs(car.position.x - coinsSprites[i].position.x))*coinsScaleKoeff));
                }
                if(Mathf.Abs(car.position.x - coinsSprites[i].position.x) < closeToCoin)
                {
                    coinsPositions[i] = new Vector2(-9999,coinsBaseY);
                    coinsSprites[i].position = new Vector2(-9999,coinsBaseY);
                    // The payout grows with how far the gameplay speed exceeds the scroll speed,
                    // never below 1x; with a scroll speed near zero it is flat. Example:
                    // moneyForCoins 5, realSpeed 300 and passiveSpeed 150 pay 10.
                    if(Mathf.Abs(passiveSpeed) < 1)
                    {
                        coins += moneyForCoins;
                    }
                    else
                    {
                        coins += (int)(moneyForCoins*GetMax(realSpeed/passiveSpeed,1));
                    }
                    PlaySound(11);
                    coinsSprites[i].size = new Vector2(coinRealX,coinRealY); 
                    SetUpgradesColor();
                }
            }
        }
        RecalculateAllSpeeds();
        // helpArrow1 keeps its bobbing x but follows the first buy button's y as the list scrolls.
        helpArrow1.position = new Vector2(helpArrow1.position.x,upgradeButtons[0].position.y);

        // The gas progress bar sits on the bottom panel's top edge.
        gasProgressBar.position = new Vector2(gasProgressBar.position.x,bottomLabel.position.y + bottomLabel.size.y/2 + gasProgressBar.size.y/2);
        

        // The progress arrow hint bobs down and back under the icon progressArrowTries times.
        // After the last bob it starts sliding right at progressArrowXSpeed, or, in its final
        // phase, it is hidden.
        if(progressBarArrow.renderer.enabled)
        {
            if(progressArrowTries > 0)
            {
                if(progressArrowIsDown)
                {
                    progressArrowCurrentDY -= progressArrowYSpeed*Time.deltaTime;
                    if(progressArrowCurrentDY <= -progressArrowMaximumY)
                    {
                        progressArrowCurrentDY = -progressArrowMaximumY;
                        progressArrowIsDown = !progressArrowIsDown;
                    }
                }
                else
                {
                    progressArrowCurrentDY += progressArrowYSpeed*Time.deltaTime;
                    if(progressArrowCurrentDY >= 0)
                    {
                        progressArrowCurrentDY = 0;
                        progressArrowTries--;
                        progressArrowIsDown = !progressArrowIsDown;
                        if(progressArrowTries <= 0)
                        {
                            progressArrowTries = 0;
                            if(progressArrowIsFinal == false)
                            {
                                progressArrowIsGoing = true;
                            }
                            else
                            {
                                progressBarArrow.renderer.enabled = false;
                            }
                        }
                    }
                }
                
            }
            if(progressArrowIsGoing)
            {
                progressArrowDX += progressArrowXSpeed*Time.deltaTime;
            }
            progressBarArrow.position = new Vector2(progressIcon.position.x + progressArrowDX,progressIcon.position.y - progressBarArrow.size.y + progressArrowCurrentDY);
            // destinationLabel's x is in viewport units, so it is converted to world units for the
            // comparison. Reaching it pins the arrow there, marks the final phase, and gives two
            // more bobs before the arrow hides.
            if(progressBarArrow.position.x > (destinationLabel.transform.position.x)*visibleScreenWidth - visibleScreenWidth/2)
            {
                
                if(progressArrowIsFinal == false)
                {
                    progressArrowTries = 2;
                }
                progressArrowIsFinal = true;
                progressBarArrow.position = new Vector2((destinationLabel.transform.position.x)*visibleScreenWidth - visibleScreenWidth/2,progressBarArrow.position.y);
            }
        }
    }
}
