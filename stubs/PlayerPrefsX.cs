// Stand-in for PlayerPrefsX, the add-on that keeps arrays in PlayerPrefs: an int array is one string, comma-separated.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX {
	public static int[] GetIntArray(string key) {
		string s = PlayerPrefs.GetString(key);
		return s == "" ? new int[0] : s.Split(',').Select(int.Parse).ToArray();
	}
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize) {
		int[] a = GetIntArray(key);
		return a.Length > 0 ? a : Enumerable.Repeat(defaultValue, defaultSize).ToArray();
	}
	public static void SetIntArray(string key, int[] intArray) => PlayerPrefs.SetString(key, string.Join(",", intArray));
}
