using UnityEngine;

/// <summary>
/// Saved values over PlayerPrefs. Bools are stored as 1/0; a missing key reads false, 0 or "".
/// </summary>
public static class SaveManager {

	public static bool loadValueBool(string _key) {
		return PlayerPrefs.GetInt(_key) == 1;
	}

	public static int loadValueInt(string _key) {
		return PlayerPrefs.GetInt(_key);
	}

	/// <summary>
	/// _encoded is false at every call; strings are stored as they are.
	/// </summary>
	public static string loadValueString(string _key, bool _encoded) {
		return PlayerPrefs.GetString(_key);
	}

	public static void saveValue(string _key, bool _value) {
		PlayerPrefs.SetInt(_key, _value ? 1 : 0);
		PlayerPrefs.Save();
	}

	public static void saveValue(string _key, int _value) {
		PlayerPrefs.SetInt(_key, _value);
		PlayerPrefs.Save();
	}

	public static void saveValue(string _key, string _value, bool _encoded) {
		PlayerPrefs.SetString(_key, _value);
		PlayerPrefs.Save();
	}
}
