// Stand-in for the community EncryptedPlayerPrefs script: a small working replacement.
// Each value is kept in PlayerPrefs beside a checksum made with the keys; a value whose
// checksum does not verify (a tampered save) reads as the default.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static string[] keys;

	static string Checksum(string key, string value)
	{
		byte[] data = Encoding.UTF8.GetBytes(string.Join("|", keys) + "|" + key + "|" + value);
		return Convert.ToHexString(SHA256.HashData(data));
	}

	static void Set(string key, string value)
	{
		PlayerPrefs.SetString(key + "_checksum", Checksum(key, value));
	}

	static bool Verified(string key, string value)
	{
		return PlayerPrefs.HasKey(key) && PlayerPrefs.GetString(key + "_checksum") == Checksum(key, value);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		Set(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static void SetFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
		Set(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
		Set(key, value);
	}

	public static int GetInt(string key, int defaultValue)
	{
		int value = PlayerPrefs.GetInt(key);
		return Verified(key, value.ToString(CultureInfo.InvariantCulture)) ? value : defaultValue;
	}

	public static float GetFloat(string key, float defaultValue)
	{
		float value = PlayerPrefs.GetFloat(key);
		return Verified(key, value.ToString(CultureInfo.InvariantCulture)) ? value : defaultValue;
	}

	public static string GetString(string key, string defaultValue)
	{
		string value = PlayerPrefs.GetString(key);
		return Verified(key, value) ? value : defaultValue;
	}
}
