/*
 * Checks the timed bonus button on a returning player's save. It appears after ninety seconds with
 * a "+" label of its coins, a tap adds them and hides it, and each later offer is larger, up to
 * 500. A saved rate-me flag puts the rate button in the bonus's place once.
 */
using Xunit;

public class BonusTests : Play
{
	[Fact]
	public void EveryNinetySecondsABonusButtonGivesItsCoinsGrowingEachTime()
	{
		Returning();
		Seconds(89);
		Assert.Null(Sprite("bonusButton"));
		// 89 seconds and then 1.5 more bracket the ninety-second mark.
		Seconds(1.5f);
		Assert.NotNull(Sprite("bonusButton"));
		Assert.Contains("label +50 @", scene.Show());

		Assert.True(scene.Tap("bonusButton"));
		Assert.Equal(50, Coins());
		Assert.Null(Sprite("bonusButton"));
		Assert.DoesNotContain("label +50 @", scene.Show());

		Seconds(90);
		Assert.Contains("label +75 @", scene.Show());
	}

	[Fact]
	public void TheBonusStopsGrowingAtFiveHundred()
	{
		// With a saved base of 490, the first offer already shows +500, and the next stays there.
		Returning("BonusBaseScoreMOY", 490);
		Seconds(90.5f);
		Assert.Contains("label +500 @", scene.Show());
		scene.Tap("bonusButton");
		Assert.Equal(500, Coins());
		Seconds(90.5f);
		Assert.Contains("label +500 @", scene.Show());
	}

	[Fact]
	public void TheRateButtonHidesTheBonusAndOpensTheStorePage()
	{
		Returning("ShowRateMeMOY", 1);
		Seconds(91);
		Assert.NotNull(Sprite("rateButton"));
		Assert.Null(Sprite("bonusButton"));

		Assert.True(scene.Tap("rateButton"));
		Assert.Contains("[url] market://details?id=com.lantanor.vanride", Printed());
		Assert.Null(Sprite("rateButton"));
		Seconds(90.5f);
		Assert.NotNull(Sprite("bonusButton"));
	}
}
