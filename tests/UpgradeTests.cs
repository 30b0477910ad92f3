/*
 * Tests the upgrade list on returning saves. Buying takes the price, raises the speed and the next
 * price, puts the item on the van, and swaps the van and wheel frames as the speed passes
 * thresholds. Too few coins only plays an error sound, and prices are rebuilt from saved counts.
 */
using System.Text.RegularExpressions;
using Xunit;

public class UpgradeTests : Play
{
	/// <summary>
	/// Counts every shown sprite with that frame, where Sprite returns only the first.
	/// </summary>
	int Shown(string frame)
	{
		return scene.Shown().FindAll(s => s.frameName == frame).Count;
	}

	[Fact]
	public void BuyingEachUpgradeTakesItsPriceRaisesItAndChangesTheVan()
	{
		Returning("CoinsMOY", 200000);
		Assert.True(scene.Tap("itemButton1"));
		Assert.True(scene.Tap("itemButton2"));
		Assert.True(scene.Tap("itemButton3"));
		// The three buys cost 1110 coins together. With the new prices 12, 120 and 1200, that fits
		// first prices of 10, 100 and 1000.
		Assert.Equal(198890, Coins());
		Assert.Equal("57", Speed());
		string screen = scene.Show();
		Assert.Contains("label 12 @ -190,34", screen);
		Assert.Contains("label 120 @ -190,-106", screen);
		Assert.Contains("label 1200 @ -190,-246", screen);
		Assert.Equal(3, Shown("number1"));
		Assert.NotNull(Sprite("item1"));
		Assert.NotNull(Sprite("item2"));
		Assert.NotNull(Sprite("item3"));
		Assert.NotNull(Sprite("coolCar"));
		Assert.Equal(2, Shown("coolWheel"));

		// The drag scrolls the list so the fourth and fifth buttons come on screen, as in
		// ListTests.
		scene.Drag(420, 511, 0, 10);
		Seconds(2);
		Assert.True(scene.Tap("itemButton4"));
		Assert.True(scene.Tap("itemButton5"));
		// Items 4 and 5 together cost 198890 - 88891 = 109999 coins.
		Assert.Equal(88891, Coins());
		Assert.Equal("2438", Speed());
		screen = scene.Show();
		Assert.Matches(@"label 12000 @ -190,-?\d+\nlabel 120000 @", screen);
		Assert.Equal(4, Shown("number1"));
		Assert.NotNull(Sprite("item4"));
		Assert.NotNull(Sprite("item5"));
		Assert.NotNull(Sprite("batCar"));
		Assert.NotNull(Sprite("itemButtonGray5"));
		// Each of the five buys prints sound4 once.
		Assert.Equal(5, Regex.Matches(Printed(), @"\[sound\] sound4\n").Count);
	}

	[Fact]
	public void TappingAGrayUpgradeWithoutEnoughCoinsOnlySoundsAnError()
	{
		Returning("CoinsMOY", 9);
		Assert.True(scene.Tap("itemButtonGray1"));
		Assert.Equal(9, Coins());
		Assert.Equal("0", Speed());
		Assert.Null(Sprite("item1"));
		Assert.Contains("[sound] sound1", Printed().Split('\n'));
	}

	[Fact]
	public void AnUpgradeButtonTakesATapAnywhereTheScreenShowsIt()
	{
		Returning("CoinsMOY", 100);
		scene.Tap(24, 677); // itemButton1 spans game x -270 to -110, shown from pixel 0 to 189 of 640
		Assert.Equal(90, Coins());
	}

	[Fact]
	public void ABoughtHamsterShowsItsPlusSevenEachTurnOfItsWheel()
	{
		Returning("CoinsMOY", 100);
		scene.Tap("itemButton2");
		for (int frame = 0; !scene.Show().Contains("label +7 @"); frame++)
		{
			Assert.True(frame < 60 * 5, "no +7 in five seconds");
			scene.Frames(1);
		}
	}

	[Fact]
	public void PricesGrowByATenthAndAFifthTruncatedAndAreRebuiltFromTheSavedCounts()
	{
		Returning("CoinsMOY", 100);
		for (int i = 0; i < 3; i++)
		{
			scene.Tap("itemButton1");
		}
		// Prices 10, 12 and 14 are paid, leaving 64 coins. The next price label reads 17, and the
		// speed reads 3, one per item1.
		Assert.Equal(100 - 10 - 12 - 14, Coins());
		Assert.Contains("label 17 @ -190,34", scene.Show());
		Assert.Equal("3", Speed());

		// A new Returning relaunches with only the counts saved. From them the prices 17 and 144
		// are rebuilt.
		Returning("Item1NumberMOY", 3, "Item2NumberMOY", 2);
		scene.Frames(1);
		Assert.Contains("label 17 @ -190,34", scene.Show());
		Assert.Contains("label 144 @ -190,-106", scene.Show());
	}

	/// <summary>
	/// Each case saves a speed and a car type. One item1 buy adds one speed, so 4 becomes 5, and
	/// the test then expects that car and two of that wheel.
	/// </summary>
	[Theory]
	[InlineData(4, 0, "car", "bigWheel")]
	[InlineData(19, 1, "car1", "bigWheel")]
	[InlineData(79, 3, "car2", "bigWheel")]
	[InlineData(149, 4, "woodCar", "woodWheels")]
	[InlineData(299, 5, "policeCar", "bigWheel")]
	[InlineData(599, 6, "batCar", "bigWheel")]
	public void TheVanChangesWhenTheSpeedCrossesItsThreshold(int speeds, int carType, string car, string wheel)
	{
		Returning("CoinsMOY", 10, "SpeedsMOY", speeds, "CarTypeMOY", carType);
		scene.Tap("itemButton1");
		Assert.NotNull(Sprite(car));
		Assert.Equal(2, Shown(wheel));
	}
}
