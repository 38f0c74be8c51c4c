/*
 * Each get and set of an int or string setting goes straight to PlayerPrefs under the same key.
 */
using UnityEngine;

public static class KTPlayerPrefs
{
	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static void SetInt(string key, int val)
	{
		PlayerPrefs.SetInt(key, val);
	}

	public static string GetString(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	public static void SetString(string key, string val)
	{
		PlayerPrefs.SetString(key, val);
	}
}
