// Shared by the mini-game tests: the game's statics as a fresh app has them, a main camera, boxes the raycasts hit, taps at world points.
using UnityEngine;

public abstract class MiniIgra : Pomoc
{
	protected MiniIgra()
	{
		Komunikacija.Chartboost = false;
		Komunikacija.kupljenDoubleCoins = false;
		KrajIgrice.BrojSmrti = 1;
		EnergyKontroler.odigraoMiniIgricu = false;
		KontrolaProtokaKrozEkrane.izIgrica = false;
		CoinsKontroler.brojKoina = 100;
	}

	protected static void Kamera()
	{
		var k = new GameObject("Main Camera") { tag = "MainCamera" };
		k.AddComponent<Camera>();
		k.transform.position = new Vector3(0, 0, -10);
	}

	/// <summary>An object with a box collider at a world point, named as the game's raycasts look for it.</summary>
	protected static GameObject Kutija(string ime, float x, float y, Transform roditelj = null, bool okidac = false)
	{
		var g = new GameObject(ime);
		if (roditelj != null) g.transform.parent = roditelj;
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<BoxCollider>().isTrigger = okidac;
		return g;
	}

	/// <summary>A finger down on a world point for one frame, up the next.</summary>
	protected static void Tapni(Vector3 svet)
	{
		Input.Press(Camera.main.WorldToScreenPoint(svet));
		Engine.Frame();
		Input.Release();
		Engine.Frame();
	}
	protected static void Tapni(GameObject g) { Tapni(g.transform.position); }

	/// <summary>Runs frames while the condition holds, for at most a minute of play.</summary>
	protected static void Dok(System.Func<bool> uslov)
	{
		for (int i = 0; uslov(); i++)
		{
			if (i > 1800) throw new Xunit.Sdk.XunitException("still waiting after a minute");
			Engine.Frame();
		}
	}

	/// <summary>The loader object of every mini-game scene, off until a way out turns it on.</summary>
	protected static GameObject Loader()
	{
		var l = Napravi<Loader>("Loader").gameObject;
		l.SetActive(false);
		return l;
	}

	/// <summary>What scene 1 keeps alive that the mini-games talk to: the Java bridge and Play Games.</summary>
	protected static Komunikacija Most()
	{
		var kom = Napravi<Komunikacija>("Komunikacija");
		kom.googleSkripta = Napravi<GPlaySkripta>("GooglePlay");
		Object.DontDestroyOnLoad(kom.googleSkripta.gameObject);
		return kom;
	}
}
