// The start: builds scene 0 as Unity's player would load it, runs its frames and prints what the game did.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Engine.Reset();
		Scena0.Napravi();
		Console.WriteLine("Data folder: " + Application.persistentDataPath);
		Engine.Frame();
		Console.WriteLine("Scene 0 started; Java calls: " + string.Join(", ", AndroidJavaObject.Calls));
		for (int frejm = 0; frejm < 200 && Application.loadedLevel == 0; frejm++)
			Engine.Frame();
		Console.WriteLine("Language: " + PlayerPrefs.GetString("jezik") + " (after " + Time.realtimeSinceStartup.ToString("0.00") + " s)");
		Console.WriteLine(PlayerPrefs.HasKey("PresaoTutorijal") ? "Tutorial done: the loader loaded level " + Application.loadedLevel + ", time scale " + Time.timeScale
			: "New player: level " + Application.loadedLevel + " (the tutorial) loaded");
		foreach (string greska in Engine.Errors) Console.WriteLine("Error: " + greska);
	}
}

/// <summary>Scene 0 (0PrvaScena) as the player loads it: PrvaScena, its localiser and the loader object with Loader and its bar.</summary>
public static class Scena0
{
	public static PrvaScena Napravi()
	{
		var xml = new GameObject("xmlPrvaScena");
		xml.SetActive(false);
		var lokalizacija = xml.AddComponent<XMLMini>();
		lokalizacija.Tekstovi = new TextMesh[6];
		for (int i = 0; i < 6; i++)
		{
			var tekst = new GameObject("Tekst" + i);
			tekst.transform.parent = xml.transform;
			tekst.AddComponent<MeshRenderer>();
			lokalizacija.Tekstovi[i] = tekst.AddComponent<TextMesh>();
		}
		var loader = new GameObject("loader");
		loader.SetActive(false);
		var bar = new GameObject("loader_bar");
		bar.transform.parent = loader.transform;
		loader.AddComponent<Loader>().loader_bar = bar.transform;
		var scena = new GameObject("PrvaScena");
		scena.SetActive(false);
		var prva = scena.AddComponent<PrvaScena>();
		prva.loaderGame = loader;
		prva.xml = lokalizacija;
		xml.SetActive(true);
		scena.SetActive(true);
		return prva;
	}
}
