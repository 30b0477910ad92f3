// Stand-in for the Chartboost ad service's Unity binding: a plain stand-in, no ad is shown.
// As on the phone, an interstitial's screen covers the game: the scene's MainScript object goes
// to the background (OnApplicationPause true) and comes back (false) when it closes, here at once.
using System;
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		public static void init()
		{
			Console.WriteLine("[ads] init");
		}

		public static void showInterstitial(string location)
		{
			Console.WriteLine("[ads] interstitial " + (location ?? "Default") + " (no ad shown)");
			GameObject game = GameObject.Find("MainScript");
			game.SendMessage("OnApplicationPause", true);
			game.SendMessage("OnApplicationPause", false);
		}
	}
}
