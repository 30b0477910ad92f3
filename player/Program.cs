// The start: does for the game's scripts what the Unity player does. It loads the scene that
// Preloader picks, then plays the commands read from standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// Defaults are a 640 by 1136 screen and latest version 4. The test i + 1 < args.Length
		// means a flag always has its value, and a flag given last is ignored.
		int width = 640;
		int height = 1136;
		int latestVersion = 4;
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--screen")
			{
				// "--screen 750x1334" gives width 750 and height 1334. A value without an 'x'
				// throws here, outside the command loop's catch, so Main ends with that exception.
				string[] size = args[++i].Split('x');
				width = int.Parse(size[0]);
				height = int.Parse(size[1]);
			}
			else if (args[i] == "--latest-version")
			{
				latestVersion = int.Parse(args[++i]);
			}
		}

		Scene scene = new Scene(width, height, latestVersion);
		string line;
		// The loop ends at the end of input, at "quit", or once a frame sets
		// Application.isQuitting. Any of these leads on to scene.Quit.
		while (!Application.isQuitting && (line = Console.ReadLine()) != null)
		{
			// Empty entries are removed, so blank lines and runs of spaces are skipped or read as
			// single gaps.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			if (words[0] == "quit")
			{
				break;
			}
			try
			{
				Play(scene, words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is MissingMethodException)
			{
				Console.WriteLine("bad command: " + line);
			}
		}
		// PlayerPrefs.Save runs on every normal exit, so the save file is written after quit, end
		// of input, or an in-game quit.
		scene.Quit();
		return 0;
	}

	static float Number(string word)
	{
		// The invariant culture makes "1.5" parse the same whatever the machine's locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Play(Scene scene, string[] words)
	{
		float x;
		switch (words[0])
		{
		case "frames":
			scene.Frames(int.Parse(words[1]));
			break;
		case "seconds":
			// Frames run at 60 per second, so "seconds 1.5" plays 90 frames.
			scene.Frames((int)Math.Round(Number(words[1]) * 60));
			break;
		case "tap":
			// "tap 320 89" taps a screen point. A first word that isn't a number, as in "tap
			// bonusButton 3", taps that sprite by frame name, here three times.
			if (words.Length > 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
			{
				scene.Tap(x, Number(words[2]));
				break;
			}
			int times = words.Length > 2 ? int.Parse(words[2]) : 1;
			for (int i = 0; i < times; i++)
			{
				// Repeats stop at the first tap that finds no shown sprite.
				if (!scene.Tap(words[1]))
				{
					Console.WriteLine("no shown sprite " + words[1]);
					break;
				}
			}
			break;
		case "drag":
			scene.Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]));
			break;
		case "send":
			// The words after the method name are joined back with single spaces. "send Method"
			// alone passes the empty string.
			scene.Send(words[1], string.Join(" ", words, 2, words.Length - 2));
			break;
		case "key":
			// Only escape is accepted. Any other key name becomes a bad command through the
			// FormatException.
			if (words[1] != "escape")
			{
				throw new FormatException();
			}
			scene.Key(KeyCode.Escape);
			break;
		case "pause":
			scene.Pause(true);
			break;
		case "resume":
			scene.Pause(false);
			break;
		case "show":
			// Write is used, not WriteLine, because Show already ends each label and sprite line
			// with a newline.
			Console.Write(scene.Show());
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
	}
}
