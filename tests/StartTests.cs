/*
 * Checks the first launch's intro: no van or pedal for three seconds, then the van at x 10 with
 * the tap arrow over the pedal. A second launch places both at once and never shows the arrow.
 */
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void FirstLaunchDrivesTheVanInAndPointsAtTheGasPedalLaterLaunchesDoNot()
	{
		Launch();
		Seconds(3);
		Assert.Null(Sprite("car"));
		Assert.Null(Sprite("clickButton"));

		Seconds(9);
		Assert.Equal(10, Sprite("car").position.x, 1);
		Assert.Equal(-405, Sprite("clickButton").position.y, 0);
		Assert.Equal(Sprite("clickButton").position.x, Sprite("tapArrow2").position.x, 0);
		scene.Quit();

		Launch();
		Assert.Equal(10, Sprite("car").position.x, 1);
		Assert.Equal(-405, Sprite("clickButton").position.y, 0);
		Seconds(12);
		Assert.Null(Sprite("tapArrow2"));
	}
}
