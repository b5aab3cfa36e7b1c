/*
 * Builds the tutorial scene, 12, by hand, wires every script's public fields by reflection, and
 * drives it with simulated presses and drags. A new player goes through the living room, kitchen,
 * bathroom and bedroom, and the test checks the reward, the saved steps and the move to level 1.
 * The second test shows that the skip button and the back action both store the passed flag and
 * leave for level 1. Each room's exit button appears only after that room's task is done, and
 * clicking it enables the next room through SledeciEkran.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TutorijalTest : Pomoc
{
	Camera kamera, hud;

	/// <summary>Scene 12 (the tutorial) as its scripts find it; the rooms follow one another through SledeciEkran.</summary>
	void Scena12()
	{
		// The root stays inactive until the end, so the scripts under it start only after every
		// reference below is set.
		var koren = new GameObject("Tutorijal");
		koren.SetActive(false);
		Transform t = koren.transform;
		kamera = Napravi<Camera>("Main Camera", t);
		kamera.tag = "MainCamera";
		hud = Napravi<Camera>("HudCamera", t);
		// The HUD camera sits at x = 100, so buttons placed relative to it by Dugme stay apart
		// from the world objects that the main camera sees.
		hud.transform.position = new Vector3(100, 0, 0);
		var zvuci = Napravi<ZvuciSve>("ZvuciSve", t);
		zvuci.Zvuci = Enumerable.Range(0, 50).Select(i => zvuci.gameObject.AddComponent<AudioSource>()).ToArray();
		Napravi<Komunikacija>("Komunikacija", t);
		var loader = new GameObject("loaderCeo");
		loader.transform.parent = t;
		loader.SetActive(false);
		loader.AddComponent<Loader>().loader_bar = new GameObject("bar").transform;
		Napravi<KontrolaTutorijala>("KontrolaTutorijala", t).loaderCeo = loader;
		Dugme("SkipTutorijalDugme", t, new Vector3(2, 4, 5));

		var energija = Napravi<KontrolaEnergijeTutorijal>("KontrolaEnergijeTutorijal", t);
		energija.strokaMat = new Material();
		// Every public DugmeSoba field gets its own object, named after the field.
		foreach (var f in typeof(KontrolaEnergijeTutorijal).GetFields().Where(f => f.FieldType == typeof(DugmeSoba)))
			f.SetValue(energija, Napravi<DugmeSoba>(f.Name, t));
		foreach (var d in t.GetComponentsInChildren<DugmeSoba>()) { d.gradColor = new Gradient(); d.crvenoSve.AddComponent<CrvenoZaDugme>(); d.crvenoSve.AddComponent<Animator>(); }
		var avatar = Napravi<KontrolaAnimacijaAvatara>("Avatar", t);
		avatar.niz_animacija = Enumerable.Range(0, 110).Select(i => new KontrolaAnimacijaAvatara.Animacija { duzina_animacije = 2 }).ToArray();

		var dnevna = Napravi<SobaDnevnaTutorijal>("0SobaDnevna", t);
		var kuhinja = Napravi<SobaKuhinjaTutorijal>("1SobaKuhinja", t);
		var kupatilo = Napravi<SobaKupatiloTutorijal>("2SobaKupatilo", t);
		var spavaca = Napravi<SpavacaSobaTutorijal>("3SobaSpavaca", t);
		// The rooms form a chain: living room, kitchen, bathroom, bedroom. The bedroom has no next
		// room and ends with the reward dialog and the loader.
		dnevna.SledeciEkran = kuhinja.gameObject;
		kuhinja.SledeciEkran = kupatilo.gameObject;
		kupatilo.SledeciEkran = spavaca.gameObject;
		Kolajder("StomakColl", t, new Vector3(0, -1, 5));
		dnevna.dugmeKuhinja = Dugme("KuhinjaSobaDugme", t, new Vector3(-2, -4, 5));
		Dugme("HranaJabuka", kuhinja.transform, new Vector3(2, -3, 5));
		kuhinja.pozicijaUsta.position = hud.transform.position + new Vector3(0, 1, 5);
		kuhinja.dugmeKupatilo = Dugme("KupatiloSobaDugme", t, new Vector3(-1, -4, 5));
		kupatilo.sapunTransform = Kolajder("SapunCeo", kupatilo.transform, new Vector3(2, 2, 5)).transform;
		kupatilo.tusTransform = Kolajder("TushCeo", kupatilo.transform, new Vector3(-2, 2, 5)).transform;
		// The shower is scaled down to 0.05, and its effect is a child 1.8 units ahead, rotated
		// 90° about x.
		kupatilo.tusTransform.localScale = Vector3.one * 0.05f;
		kupatilo.tushEfekat.transform.parent = kupatilo.tusTransform;
		kupatilo.tushEfekat.transform.localPosition = new Vector3(0, 0, 1.8f);
		kupatilo.tushEfekat.transform.rotation = Quaternion.Euler(90, 0, 0);
		kupatilo.tushEfekat.AddComponent<ParticleSystem>().collisionDistance = 1;
		kupatilo.tushEfekat.SetActive(false);
		// The foam template sits at z = 1000, out of view, and the bathroom clones it as
		// penaPrefab.
		var pena = Kolajder("Pena", t, new Vector3(0, 0, 1000));
		pena.AddComponent<proveraKolizijePena>();
		kupatilo.penaPrefab = pena;
		kupatilo.dugmeSpavaca = Dugme("SpavacaSobaDugme", t, new Vector3(0, -4, 5));
		Kolajder("LampaCela", spavaca.transform, new Vector3(3, 3, 5));
		spavaca.rewardDijalog = new GameObject("rewardDijalog");
		spavaca.rewardDijalog.transform.parent = t;
		Dugme("dialogGradient", spavaca.rewardDijalog.transform, new Vector3(0, 0, 6));
		spavaca.rewardDijalog.SetActive(false);
		spavaca.loaderCeo = loader;

		// Every public Camera field is set to the HUD camera, even one that is already set,
		// because the Camera check comes first. Every avatar field gets the avatar. Any array
		// still null becomes an empty array of its element type.
		foreach (var m in koren.GetComponentsInChildren<MonoBehaviour>())
			foreach (var f in m.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				object v = f.GetValue(m);
				if (f.FieldType == typeof(Camera)) f.SetValue(m, hud);
				else if (f.FieldType == typeof(KontrolaAnimacijaAvatara)) f.SetValue(m, avatar);
				else if (v == null && f.FieldType.IsArray) f.SetValue(m, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
		// Only the living room starts visible; the later rooms and every exit button are hidden
		// until the task before them is done.
		foreach (var d in new Component[] { kuhinja, kupatilo, spavaca, dnevna.dugmeKuhinja.transform, kuhinja.dugmeKupatilo.transform, kupatilo.dugmeSpavaca.transform })
			d.gameObject.SetActive(false);
		koren.SetActive(true);
	}

	GameObject Kolajder(string ime, Transform roditelj, Vector3 pozicija)
	{
		var g = new GameObject(ime);
		g.transform.parent = roditelj;
		g.transform.position = pozicija;
		g.AddComponent<BoxCollider>();
		return g;
	}
	/// <summary>
	/// Positions are offsets from the HUD camera, for example (2, 4, 5) becomes (102, 4, 5).
	/// </summary>
	GameObject Dugme(string ime, Transform roditelj, Vector3 pozicija) { return Kolajder(ime, roditelj, hud.transform.position + pozicija); }

	/// <summary>
	/// Projects the named object's position to screen pixels through the given camera;
	/// GameObject.Find sees only active objects.
	/// </summary>
	Vector3 Ekran(string ime, Camera k) { return k.WorldToScreenPoint(GameObject.Find(ime).transform.position); }
	/// <summary>
	/// Press and release happen on separate frames, so the scripts see both the down frame and the
	/// up frame.
	/// </summary>
	void Klik(string ime, Camera k)
	{
		Input.Press(Ekran(ime, k));
		Engine.Frame();
		Input.Release();
		Engine.Frame();
	}

	[Fact]
	public void NewPlayerGoesThroughTheFourRoomsGets50CoinsAndTheLoaderTakesHimToScene1()
	{
		// Loading level 12 now runs Scena12, so scene 0 leads into the hand-built tutorial.
		Engine.RegisterScene(12, Scena12);
		Scena0.Napravi();
		Engine.Seconds(2.6f);
		Assert.Equal(12, Application.loadedLevel);

		// The belly is held for 10 s, long enough for the kitchen button to appear.
		Input.Press(Ekran("StomakColl", kamera));
		Engine.Seconds(10f);
		Assert.True(GameObject.Find("KuhinjaSobaDugme") != null);
		Input.Release();
		Engine.Frame();
		Klik("KuhinjaSobaDugme", hud);
		Assert.True(GameObject.Find("1SobaKuhinja").activeSelf);

		Input.Press(Ekran("HranaJabuka", hud));
		Engine.Frame();
		// The apple is dragged to 0.2 units beside the mouth position at HUD + (0, 1, 5).
		Input.Move(hud.WorldToScreenPoint(hud.transform.position + new Vector3(0.2f, 1, 5)));
		Engine.Frame();
		Input.Release();
		Engine.Seconds(1.5f);
		Assert.Null(GameObject.Find("HranaJabuka"));
		Klik("KupatiloSobaDugme", hud);

		Engine.Seconds(8f);
		Vector3 sredina = new Vector3(Screen.width / 2, Screen.height / 2);
		// Dragging the soap to the screen centre leaves foam under drzacPene; ten frames of shower
		// over the same spot remove all of it.
		Input.Press(Ekran("SapunCeo", kamera));
		Engine.Frame();
		Input.Move(sredina);
		Engine.Frames(5);
		Input.Release();
		Engine.Frame();
		Assert.True(GameObject.Find("drzacPene").transform.childCount > 0);
		Input.Press(Ekran("TushCeo", kamera));
		Engine.Frame();
		Input.Move(sredina);
		Engine.Frames(10);
		Assert.Equal(0, GameObject.Find("drzacPene").transform.childCount);
		Input.Release();
		Engine.Seconds(2.2f);
		Klik("SpavacaSobaDugme", hud);

		// The lamp starts sleep, and sleep is over within 9 s.
		Klik("LampaCela", kamera);
		Assert.True(EnergyKontroler.spavaTrenutno);
		Engine.Seconds(9f);
		Assert.False(EnergyKontroler.spavaTrenutno);
		Engine.Seconds(4f);
		// 1050 is the balance expected after the 50-coin reward.
		Assert.Equal(1050, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(PlayerPrefs.HasKey("PresaoTutorijal"));
		// All eight keys, tutkorak1 to tutkorak8, must exist; the filtered list must equal the
		// full list, in order.
		Assert.Equal(Enumerable.Range(1, 8).Select(i => "tutkorak" + i), Enumerable.Range(1, 8).Select(i => "tutkorak" + i).Where(PlayerPrefs.HasKey));
		// Eight analytics events whose first argument starts with "Tutorijal:".
		Assert.Equal(8, AndroidJavaObject.CallsTo("LogujDogadjaj").Count(c => c.Args[0].ToString().StartsWith("Tutorijal:")));
		Klik("dialogGradient", hud);
		Engine.Frames(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));

		// With the passed flag saved, scene 0 now sends the player to level 1 instead of the
		// tutorial.
		Engine.Reset(folder);
		Scena0.Napravi();
		Engine.Seconds(2.8f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SkipAndBackSaveThePassedTutorialAndLeaveAtOnce()
	{
		// The scene is built directly, without going through scene 0.
		Scena12();
		Engine.Frame();
		Klik("SkipTutorijalDugme", hud);
		Assert.True(PlayerPrefs.HasKey("PresaoTutorijal"));
		Engine.Frames(3);
		Assert.Equal(1, Application.loadedLevel);

		Engine.Reset(folder);
		// The reset keeps prefs, so the flag set by the skip above is removed before the back
		// action is tested.
		PlayerPrefs.DeleteKey("PresaoTutorijal");
		Scena12();
		Engine.Frame();
		Nazad();
		Engine.Frames(2);
		Assert.True(PlayerPrefs.HasKey("PresaoTutorijal"));
		Assert.Equal(1, Application.loadedLevel);
		// Leaving early pays nothing: the balance reads as 1000 or is still unset.
		Assert.Equal(1000, PlayerPrefs.GetInt("brojKoina", 1000));
	}
}
