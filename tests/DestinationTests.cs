/*
 * Drives a save close to its first destination and plays the catch game there. It taps catchable
 * sprites until the Win label shows, then checks that the van drives on with pigs. The second
 * destination, the shop, is won with lucky cats and brings the rate button.
 */
using System;
using Xunit;

public class DestinationTests : Play
{
	bool Won()
	{
		return scene.Show().Contains("label Win @");
	}

	void CatchUntilWon(Predicate<OTSprite> catchable)
	{
		// The loop taps the first matching shown sprite, or else runs one frame. It fails after
		// 7200 passes, and a pass that taps runs two frames.
		for (int frame = 0; !Won(); frame++)
		{
			Assert.True(frame < 60 * 120, "not won in two minutes");
			OTSprite item = scene.Shown().Find(catchable);
			if (item == null)
			{
				scene.Frames(1);
			}
			else
			{
				scene.Tap(item);
			}
		}
	}

	[Fact]
	public void AtEachDestinationTenCaughtPigsOrLuckyCatsWinAndTheVanDrivesOnWithPigs()
	{
		Returning("SpeedsMOY", 3000, "DistancePassedMOY", 7900f);
		Assert.Null(Sprite("pigs1"));
		Seconds(4);
		Assert.NotNull(Sprite("miniGameBar"));
		Assert.Null(Sprite("shopBackground"));
		Assert.Contains("[sound] sound14", Printed().Split('\n'));

		CatchUntilWon(s => s.frameName == "pigsItem1" && s.position.y < 100);
		Seconds(5);
		Assert.Null(Sprite("miniGameBar"));
		Assert.NotNull(Sprite("pigs1"));
		Assert.Null(Sprite("rateButton"));

		// Frames run one at a time until the shop background shows, for at most 7200 frames.
		for (int frame = 0; Sprite("shopBackground") == null; frame++)
		{
			Assert.True(frame < 60 * 120, "no second destination in two minutes");
			scene.Frames(1);
		}
		CatchUntilWon(s => s.frameName == "luckyCat");
		Seconds(5);
		Assert.Null(Sprite("shopBackground"));
		Assert.NotNull(Sprite("pigs2"));
		Assert.NotNull(Sprite("rateButton"));
	}
}
