// Stand-in for the Google Analytics plug-in: a plain stand-in that sends nothing.
using System;

public class GoogleAnalytics
{
	public static GoogleAnalytics instance = new GoogleAnalytics();

	public void LogScreen(string title)
	{
		Console.WriteLine("[analytics] screen " + title);
	}
}
