// Stand-in for the PlayerPrefsX prefs helper: keeps a string array in PlayerPrefs under its key.
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetStringArray (string key, string[] stringArray)
	{
		PlayerPrefs.SetString (key, string.Join ("\n", stringArray));
	}
}
