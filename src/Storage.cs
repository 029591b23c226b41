/*
 * Thin PlayerPrefs wrappers. GetInt returns 0 for a missing key, and Save flushes writes to disk.
 */
using UnityEngine;

public static class Storage
{
	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static float GetFloat(string key, float defaultValue)
	{
		return PlayerPrefs.GetFloat(key, defaultValue);
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}
}
