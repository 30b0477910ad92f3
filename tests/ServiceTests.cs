/*
 * Tests saving, the stats database, ads, analytics and the command-line player. It covers progress
 * saved on a timer and on purchases and read back on the next launch, tampered values falling to
 * their defaults, and database writes on a schedule. It also checks the update screen for a newer
 * server version, and drives the back key and a misspelled phone message through Program.Main.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ServiceTests : Play
{
	/// <summary>
	/// Counts literal, non-overlapping occurrences in all output so far. Regex.Escape keeps the
	/// brackets in the printed text literal.
	/// </summary>
	int Count(string printed)
	{
		return Regex.Matches(Printed(), Regex.Escape(printed)).Count;
	}

	[Fact]
	public void ProgressIsSavedEveryFiveSecondsAndOnPurchasesAndRestoredOnTheNextLaunch()
	{
		Returning("CoinsMOY", 100, "TotalDistanceMOY", 1000000f, "SpeedsMOY", 40);
		// Reads taken at 4.9 and 5.1 seconds pin the save timer between them.
		float distance = EncryptedPlayerPrefs.GetFloat("UserDistanceMOY", 0);
		Seconds(4.9f);
		Assert.Equal(distance, EncryptedPlayerPrefs.GetFloat("UserDistanceMOY", 0));
		Seconds(0.2f);
		Assert.True(EncryptedPlayerPrefs.GetFloat("UserDistanceMOY", 0) > distance);

		scene.Tap("itemButton1");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("Item1NumberMOY", 0));
		int coins = Coins();
		scene.Quit();

		PlayerPrefs.path = PlayerPrefs.path; // the next read loads the file, as a new run of the app does
		Launch();
		scene.Frames(1);
		Assert.Equal(coins, Coins());
		// The saved speed of 40 plus one item1 reads 41 after the relaunch.
		Assert.Equal("41", Speed());
		Assert.NotNull(Sprite("item1"));
		// The item's price label shows 12, the price after one purchase, rebuilt from the saved
		// count.
		Assert.Contains("label 12 @ -190,34", scene.Show());
	}

	[Fact]
	public void ATamperedSavedValueReadsAsItsDefaultAndTheOthersStay()
	{
		Returning("CoinsMOY", 500, "Item1NumberMOY", 2);
		Assert.Equal(500, Coins());
		scene.Quit();

		// Plain PlayerPrefs changes the value but not its checksum. The coins read fails
		// verification and shows 0, while the saved item count still holds.
		PlayerPrefs.SetInt("CoinsMOY", 99999);
		Launch();
		Assert.Equal(0, Coins());
		Assert.NotNull(Sprite("item1"));
	}

	[Fact]
	public void StatsGoToTheDatabaseAtStartAtOneMinuteThenEveryThreeAndItsAnswersAreKept()
	{
		Launch();
		// The new row's id is taken from the db line the launch printed, and it must equal the
		// saved PlayerIDMOY.
		int id = int.Parse(Regex.Match(Printed(), @"\[db\] new player (\d+):").Groups[1].Value);
		Assert.Equal(id, EncryptedPlayerPrefs.GetInt("PlayerIDMOY", -1));

		scene.Send("CallUnityFromIOSToken", "push-token-1");
		Assert.Equal("push-token-1", EncryptedPlayerPrefs.GetString("DeviceTokenMOY", ""));
		Seconds(59.9f);
		// The first update falls between 59.9 and 60.1 seconds. Two have printed by 180.1 seconds,
		// and the third falls between 359.9 and 360.1.
		Assert.Equal(0, Count("[db] update player " + id + ":"));
		Seconds(0.2f);
		Assert.Equal(1, Count("[db] update player " + id + ":"));
		Assert.Contains("token=push-token-1", Printed());
		Seconds(120);
		Assert.Equal(2, Count("[db] update player " + id + ":"));
		Seconds(179.8f);
		Assert.Equal(2, Count("[db] update player " + id + ":"));
		Seconds(0.2f);
		Assert.Equal(3, Count("[db] update player " + id + ":"));
		// By 360.1 seconds, four reads of latest version 4 have printed.
		Assert.Equal(4, Count("[db] read: latest version 4"));
	}

	[Fact]
	public void AMisspelledMessageFromThePhoneIsABadCommandAndThePlayerStillSavesOnQuit()
	{
		// The prefs file is deleted first, so File.Exists afterwards shows that Quit wrote it.
		File.Delete(PlayerPrefs.path);
		// The misspelled method is reported as a bad command, and the loop reads on to "quit".
		Console.SetIn(new StringReader("send CallUnityFromIOSTokn tok\nquit\n"));
		// With no arguments, Main uses the 640 by 1136 screen and latest version 4.
		Assert.Equal(0, Program.Main(new string[0]));
		Assert.Contains("bad command: send CallUnityFromIOSTokn tok", Printed());
		Assert.True(File.Exists(PlayerPrefs.path));
	}

	[Fact]
	public void ANewerVersionOnTheServerShowsTheUpdateScreenWhoseButtonOpensTheStore()
	{
		// The server reports version 5, one above the 4 the other tests use.
		Launch(5);
		Seconds(12);
		string screen = scene.Show();
		Assert.Contains("label New version is available. Please update now! @", screen);
		Assert.Contains("label Update @", screen);
		// The coins label is not shown while the update screen is up.
		Assert.DoesNotContain("label 0 @ 231,460", screen);

		// A tap at the gas pedal point must not play sound6 while the update screen shows.
		scene.Tap(320, 89);
		Assert.DoesNotContain("[sound] sound6", Printed());
		Assert.True(scene.Tap("newVersion"));
		Assert.Contains("[url] market://details?id=com.lantanor.vanride", Printed());
	}

	[Fact]
	public void AnInterstitialAdFiveSecondsInAndEveryMinuteAnalyticsEveryMinute()
	{
		Launch();
		int tries = EncryptedPlayerPrefs.GetInt("UserTriesMOY", 0);
		// The first interstitial falls between 4.9 and 5.1 seconds, and the analytics screen log
		// between 59.9 and 60.1. Further interstitials follow at 65.1 and 125.1 seconds, a minute
		// apart.
		Seconds(4.9f);
		Assert.Equal(0, Count("[ads] interstitial"));
		Seconds(0.2f);
		Assert.Equal(1, Count("[ads] interstitial"));
		Seconds(54.8f);
		Assert.Equal(0, Count("[analytics] screen Main Menu"));
		Seconds(0.2f);
		Assert.Equal(1, Count("[analytics] screen Main Menu"));
		Seconds(5);
		Assert.Equal(2, Count("[ads] interstitial"));
		Seconds(60);
		Assert.Equal(3, Count("[ads] interstitial"));
		Assert.Equal(2, Count("[analytics] screen Main Menu"));
		Seconds(5);
		Assert.Equal(tries, EncryptedPlayerPrefs.GetInt("UserTriesMOY", 0)); // the ad's screen closing counts its try back
	}

	[Fact]
	public void TheBackKeyQuitsAndSavesAndComingBackFromTheBackgroundCountsATry()
	{
		Returning("CoinsMOY", 10);
		int tries = EncryptedPlayerPrefs.GetInt("UserTriesMOY", 0);
		// Going to the background and back counts one try. The upgrade tap that follows saves
		// progress, so the new count is read from the save.
		scene.Pause(true);
		scene.Pause(false);
		scene.Tap("itemButton1");
		Assert.Equal(tries + 1, EncryptedPlayerPrefs.GetInt("UserTriesMOY", 0));

		File.Delete(PlayerPrefs.path);
		// Escape after one second quits the game, so the loop ends before "show" and no label
		// prints. Quit still writes the prefs file.
		Console.SetIn(new StringReader("seconds 1\nkey escape\nshow\n"));
		Assert.Equal(0, Program.Main(new string[0]));
		Assert.DoesNotContain("label ", Printed());
		Assert.True(File.Exists(PlayerPrefs.path));
	}
}
