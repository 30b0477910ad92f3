/*
 * Tests the gas pedal, tapped at screen point 320,89. Taps raise the speed and show rising "+"
 * labels. The clickButton frames step up through numbered levels and fall back one level at a time
 * once tapping stops.
 */
using Xunit;

public class GasTests : Play
{
	void TapGas(int times)
	{
		for (int i = 0; i < times; i++)
		{
			scene.Tap(320, 89);
		}
	}

	[Fact]
	public void TappingTheGasPedalRaisesTheSpeedAndItsProgressDecaysWhenTappingStops()
	{
		Returning();
		Assert.Equal("0", Speed());

		TapGas(30);
		Assert.Contains("label +20 @", scene.Show());
		Assert.Contains("label +30 @", scene.Show());
		Assert.Equal("30", Speed());
		scene.Frames(25);
		Assert.NotNull(Sprite("clickButton1"));
		Assert.Contains("[sound] sound18", Printed());

		Seconds(3);
		Assert.NotNull(Sprite("clickButton"));
		Assert.Equal("0", Speed());
	}

	[Fact]
	public void GasProgressClimbsThroughTheNineLevelsThenFallsBackOneByOne()
	{
		Returning();
		for (int level = 1; level <= 8; level++)
		{
			while (Sprite("clickButton" + level) == null)
			{
				TapGas(1);
				Assert.Null(Sprite("clickButton" + (level + 1)));
			}
			// Each level reached shows 20 plus ten per level, so level 1 reads 30 and level 8
			// reads 100.
			Assert.Equal((20 + 10 * level).ToString(), Speed());
		}

		for (int level = 7; level >= 0; level--)
		{
			// Level 0 is the frame with no number.
			string frame = level == 0 ? "clickButton" : "clickButton" + level;
			while (Sprite(frame) == null)
			{
				scene.Frames(1);
				// While waiting for a level, the one below it must not show yet, so the fall never
				// skips a step.
				Assert.Null(Sprite("clickButton" + (level - 1)));
			}
		}
		Assert.Equal("0", Speed());
	}
}
