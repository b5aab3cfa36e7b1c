// Small working replacement for the outside PlayerPrefsX script, written from its callers (SaveGame, the fridges, ToTiredDijalog, Bot_interfejs_Kuhinja).
using System;
using UnityEngine;

/// <summary>Bool and int arrays kept in PlayerPrefs as one string each, the values joined by '|'.</summary>
public static class PlayerPrefsX
{
	// Callers index up to defaultSize - 1, so a missing key or a shorter stored array is filled up to defaultSize with defaultValue; a longer one is kept whole.
	static T[] Ucitaj<T>(string key, T defaultValue, int defaultSize, Func<string, T> citaj)
	{
		string sacuvano = PlayerPrefs.GetString(key, "");
		string[] delovi = sacuvano == "" ? new string[0] : sacuvano.Split('|');
		var niz = new T[Math.Max(defaultSize, delovi.Length)];
		for (int i = 0; i < niz.Length; i++) niz[i] = i < delovi.Length ? citaj(delovi[i]) : defaultValue;
		return niz;
	}

	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) { return Ucitaj(key, defaultValue, defaultSize, d => d == "1"); }

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize) { return Ucitaj(key, defaultValue, defaultSize, d => int.TryParse(d, out int v) ? v : defaultValue); }

	public static bool SetBoolArray(string key, bool[] boolArray)
	{
		if (boolArray == null) return false;
		PlayerPrefs.SetString(key, string.Join("|", Array.ConvertAll(boolArray, b => b ? "1" : "0")));
		return true;
	}

	public static bool SetIntArray(string key, int[] intArray)
	{
		if (intArray == null) return false;
		PlayerPrefs.SetString(key, string.Join("|", intArray));
		return true;
	}
}
