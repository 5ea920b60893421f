// Stand-in for the PlayerPrefsX plugin: bools and int and float arrays kept in PlayerPrefs (a bool as 1 or 0, an array as comma-separated values).
using System;
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX {
	public static bool GetBool(string key, bool defaultValue){ return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1; }
	public static void SetBool(string key, bool value){ PlayerPrefs.SetInt(key, value ? 1 : 0); }
	public static int[] GetIntArray(string key){ return Array.ConvertAll(Split(key), s => int.Parse(s, CultureInfo.InvariantCulture)); }
	public static void SetIntArray(string key, int[] values){ Join(key, values); }
	public static float[] GetFloatArray(string key){ return Array.ConvertAll(Split(key), s => float.Parse(s, CultureInfo.InvariantCulture)); }
	public static void SetFloatArray(string key, float[] values){ Join(key, values); }

	private static string[] Split(string key){
		return PlayerPrefs.GetString(key).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
	}

	private static void Join<T>(string key, T[] values) where T : IFormattable {
		PlayerPrefs.SetString(key, string.Join(",", Array.ConvertAll(values, v => v.ToString(null, CultureInfo.InvariantCulture))));
	}
}
