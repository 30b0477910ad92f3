// Stand-in for the game's native plug-in (MyNDK) and the stats database server it reports to:
// a plain stand-in keeping the players' rows in memory. Its answers come back to the scene's
// MainScript object through SendMessage, as the native side's UnitySendMessage would send them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MyNDK
{
	// The latest released version the server holds (the player's --latest-version).
	public static int latestVersion = 4;

	static readonly Dictionary<int, string> rows = new Dictionary<int, string>();

	public static void ReadFromDatabase()
	{
		Console.WriteLine("[db] read: latest version " + latestVersion);
		GameObject.Find("MainScript").SendMessage("CallUnityFromIOSCurrentVersion", latestVersion.ToString());
	}

	public static void WriteToDatabase(int playerID, int minutes, int tries, int version, int speeds, int distance, int clicks, string token)
	{
		bool isNew = playerID == -1;
		if (isNew)
		{
			playerID = rows.Count + 1;
			while (rows.ContainsKey(playerID))
			{
				playerID++;
			}
		}
		rows[playerID] = "minutes=" + minutes + " tries=" + tries + " version=" + version + " speed=" + speeds + " distance=" + distance + " clicks=" + clicks + " token=" + token;
		Console.WriteLine("[db] " + (isNew ? "new" : "update") + " player " + playerID + ": " + rows[playerID]);
		if (isNew)
		{
			GameObject.Find("MainScript").SendMessage("CallUnityFromIOS", playerID.ToString());
		}
	}
}
