/*
 * For each screen height, with the width at 9/16 of it, checks the scene Preloader picks. After a
 * minute, two number labels must share one row.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : Play
{
	[Theory]
	[InlineData(1136, "MainScene")]
	[InlineData(1024, "MainScenePad")]
	[InlineData(2048, "MainScenePadHD")]
	[InlineData(960, "MainScenePh4")]
	[InlineData(800, "MainScenePh4")]
	public void PreloaderPicksTheSceneByScreenHeightAndItStarts(int height, string sceneName)
	{
		// A height of 1136 gives a width of 639, since the integer product 10224 is divided by 16.
		scene = new Scene(height * 9 / 16, height, 4);
		Seconds(60);

		Assert.Contains("[scene] " + sceneName, Printed());
		Assert.Matches(@"label \d+ @ -?\d+,(\d+)\r?\nlabel \d+ @ -?\d+,\1\r?\n", scene.Show());
	}
}
