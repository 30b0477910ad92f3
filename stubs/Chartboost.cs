// Stand-in for the Chartboost ad service's Unity binding: a plain stand-in, no ad is shown.
using System;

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
		}
	}
}
