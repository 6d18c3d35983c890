/*
 * Thin layer over Unity's PlayerPrefs that adds bools, stored as the ints 1 and 0, and passes ints
 * and strings straight through. A stored int other than 1, such as 2, reads back as false.
 */
using UnityEngine;

/// <summary>
/// PlayerPrefs with bools, which are stored as 1 or 0.
/// </summary>
public static class PlayerPrefsExtended {

	public static bool GetBool(string key, bool defaultValue){
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	public static void SetBool(string key, bool value){
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static int GetInt(string key){
		// An unsaved key gives 0.
		return PlayerPrefs.GetInt(key);
	}

	public static void SetInt(string key, int value){
		PlayerPrefs.SetInt(key, value);
	}

	public static string GetString(string key, string defaultValue = ""){
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static void SetString(string key, string value){
		PlayerPrefs.SetString(key, value);
	}
}
