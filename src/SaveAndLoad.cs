/*
 * Thin wrappers over PlayerPrefs string keys; Load gives an empty string for a missing key.
 */
using UnityEngine;

public static class SaveAndLoad
{
	public static bool IsExist (string key)
	{
		return PlayerPrefs.HasKey (key);
	}

	public static string Load (string key)
	{
		return PlayerPrefs.GetString (key);
	}

	public static void Delete (string key)
	{
		PlayerPrefs.DeleteKey (key);
	}
}
