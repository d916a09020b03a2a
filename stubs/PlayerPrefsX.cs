// Stand-in for PlayerPrefsX (a community script, outside code): arrays kept in PlayerPrefs as
// text; a missing key reads as an empty array.
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetStringArray (string key, string[] values) { PlayerPrefs.SetString (key, string.Join ("|", values)); }

	public static void SetIntArray (string key, int[] values) { PlayerPrefs.SetString (key, string.Join ("|", values)); }

	public static int[] GetIntArray (string key)
	{
		string text = PlayerPrefs.GetString (key);
		return text == "" ? new int[0] : Array.ConvertAll (text.Split ('|'), int.Parse);
	}
}
