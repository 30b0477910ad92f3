using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the player's scene, on a save of its own, with what it prints kept.
public abstract class Play : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.GetTempFileName();
	protected Scene scene;

	protected Play()
	{
		// The console and PlayerPrefs.path are shared by the whole process, which is why parallel
		// test runs are disabled.
		Console.SetOut(output);
		PlayerPrefs.path = prefs;
		// Each test starts from an empty save in its own temporary file.
		PlayerPrefs.DeleteAll();
		// A fixed seed makes the random spawns repeat the same way on every run.
		UnityEngine.Random.seed = 1;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected void Launch(int latestVersion = 4)
	{
		scene = new Scene(640, 1136, latestVersion);
	}

	// A returning player: a first launch played past its start writes the save, then these
	// values are written over it, and the game starts again.
	protected void Returning(params object[] saved)
	{
		Launch();
		// Sixteen seconds takes the first launch past its intro, so the save exists before these
		// values are written over it.
		Seconds(16);
		// The arguments come in name, value pairs, and an odd count throws here.
		for (int i = 0; i < saved.Length; i += 2)
		{
			// Only int and float values work. A double such as 7900 without the f throws on the
			// float cast.
			if (saved[i + 1] is int)
			{
				EncryptedPlayerPrefs.SetInt((string)saved[i], (int)saved[i + 1]);
			}
			else
			{
				EncryptedPlayerPrefs.SetFloat((string)saved[i], (float)saved[i + 1]);
			}
		}
		// Clears the first launch's output so that Printed covers only the second launch.
		output.GetStringBuilder().Clear();
		Launch();
	}

	protected void Seconds(float seconds)
	{
		// The game runs at 60 frames a second and fractions of a frame are dropped, so 90.5 s
		// gives 5430 frames.
		scene.Frames((int)(seconds * 60));
	}

	protected string Label(string at)
	{
		// at is used inside a regex. A label that is not found gives an empty string, which makes
		// Coins throw.
		return Regex.Match(scene.Show(), "label (.*) @ " + at + "\r?\n").Groups[1].Value;
	}

	protected int Coins()
	{
		return int.Parse(Label("231,460"));
	}

	protected string Speed()
	{
		return Label("91,460");
	}

	protected OTSprite Sprite(string frameName)
	{
		return scene.Shown().Find(s => s.frameName == frameName);
	}

	protected string Printed()
	{
		return output.ToString();
	}
}
