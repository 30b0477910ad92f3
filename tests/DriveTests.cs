/*
 * Starts a save partway to its goal at speed 100. Ten seconds of driving must earn coins with
 * sound11, move the destination marker right, and swap background1 for background6.
 */
using Xunit;

public class DriveTests : Play
{
	[Fact]
	public void DrivingCollectsCoinsMovesYouTowardsTheGoalAndChangesTheBackgroundHalfWay()
	{
		Returning("CurrentBuildingMOY", 2, "TotalDistanceMOY", 40000f, "DistancePassedMOY", 19000f, "SpeedsMOY", 100);
		scene.Frames(1);
		Assert.NotNull(Sprite("background1"));
		Assert.Equal(0, Coins());
		float you = Sprite("destination").position.x;
		// The You label's x depends on the distance, so only its row, y 388, is fixed.
		Assert.Matches(@"label You @ -?\d+,388", scene.Show());
		Assert.Matches(@"label Goal @ 196,388", scene.Show());

		Seconds(10);
		Assert.True(Coins() > 0);
		Assert.Contains("[sound] sound11", Printed());
		Assert.True(Sprite("destination").position.x > you);
		Assert.NotNull(Sprite("background6"));
		Assert.Null(Sprite("background1"));
	}
}
