/*
 * Drags on the upgrade list. A vertical drag at y 511 moves the fourth gray button from -328 up
 * into 0 to 200 and back again. A sideways drag scrolls only a row holding more than three items.
 */
using System.Linq;
using Xunit;

public class ListTests : Play
{
	[Fact]
	public void TheUpgradeListScrollsUpAndDown()
	{
		Returning();
		Assert.Equal(-328, Sprite("itemButtonGray4").position.y, 0);

		scene.Drag(420, 511, 0, 10);
		Seconds(2);
		Assert.InRange(Sprite("itemButtonGray4").position.y, 0, 200);

		scene.Drag(420, 511, 0, -10);
		Seconds(2);
		Assert.Equal(-328, Sprite("itemButtonGray4").position.y, 0);
	}

	[Fact]
	public void ARowWithMoreThanThreeItemsScrollsSidewaysAndOthersStay()
	{
		Returning("Item1NumberMOY", 6, "Item2NumberMOY", 3);
		scene.Drag(420, 677, -10, 0);
		scene.Drag(420, 511, -10, 0);
		Seconds(2);

		float[] row1 = scene.Shown().FindAll(s => s.frameName == "itemBackground1").Select(s => s.position.x).ToArray();
		float[] row2 = scene.Shown().FindAll(s => s.frameName == "itemBackground2").Select(s => s.position.x).ToArray();
		Assert.InRange(row1[0], -408, -300);
		Assert.Equal(row1[0] + 640, row1[1]);
		// Row 2, with three items, keeps its one shown background at x 0. Row 1 has moved, and its
		// two shown backgrounds are 640 apart.
		Assert.Equal(new float[] { 0 }, row2);
	}
}
