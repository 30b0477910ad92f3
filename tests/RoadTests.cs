/*
 * Drives long saves until road events appear. Each deer that falls on the van cuts a quarter of
 * the speed until tapped off, and turbo doubles what is left. At night a zombie gives about a
 * hundred coins. Night comes and goes on a timer.
 */
using System;
using Xunit;

public class RoadTests : Play
{
	OTSprite FallenDeer()
	{
		return scene.Shown().Find(s => s.frameName.StartsWith("fallenDeer"));
	}

	/// <summary>
	/// Runs one frame at a time until the check holds, failing after 36000 frames, which is ten
	/// minutes at 60 per second.
	/// </summary>
	void DriveUntil(Func<bool> seen)
	{
		for (int frame = 0; !seen(); frame++)
		{
			Assert.True(frame < 60 * 600, "not seen in ten minutes of driving");
			scene.Frames(1);
		}
	}

	[Fact]
	public void ADeerOnTheRoadLandsOnTheVanAndSlowsItUntilTappedOff()
	{
		Returning("TotalDistanceMOY", 1000000f, "SpeedsMOY", 40);
		DriveUntil(() => Sprite("deer1") != null || Sprite("deer2") != null || Sprite("deer3") != null);
		DriveUntil(() => FallenDeer() != null);
		scene.Frames(1);
		Assert.Contains("[sound] sound2", Printed().Split('\n'));
		// Speed 40 less 25% is 30, shown with the cut in front.
		Assert.Equal("(-25%) 30", Speed());

		Assert.True(scene.Tap(FallenDeer().frameName));
		Assert.Null(FallenDeer());
		Assert.Contains("[sound] sound7", Printed().Split('\n'));
		Assert.Equal("40", Speed());
	}

	[Fact]
	public void EachDeerOnTheVanTakesAQuarterOfTheSpeedAndTurboStillDoublesWhatIsLeft()
	{
		Returning("TotalDistanceMOY", 1000000f, "SpeedsMOY", 40, "TBClicksMOY", 10);
		DriveUntil(() => scene.Shown().FindAll(s => s.frameName.StartsWith("fallenDeer")).Count == 2);
		scene.Frames(1);
		// Two deer cut 50%, so 40 shows as 20. Turbo then doubles that 20 back to 40.
		Assert.Equal("(-50%) 20", Speed());

		scene.Tap("turboButtonOff");
		scene.Tap("turboButtonOn");
		Assert.Equal("40", Speed());
	}

	[Fact]
	public void AtNightAZombieOnTheRoadGivesAHundredCoinsWhenTapped()
	{
		Returning("TotalDistanceMOY", 1000000f, "SpeedsMOY", 200);
		// 245 seconds is past the start of night, which DayAndNightAlternate places between 239
		// and 244 seconds.
		Seconds(245);
		DriveUntil(() => Sprite("zombie") != null);
		int coins = Coins();

		Assert.True(scene.Tap("zombie"));
		Assert.Null(Sprite("zombie"));
		Assert.NotNull(Sprite("coins100"));
		// The range of 100 to 102 allows a few coins beyond the zombie's hundred.
		Assert.InRange(Coins() - coins, 100, 102);
	}

	[Fact]
	public void DayAndNightAlternate()
	{
		Returning();
		Seconds(239);
		Assert.Null(Sprite("nightBack"));
		Assert.Null(Sprite("light"));

		Seconds(5);
		Assert.Equal(0.8f, Sprite("nightBack").alpha, 3);
		Assert.NotNull(Sprite("light"));
		Assert.NotNull(Sprite("backLight"));

		// Night is still shown at 363 seconds and gone by 369.
		Seconds(119);
		Assert.NotNull(Sprite("nightBack"));
		Seconds(6);
		Assert.Null(Sprite("nightBack"));
		Assert.Null(Sprite("light"));
	}
}
