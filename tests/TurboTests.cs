/*
 * Ten taps on turboButtonOff charge the turbo. Tapping turboButtonOn then doubles the speed for
 * fifteen seconds, after which twenty taps are needed. A near destination ends the turbo early.
 */
using Xunit;

public class TurboTests : Play
{
	/// <summary>
	/// Each tap must find a shown off button.
	/// </summary>
	void ChargeTurbo(int taps)
	{
		for (int i = 0; i < taps; i++)
		{
			Assert.True(scene.Tap("turboButtonOff"));
		}
	}

	[Fact]
	public void TenTapsChargeTheTurboWhichDoublesTheSpeedForFifteenSeconds()
	{
		Returning("SpeedsMOY", 50);
		ChargeTurbo(9);
		Assert.Equal("9/10 Taps", Label("194,-426"));
		ChargeTurbo(1);
		Assert.Null(Sprite("turboButtonOff"));
		Assert.True(scene.Tap("turboButtonOn"));
		Assert.Contains("[sound] sound9", Printed().Split('\n'));
		Assert.Equal("Turbo", Label("194,-426"));
		Assert.Equal("(+100%) 100", Speed());

		// During turbo, a tap on the off button plays sound1 and the label stays Turbo.
		Assert.True(scene.Tap("turboButtonOff"));
		Assert.Contains("[sound] sound1", Printed().Split('\n'));
		Assert.Equal("Turbo", Label("194,-426"));

		Seconds(14.8f);
		Assert.Equal("Turbo", Label("194,-426"));
		Seconds(0.2f);
		// 14.8 and 15.0 seconds bracket the end. The count then restarts at 0 of 20.
		Assert.Equal("0/20 Taps", Label("194,-426"));
		Assert.DoesNotContain("+100%", Speed());
		ChargeTurbo(19);
		Assert.NotNull(Sprite("turboButtonOff"));
	}

	[Fact]
	public void TurboEndsEarlyWhenTheDestinationIsNear()
	{
		// Ten saved turbo clicks leave the turbo ready, and 1000 units left before an 8000 goal
		// end it within five seconds.
		Returning("SpeedsMOY", 50, "TBClicksMOY", 10, "DistancePassedMOY", 7000f, "TotalDistanceMOY", 8000f);
		Assert.True(scene.Tap("turboButtonOff"));
		Assert.True(scene.Tap("turboButtonOn"));
		Assert.Equal("Turbo", Label("194,-426"));
		Seconds(5);
		Assert.Equal("0/20 Taps", Label("194,-426"));
	}
}
