/*
 * Builds scene 1's rooms, needs, pet and dialogs by hand, wires the rooms to the shared pet,
 * energy controller and HUD camera through reflection, and drives them with taps, drags,
 * microphone samples and clock steps from Engine. Each test checks the pet animator's
 * BrojAnimacije integer, need texts and values, PlayerPrefs, static flags and which objects are
 * active. Na picks the camera by an object's x: anything placed past x = 50 is seen by the HUD
 * camera, the rest by the main one. A restart is played by Engine.Reset on the same folder
 * followed by Scena, and the sleep test relies on PlayerPrefs written before it still being read
 * after.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The room jobs (J13–J21) in scene 1's objects as the rooms find them, driven by presses on the screen.</summary>
public class SobeTest : Pomoc
{
	Camera kam, hud;
	Komunikacija java;
	EnergyKontroler ek;
	KontrolaAnimacijaAvatara pet;
	ZvuciSve zvuci;
	ThinkBubbles misli;
	DugmiciSredina dugmici;
	DnevnaSoba dnevna;
	KuhinjaSoba kuhinja;
	KupatiloSoba kupatilo;
	SpavacaSoba spavaca;
	KontrolaHrane hrana;
	ToTiredDijalog umoran;
	GameObject[] ekrani;

	/// <summary>
	/// BrojAnimacije on the pet's animator, compared against entry numbers of niz_animacija.
	/// </summary>
	int Animacija => pet.avatarAnimator.GetInteger("BrojAnimacije");
	/// <summary>
	/// The mouth is placed at (100, 1.5, 0), on the HUD side, so food drags end at its HUD-camera
	/// screen point.
	/// </summary>
	Vector2 Usta => hud.WorldToScreenPoint(kuhinja.pozicijaUsta.position);

	/// <summary>
	/// Scene 1: the 3D and HUD cameras, the Java bridge, sounds, think bubbles, the needs with the room buttons as their bars, the pet with
	/// its body colliders and its ear, and the router with the four rooms, the kitchen plates, the panels and the dialogs.
	/// The first frame opens the living room (the bedroom for a pet left asleep); then the room button of soba is tapped.
	/// </summary>
	void Scena(string soba = null)
	{
		Komunikacija.mozeMic = true;
		// Static flags outlive each test instance, so each is cleared before the scene is built.
		Komunikacija.Chartboost = Komunikacija.imaVideoReklame = SpavacaSoba.spavaAvatar = slusanjeIsmaranje.snima = KontrolaDijaloga.DijalogPrikazan = KontrolaProtokaKrozEkrane.izIgrica = false;
		// Cameras at x = 0 and x = 100, both 10 units back from the z = 0 plane where the
		// colliders sit.
		kam = Kamera("Main Camera", 0);
		kam.gameObject.tag = "MainCamera";
		hud = Kamera("HUDKamera", 100);
		java = Napravi<Komunikacija>("Komunikacija");
		ek = EnergyKontrolerTest.Energija();
		// Hidden at the start so the shower test can see it turn on.
		ek.coinReward.SetActive(false);
		zvuci = Napravi<ZvuciSve>("ZvuciSve");
		// Sixty-two sources on the sound object; J13 checks index 24.
		zvuci.Zvuci = Enumerable.Range(0, 62).Select(_ => zvuci.gameObject.AddComponent<AudioSource>()).ToArray();

		pet = Napravi<KontrolaAnimacijaAvatara>("Avatar");
		// Eighty entries, each one second long, none returning to idle unless a test changes it,
		// as J15 does for entry 31.
		pet.niz_animacija = Enumerable.Range(0, 80).Select(i => new KontrolaAnimacijaAvatara.Animacija { brojka_animacije = i, duzina_animacije = 1, vraca_se_u_idle = false }).ToArray();
		// Body colliders span world x -1.2 to 1.2 and y -1.2 to 2.4 around the origin, all seen
		// through the main camera.
		foreach (var (ime, x, y) in new[] { ("GlavaColl", 0f, 1.2f), ("NosColl", 0f, 2.4f), ("StomakColl", 0f, 0f), ("LevaRukaColl", -1.2f, 0f), ("DesnaRukaColl", 1.2f, 0f), ("LevaNogaColl", -0.6f, -1.2f), ("DesnaNogaColl", 0.6f, -1.2f) })
			Kutija(ime, pet.ceoAvatar, x, y);
		// Built inactive by hand so its microphone script, audio source and links exist before it
		// wakes; its activeSelf is what the J15 tests read as listening.
		var uho = new GameObject("Slushanje");
		uho.SetActive(false);
		var slusanje = uho.AddComponent<slusanjeIsmaranje>();
		slusanje.MikrofonSkripta = uho.AddComponent<MicControlC>();
		slusanje.MikrofonSkripta.izvor = uho.AddComponent<AudioSource>();
		slusanje.kontrolaAnimacija = pet;
		slusanje.AvatarAnimator = pet.avatarAnimator;
		pet.objekatZaSlushanje = uho;
		misli = Napravi<ThinkBubbles>("ThinkBubbles");
		// Six inactive bubbles; the tests check indices 0, 1, 2, 3 and 5.
		misli.thinkBubblesGame = Prazni(6, misli.transform);
		misli.slushanjeObjekat = uho;

		// The four room buttons come from the energy controller; renaming them to <room>SobaDugme
		// is what lets Scena(soba) and Tapni find them.
		var bars = new[] { ek.dnevnaDugme, ek.kuhinjaDugme, ek.kupatiloDugme, ek.spavacaDugme };
		string[] sobe = { "Dnevna", "Kuhinja", "Kupatilo", "Spavaca" };
		for (int i = 0; i < 4; i++)
		{
			bars[i].name = sobe[i] + "SobaDugme";
			// All four start on one HUD spot; J20 checks where the layout moves them.
			bars[i].transform.position = new Vector3(100, -4.4f, 0);
			bars[i].gameObject.AddComponent<BoxCollider>();
			bars[i].crvenoSve.SetActive(false);
		}
		dugmici = Povezi(Napravi<DugmiciSredina>("DugmiciEnergije"));
		dugmici.dugmiciEnergija = bars.Select(b => b.transform).ToArray();
		dugmici.procentiAnimatori = bars.Select(b => b.gameObject.AddComponent<Animator>()).ToArray();

		var ruter = Napravi<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		ruter.DecorEkrani = new GameObject[0];
		ruter.kontrolaAnimacija = pet;
		ruter.ceoAvatar = pet.ceoAvatar;
		ruter.kontrolaFullScreen = Napravi<KontrolaFullScreenEkrana>("KontrolaFullScreen");
		// Twenty-three blank inactive panels; J14 checks index 5 and J21 checks index 16.
		ekrani = ruter.kontrolaFullScreen.ekraniFullScreen = Prazni(23, ruter.kontrolaFullScreen.transform);
		ruter.kontrola3D = Napravi<KontrolaEkrana3D>("Kontrola3D");
		var sve3D = ruter.kontrola3D.sve3D.transform;
		// With sve3D off, the rooms made under it do not wake while their fields are filled below.
		sve3D.gameObject.SetActive(false);
		dnevna = Povezi(Napravi<DnevnaSoba>("0SobaDnevna", sve3D));
		kuhinja = Povezi(Napravi<KuhinjaSoba>("1SobaKuhinja", sve3D));
		kupatilo = Povezi(Napravi<KupatiloSoba>("2SobaKupatilo", sve3D));
		spavaca = Povezi(Napravi<SpavacaSoba>("3SobaSpavaca", sve3D));
		// The router's 3D list is in room order, matching the 0 to 3 prefixes of the rooms' names.
		ruter.kontrola3D.sobe3D = new[] { dnevna.gameObject, kuhinja.gameObject, kupatilo.gameObject, spavaca.gameObject };
		pet.spavacaSoba = spavaca.gameObject;
		dnevna.animatoriDelovi = Prazni(3, dnevna.transform).Select(g => g.AddComponent<Animator>()).ToArray();
		// Living-room pieces on the main-camera side, one in each of three corners.
		foreach (var (ime, x, y) in new[] { ("Kasetofon", -2f, 3.5f), ("Klavir", 2f, 3.5f), ("Konzola", -2f, -3.5f) })
			Kutija(ime, dnevna.transform, x, y);
		Kutija("SholjaColl", kupatilo.transform, -2f, 3.5f);
		Kutija("LampaCela", spavaca.transform, 2f, 3.5f);
		// The soap and shower transforms Napravi created are named, placed low in the bathroom and
		// given colliders so drags can start on them.
		foreach (var (t, ime, x) in new[] { (kupatilo.sapunTransform, "SapunCeo", 1.8f), (kupatilo.tusTransform, "TushCeo", -1.8f) })
		{
			t.name = ime;
			t.position = new Vector3(x, -3.5f, 0);
			t.gameObject.AddComponent<BoxCollider>();
		}
		// The foam prefab gets the script that receives the shower's particle collisions in J18.
		kupatilo.penaPrefab.AddComponent<proveraKolizijePena>();

		ruter.kontrolaDijaloga = Napravi<KontrolaDijaloga>("KontrolaDijaloga");
		var dijalozi = ruter.kontrolaDijaloga.gameObject;
		// The dialog root stays off while slot 2 is swapped for the tired dialog and its two
		// buttons are added, then comes back on.
		dijalozi.SetActive(false);
		ruter.kontrolaDijaloga.dijaloziSvi = Prazni(18, dijalozi.transform);
		umoran = Povezi(Napravi<ToTiredDijalog>("2ToTiredDijalog", dijalozi.transform));
		// The tired dialog itself stays hidden until the pet is tired and a feature is tapped.
		umoran.gameObject.SetActive(false);
		ruter.kontrolaDijaloga.dijaloziSvi[2] = umoran.gameObject;
		// World x of 100 and 101.8 puts both dialog buttons on the HUD side.
		Kutija("PotionDugme", umoran.transform, 100, 0);
		Kutija("xDugme", umoran.transform, 101.8f, 2.5f);
		dijalozi.SetActive(true);

		var hudSobe = Napravi<KontrolaEkranaHUD>("KontrolaHUD");
		ruter.kontrolaHUD = hudSobe;
		hudSobe.sobe2D = Prazni(4, hudSobe.transform);
		hrana = Napravi<KontrolaHrane>("KontrolaHrane2", hudSobe.sobe2D[1].transform);
		// Four active plates at x = 98.6, 100, 101.4 and 102.8, y = -2.5, in the kitchen's HUD
		// room.
		hrana.TanjiriHolderiHrane = Prazni(4, hudSobe.sobe2D[1].transform).Select((g, i) => { g.SetActive(true); g.transform.position = new Vector3(98.6f + 1.4f * i, -2.5f, 0); return g.transform; }).ToArray();
		// Six foods, HranaDrinks0 to 5, made without a parent, far off at y = 100 and inactive;
		// J16 finds them seated on plates.
		hrana.hraneSve = Enumerable.Range(0, 6).Select(i => { var t = Kutija("HranaDrinks" + i, null, 0, 100); t.gameObject.SetActive(false); return t; }).ToArray();
		// One plate checker per plate, each in the kitchen and pointed at its plate.
		kuhinja.tanjiriSvi = hrana.TanjiriHolderiHrane.Select(t => { var p = Napravi<ProveraHranaNaTanjiru>("Tanjir", kuhinja.transform); p.tanjir = t; return p.gameObject; }).ToArray();
		kuhinja.tanjiriAnim = new Animator[0];
		kuhinja.avatarAnim = pet.avatarAnimator;
		kuhinja.pozicijaUsta.position = new Vector3(100, 1.5f, 0);
		Engine.Frame();
		// The room button is tapped only after that first frame has opened the starting room.
		if (soba != null) Tapni(soba + "SobaDugme");
	}

	static Camera Kamera(string ime, float x)
	{
		var c = new GameObject(ime).AddComponent<Camera>();
		c.transform.position = new Vector3(x, 0, -10);
		return c;
	}
	/// <summary>
	/// The parent is set before the world position, so x and y are world coordinates whatever the
	/// parent.
	/// </summary>
	static Transform Kutija(string ime, Transform roditelj, float x, float y)
	{
		var g = new GameObject(ime);
		g.transform.parent = roditelj;
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<BoxCollider>();
		return g.transform;
	}
	/// <summary>The inspector links a room holds to the scene's pet, needs, HUD camera and pet body.</summary>
	T Povezi<T>(T c) where T : Component
	{
		// Overwrites fields whatever they already hold, and every camera field gets the HUD camera
		// rather than the main one.
		foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(KontrolaAnimacijaAvatara)) f.SetValue(c, pet);
			else if (f.FieldType == typeof(EnergyKontroler)) f.SetValue(c, ek);
			else if (f.FieldType == typeof(Camera)) f.SetValue(c, hud);
			else if (f.Name == "ceoAvatar") f.SetValue(c, pet.ceoAvatar);
		return c;
	}

	/// <summary>
	/// Objects past x = 50 belong to the HUD camera's side.
	/// </summary>
	Vector2 Na(Transform t) => (t.position.x > 50 ? hud : kam).WorldToScreenPoint(t.position);
	void Tapni(string ime)
	{
		Input.Press(Na(GameObject.Find(ime).transform));
		Engine.Frame();
		Input.Release();
		Engine.Frame();
	}
	/// <summary>Presses on t, moves to kraj over a few frames, holds there for drzi frames and lets go.</summary>
	void Vuci(Transform t, Vector2 kraj, int drzi = 1)
	{
		Vector2 p = Na(t);
		Input.Press(p);
		Engine.Frame();
		// Four equal steps, so a 200-pixel drag moves 50 pixels a frame; the whole drag spans 6 +
		// drzi frames.
		for (int i = 1; i <= 4; i++)
		{
			Input.Move(Vector2.Lerp(p, kraj, i / 4f));
			Engine.Frame();
		}
		Engine.Frames(drzi);
		Input.Release();
		Engine.Frame();
	}
	/// <summary>
	/// 16 000 samples per second of a sine stepping 0.2 radians per sample, scaled by jacina:
	/// Glas(0.5f, 0.3f) is 8 000 samples peaking at 0.3, and jacina 0 gives silence.
	/// </summary>
	static float[] Glas(float sekunde, float jacina) => Enumerable.Range(0, (int)(16000 * sekunde)).Select(i => jacina * MathF.Sin(i * 0.2f)).ToArray();

	[Fact]
	public void J13_TappingTheLimbsAndNoseTicklingTheBellyAndSlappingTheHeadPlayThePetsAnimations()
	{
		Scena();
		Tapni("LevaRukaColl");
		Assert.Equal(31, Animacija);
		// The nose runs 51, then 52 with its effect on, then 53 once the effect is gone.
		Tapni("NosColl");
		Assert.Equal(51, Animacija);
		Engine.Seconds(0.2f);
		Assert.Equal(52, Animacija);
		Assert.True(pet.nosEfekat.activeSelf);
		Engine.Seconds(1f);
		Assert.Equal(53, Animacija);
		Assert.False(pet.nosEfekat.activeSelf);

		// Held on the belly without moving for two seconds: petting, 21 and sound 24; on release
		// both stop, 3 plays and the living room's need reads 21%.
		Input.Press(Na(GameObject.Find("StomakColl").transform));
		Engine.Seconds(2f);
		Assert.True(DnevnaSoba.mazisGa);
		Assert.Equal(21, Animacija);
		Assert.True(zvuci.Zvuci[24].isPlaying);
		Input.Release();
		Engine.Seconds(2f);
		Assert.False(DnevnaSoba.mazisGa || zvuci.Zvuci[24].isPlaying);
		Assert.Equal(3, Animacija);
		Assert.Equal("21%", ek.dnevnaDugme.energijaText.text);

		// A head tap plays 28; a 200-pixel drag over the head leaves it at 28, and the next tap
		// plays 27.
		Tapni("GlavaColl");
		Assert.Equal(28, Animacija);
		var glava = GameObject.Find("GlavaColl").transform;
		Vuci(glava, Na(glava) + new Vector2(200, 0));
		Assert.Equal(28, Animacija);
		Tapni("GlavaColl");
		Assert.Equal(27, Animacija);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J14_TheLivingRoomHintsAnUnvisitedFeatureAndTheConsoleOpensTheMiniGames()
	{
		Scena();
		// After 4.6 s the first unvisited feature pulses on part 0 with bubble 3 and no chest; 3 s
		// later both have stopped.
		Engine.Seconds(4.6f);
		Assert.True(dnevna.animatoriDelovi[0].GetBool("pulsira1"));
		Assert.True(misli.thinkBubblesGame[3].activeSelf);
		Assert.False(dnevna.kovceg.activeSelf);
		Engine.Seconds(3f);
		Assert.False(dnevna.animatoriDelovi[0].GetBool("pulsira1") || misli.thinkBubblesGame[3].activeSelf);

		Tapni("Konzola");
		Assert.True(ekrani[5].activeSelf);
		Assert.False(dnevna.gameObject.activeInHierarchy);
		// The console tap stores UsaoMiniGames, the key the next J14 test sets to move the hints
		// past this feature.
		Assert.True(PlayerPrefs.HasKey("UsaoMiniGames"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J14_ANeedIsHintedBeforeAnyFeatureTheNextFeaturesComeInOrderTheClockShowsTheTimeAndTheChestAnAd()
	{
		// Kitchen at 20 is hinted before any feature: bubble 1 shows and part 1 does not pulse.
		PlayerPrefs.SetInt("EnergijaKuhinja", 20);
		PlayerPrefs.SetString("UsaoMiniGames", "aaa");
		Scena();
		var sat = Napravi<SatSkripta>("Sat");
		Engine.Seconds(2.1f);
		// The ad check is asked once within 2.1 s; answering "ima" brings up the chest.
		Assert.Single(AndroidJavaObject.CallsTo("ProveriVideoReklame"));
		java.ProverioReklame("ima");
		Engine.Seconds(2.5f);
		Assert.True(misli.thinkBubblesGame[1].activeSelf);
		Assert.False(dnevna.animatoriDelovi[1].GetBool("pulsira2"));
		Assert.True(dnevna.kovceg.activeSelf);
		// The minute hand turns 6° per minute, so 30 minutes past sits at 180°; now and two
		// seconds earlier are both tried in case the minute turned over in between.
		Assert.Contains(new[] { DateTime.Now, DateTime.Now.AddSeconds(-2) }, t => Math.Abs(6 * t.Minute - sat.KazaljkaMinuti.localRotation.eulerAngles.z) < 0.1f);

		// The piano plays 54 and opens room 10 after 3.4 s.
		Tapni("Klavir");
		Assert.True(dnevna.klavirGame.activeSelf);
		Assert.Equal(54, Animacija);
		Engine.Seconds(3.4f);
		Assert.Equal(10, KontrolaProtokaKrozEkrane.kojaSoba);
		Assert.False(dnevna.gameObject.activeInHierarchy);

		// Restarted without the kitchen need: part 2 pulses with bubble 5, and the cassette opens
		// room 9.
		PlayerPrefs.DeleteKey("EnergijaKuhinja");
		Engine.Reset(folder);
		Scena();
		Engine.Seconds(4.6f);
		Assert.True(dnevna.animatoriDelovi[2].GetBool("pulsira3"));
		Assert.True(misli.thinkBubblesGame[5].activeSelf);
		Tapni("Kasetofon");
		Assert.Equal(9, KontrolaProtokaKrozEkrane.kojaSoba);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J14_ABubbleCutShortByADialogDoesNotStopTheLaterHints()
	{
		// Bedroom at 20 shows bubble 2; the piano tap brings up the tired dialog, closing it hides
		// the bubble, and 12 s later the bubble is back.
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 20);
		Scena();
		Engine.Seconds(4.6f);
		Assert.True(misli.thinkBubblesGame[2].activeSelf);
		Tapni("Klavir");
		Tapni("xDugme");
		Assert.False(misli.thinkBubblesGame[2].activeSelf);
		Engine.Seconds(12f);
		Assert.True(misli.thinkBubblesGame[2].activeSelf);
	}

	[Fact]
	public void J15_AfterAnAnimationThePetListensAndSaysBackWhatItHeardAndATapStopsIt()
	{
		Scena();
		// Entry 31 now returns to idle, so once its one-second length is over the pet starts
		// listening.
		pet.niz_animacija[31].vraca_se_u_idle = true;
		Tapni("LevaRukaColl");
		Engine.Seconds(1.1f);
		Assert.True(pet.objekatZaSlushanje.activeSelf);
		// Half a second of a 0.3 sine makes it record and play 74; half a second of silence ends
		// the take and 9 plays; a second later listening stops and 3 plays.
		Microphone.Feed(Glas(0.5f, 0.3f));
		Engine.Seconds(0.5f);
		Assert.True(slusanjeIsmaranje.snima);
		Assert.Equal(74, Animacija);
		Microphone.Feed(Glas(0.5f, 0f));
		Engine.Seconds(1f);
		Assert.Equal(9, Animacija);
		Engine.Seconds(1f);
		Assert.False(pet.objekatZaSlushanje.activeSelf);
		Assert.Equal(3, Animacija);

		Tapni("LevaRukaColl");
		Engine.Seconds(1.1f);
		Assert.True(pet.objekatZaSlushanje.activeSelf);
		// Tapping the console while the pet listens turns listening off.
		Tapni("Konzola");
		Assert.False(pet.objekatZaSlushanje.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J15_AHungryPetDoesNotListen()
	{
		// Kitchen at 20 keeps the pet from listening after entry 31, and 4 plays instead.
		PlayerPrefs.SetInt("EnergijaKuhinja", 20);
		Scena();
		pet.niz_animacija[31].vraca_se_u_idle = true;
		Tapni("LevaRukaColl");
		Engine.Seconds(1.1f);
		Assert.False(pet.objekatZaSlushanje.activeSelf);
		Assert.Equal(4, Animacija);
	}

	[Fact]
	public void J16_FoodDraggedFromAPlateToTheMouthFeedsThePetAndItsTwoPortionsLeaveThePlateToTheNextFood()
	{
		// Kitchen at 50; each meal adds 10, so 60 after the first and 70 after the second.
		PlayerPrefs.SetInt("EnergijaKuhinja", 50);
		Scena("Kuhinja");
		var prva = hrana.hraneSve[0];
		var tanjir = prva.parent;
		Vuci(prva, Usta);
		Engine.Frame();
		Assert.Equal(56, Animacija);
		Assert.Equal(60, ek.VratiEnergijuKuhinja());
		Assert.True(prva.gameObject.activeSelf);
		// After one meal the food goes back to its plate and stays visible.
		Assert.Equal(tanjir.position, prva.position);

		Vuci(prva, Usta);
		Engine.Seconds(2f);
		Assert.Equal("70%", ek.kuhinjaDugme.energijaText.text);
		Assert.False(prva.gameObject.activeSelf);
		// Two meals use up the first food: plate 0 now holds HranaDrinks3 and plate 3 shows its
		// empty marker.
		Assert.Equal("HranaDrinks3", tanjir.GetChild(0).name);
		Assert.False(kuhinja.tanjiriSvi[0].GetComponent<ProveraHranaNaTanjiru>().prazno.activeSelf);
		Assert.True(kuhinja.tanjiriSvi[3].GetComponent<ProveraHranaNaTanjiru>().prazno.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J16_AfterAnArrowAFoodEatenUpIsReplacedByOneNotYetOnAPlate()
	{
		PlayerPrefs.SetInt("EnergijaKuhinja", 50);
		Scena("Kuhinja");
		// After the left arrow, the second food eaten up is replaced by HranaDrinks4, while
		// HranaDrinks3 stays on plate 3.
		hrana.StrelicaLevo();
		var druga = hrana.hraneSve[1];
		var tanjir = druga.parent;
		Vuci(druga, Usta);
		Engine.Seconds(2f);
		Vuci(druga, Usta);
		Assert.Equal("HranaDrinks4", tanjir.GetChild(0).name);
		Assert.Equal(hrana.TanjiriHolderiHrane[3], hrana.hraneSve[3].parent);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J16_ThePetStillBurpsAfterAPotionHasCountedAsAMeal()
	{
		Scena("Kuhinja");
		// Three meals, a potion counted as a meal, then one more: 57 plays 1.05 s later.
		for (int i = 0; i < 3; i++) pet.PojeoHranu();
		pet.PojeoHranuPotion();
		pet.PojeoHranu();
		Engine.Seconds(1.05f);
		Assert.Equal(57, Animacija);
	}

	[Fact]
	public void J16_APetThatNeedsTheToiletOrIsFullRefusesFoodAndFoodDroppedAwayFromTheMouthGoesBack()
	{
		// Bathroom at 5: food is refused with 72 and bubble 0, the kitchen stays at 45 and the
		// food returns to its spot.
		PlayerPrefs.SetInt("EnergijaKupatilo", 5);
		Scena("Kuhinja");
		var prva = hrana.hraneSve[0];
		Vector3 mesto = prva.position;
		Vuci(prva, Usta);
		Assert.Equal(72, Animacija);
		Assert.True(misli.thinkBubblesGame[0].activeSelf);
		Assert.Equal(45, ek.VratiEnergijuKuhinja());
		Assert.Equal(mesto, prva.position);

		Engine.Reset(folder);
		PlayerPrefs.SetInt("EnergijaKupatilo", 65);
		// A full kitchen at 100 also refuses with 72; a drag 300 pixels up, away from the mouth,
		// sends the food back too.
		PlayerPrefs.SetInt("EnergijaKuhinja", 100);
		Scena("Kuhinja");
		prva = hrana.hraneSve[0];
		Vuci(prva, Usta);
		Assert.Equal(72, Animacija);
		Assert.True(prva.gameObject.activeSelf);
		Assert.Equal(mesto, prva.position);
		Vuci(prva, Na(prva) + new Vector2(0, 300));
		Assert.Equal(mesto, prva.position);
		Assert.Equal(100, ek.VratiEnergijuKuhinja());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J17_APetThatNeedsToGoUsesTheToiletAsTheBathroomOpensAndComesOutDirtyWithTheBathroomAt80()
	{
		// Bathroom at 20: entering plays 63 at once; the door stays shut at first with dirt alpha
		// 0.9, and 7 s later it opens with the bathroom at 80%, the need cleared and the pet
		// dirty.
		PlayerPrefs.SetInt("EnergijaKupatilo", 20);
		Scena("Kupatilo");
		Assert.Equal(63, Animacija);
		Engine.Seconds(0.4f);
		Assert.False(pet.vrataAnim.GetBool("VrataOtvorena"));
		Assert.Equal(0.9f, ek.strokaMat.color.a, 3);
		Engine.Seconds(7f);
		Assert.True(pet.vrataAnim.GetBool("VrataOtvorena"));
		Assert.Equal("80%", ek.kupatiloDugme.energijaText.text);
		Assert.False(EnergyKontroler.pishkiMuSe);
		Assert.True(EnergyKontroler.prljavJe);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J17_TheToiletTappedInNeedStartsAVisitLegTapsPlayWhilePoopingAndLeavingCutsItShort()
	{
		Scena("Kupatilo");
		Assert.Equal(3, Animacija);
		// Backdating the exit time by 10 hours and resuming brings the bathroom into need, so the
		// toilet tap starts a visit with 64.
		PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddHours(-10).ToBinary().ToString());
		ek.SendMessage("OnApplicationPause", false);
		Tapni("SholjaColl");
		Assert.Equal(64, Animacija);
		Engine.Seconds(1f);
		Tapni("LevaNogaColl");
		Assert.Equal(66, Animacija);
		// Leaving mid-visit opens the door and leaves the bathroom between 1 and 79, where it then
		// stays.
		Tapni("KuhinjaSobaDugme");
		Assert.True(pet.vrataAnim.GetBool("VrataOtvorena"));
		int kupatilo = ek.VratiEnergijuKupatilo();
		Assert.InRange(kupatilo, 1, 79);
		Engine.Seconds(3f);
		Assert.Equal(kupatilo, ek.VratiEnergijuKupatilo());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J18_SoapMakesFoamAndTheShowerWashesThePetCleanOnceItsWaterHasRinsedAwayAllTheFoam()
	{
		Scena("Kupatilo");
		var pena = kupatilo.drzacPene;
		// Soap dragged to the screen point (360, 640) and held six frames leaves at least three
		// foam pieces and dirt alpha 0.6.
		Vuci(kupatilo.sapunTransform, new Vector2(360, 640), 6);
		Assert.True(pena.childCount >= 3);
		Assert.Equal(0.6f, ek.strokaMat.color.a, 3);

		// Holding the shower ten frames runs its effect with 60 and brings dirt alpha below 0.55.
		Input.Press(Na(kupatilo.tusTransform));
		Engine.Frames(10);
		Assert.True(kupatilo.tushEfekat.activeSelf);
		Assert.Equal(60, Animacija);
		Assert.True(ek.strokaMat.color.a < 0.55f);
		// The shower's particles hit the foam (Unity's particle collision messages).
		for (int i = 0; i < pena.childCount; i++)
			pena.GetChild(i).SendMessage("OnParticleCollision", kupatilo.tushEfekat);
		Engine.Frame();
		// Once all foam is gone, releasing stops the shower, plays 68 and shows the coin reward; 2
		// s later the bathroom reads 100% and the pet is clean.
		Assert.Equal(0, pena.childCount);
		Input.Release();
		Engine.Frame();
		Assert.False(kupatilo.tushEfekat.activeSelf);
		Assert.Equal(68, Animacija);
		Assert.True(ek.coinReward.activeSelf);
		Engine.Seconds(2f);
		Assert.Equal("100%", ek.kupatiloDugme.energijaText.text);
		Assert.False(EnergyKontroler.prljavJe);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J18_AShowerLeavingFoamDoesNotWashAndLeavingTheBathroomClearsTheFoam()
	{
		Scena("Kupatilo");
		var pena = kupatilo.drzacPene;
		Vuci(kupatilo.sapunTransform, new Vector2(360, 640), 6);
		// A short shower drag leaves foam, so there is no reward and the bathroom stays at 65;
		// leaving the room clears the foam.
		Vuci(kupatilo.tusTransform, new Vector2(200, 300));
		Assert.True(pena.childCount > 0);
		Assert.False(ek.coinReward.activeSelf);
		Assert.Equal(65, ek.VratiEnergijuKupatilo());
		Tapni("KuhinjaSobaDugme");
		Assert.Equal(0, pena.childCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J19_TheLampPutsThePetToSleepTheSleepSurvivesARestartAndThePetWakesOnceRested()
	{
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 90);
		Scena("Spavaca");
		// The lamp turns ambient light grey, shows the sleep effect, hides the directional light,
		// stores "da", plays 71 and makes one Reklame call with "Spavanje"; 3.1 s later 69 plays
		// and the bedroom is at 91.
		Tapni("LampaCela");
		Assert.Equal(Color.gray, RenderSettings.ambientLight);
		Assert.True(spavaca.efekatSpavaca.activeSelf);
		Assert.False(spavaca.svetloDirectional.activeSelf);
		Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Equal(71, Animacija);
		Assert.Equal("Spavanje", AndroidJavaObject.CallsTo("Reklame").Single().Args[0]);
		Engine.Seconds(3.1f);
		Assert.Equal(69, Animacija);
		Assert.Equal(91, ek.VratiEnergijuSpavaca());

		// The phone sends the app to the background, where it is killed; it is started again 15 s later.
		ek.SendMessage("OnApplicationPause", true);
		PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddSeconds(-15).ToBinary().ToString());
		// Restarted 15 s after the pause, the pet is found asleep at 96, that is 91 plus 5; at
		// that pace 12.5 s brings it to 100, it wakes with 11 and "ne" is stored, and light
		// returns 2.6 s later.
		Engine.Reset(folder);
		Scena();
		Engine.Seconds(0.8f);
		Assert.True(spavaca.gameObject.activeInHierarchy);
		Assert.Equal(69, Animacija);
		Assert.Equal(Color.gray, RenderSettings.ambientLight);
		Assert.Equal(96, ek.VratiEnergijuSpavaca());
		Engine.Seconds(12.5f);
		Assert.Equal(100, ek.VratiEnergijuSpavaca());
		Assert.Equal(11, Animacija);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Engine.Seconds(2.6f);
		Assert.Equal(Color.white, RenderSettings.ambientLight);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J19_AnExhaustedPetFallsAsleepByItselfWakesBrieflyWhenHitAndWakesWhenTakenOutButARestedOneRefusesTheLamp()
	{
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		Scena("Spavaca");
		// Bedroom at 5: the pet falls asleep by itself within 3.6 s.
		Engine.Seconds(3.6f);
		Assert.Equal(69, Animacija);
		Assert.True(EnergyKontroler.spavaTrenutno);
		Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		// A head tap wakes it briefly with 70 and it sleeps again 2.4 s later; an arm tap leaves
		// it asleep.
		Tapni("GlavaColl");
		Assert.Equal(70, Animacija);
		Engine.Seconds(2.4f);
		Assert.Equal(69, Animacija);
		Tapni("LevaRukaColl");
		Assert.Equal(69, Animacija);
		// Leaving the bedroom wakes it and restores white light.
		Tapni("KuhinjaSobaDugme");
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.False(EnergyKontroler.spavaTrenutno);
		Assert.Equal(Color.white, RenderSettings.ambientLight);

		Engine.Reset(folder);
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 98);
		Scena("Spavaca");
		// At 98 the lamp is refused with 10, and the light is white again after 1.1 s.
		Tapni("LampaCela");
		Assert.Equal(10, Animacija);
		Assert.False(EnergyKontroler.spavaTrenutno);
		Engine.Seconds(1.1f);
		Assert.Equal(Color.white, RenderSettings.ambientLight);
		Assert.NotEqual("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J20_TheRoomButtonsAreLaidOutAcrossTheScreenAndShowEachNeedAsABarThatIsRedNearZero()
	{
		PlayerPrefs.SetInt("EnergijaKuhinja", 2);
		Scena();
		Engine.Seconds(2f);
		// After the layout the first button's x is 100 − 2.8125 + 0.58 = 97.7675 and the last's
		// 100 + 2.8125 − 2 = 100.8125.
		Assert.Equal(100 - 2.8125f + 0.58f, ek.dnevnaDugme.transform.position.x, 3);
		Assert.Equal(100 + 2.8125f - 2f, ek.spavacaDugme.transform.position.x, 3);
		Assert.True(dugmici.procentiAnimatori[0].TriggerSet("prikaziEnergiju"));
		var bar = ek.kuhinjaDugme;
		Assert.Equal("2%", bar.energijaText.text);
		// The bar's y is 0.00768 × need − 0.836, so −0.82064 at 2%, and the red overlay shows near
		// zero.
		Assert.Equal(0.00768f * 2 - 0.836f, bar.progressGame.localPosition.y, 2);
		Assert.True(bar.crvenoSve.activeSelf);

		Tapni("KuhinjaSobaDugme");
		Assert.True(dugmici.procentiAnimatori[1].TriggerSet("prikaziEnergiju"));
		// One meal makes the red overlay fire UgasiSe with the particle; 3.2 s later it is hidden
		// and the bar reads 12%.
		Vuci(hrana.hraneSve[0], Usta);
		Engine.Seconds(1f);
		Assert.True(bar.crvenoSve.GetComponent<Animator>().TriggerSet("UgasiSe"));
		Assert.True(bar.particle.activeSelf);
		Engine.Seconds(3.2f);
		Assert.False(bar.crvenoSve.activeSelf);
		Assert.Equal("12%", bar.energijaText.text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J21_ATiredPetAsksForAPotionAndOneFromStockRestoresItsSleep()
	{
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 20);
		// One potion in stock at index 0 of kolicinaNamirnicaPotions.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 1, 0, 0, 0 });
		Scena();
		// The tired pet tapping the cassette gets the dialog in slot 2, showing a count of 1.
		Tapni("Kasetofon");
		Assert.True(umoran.gameObject.activeSelf);
		Assert.True(KontrolaDijaloga.DijalogPrikazan);
		Assert.Equal("1", umoran.brojPotionaText.text);
		// The potion closes the dialog, clears tiredness, fills the bedroom to 100 and leaves the
		// stock at 0, after which the cassette opens room 9.
		Tapni("PotionDugme");
		Assert.False(umoran.gameObject.activeSelf);
		Assert.False(KontrolaDijaloga.DijalogPrikazan || EnergyKontroler.umoranJe);
		Assert.Equal(100, ek.VratiEnergijuSpavaca());
		Assert.Equal(0, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4)[0]);
		Tapni("Kasetofon");
		Assert.Equal(9, KontrolaProtokaKrozEkrane.kojaSoba);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J21_WithNoPotionLeftTheDialogOpensThePotionFridgeAndItsXOnlyCloses()
	{
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 20);
		Scena();
		// With no stock the count reads 0, and its x only closes the dialog, leaving the pet tired
		// in the living room.
		Tapni("Klavir");
		Assert.Equal("0", umoran.brojPotionaText.text);
		Tapni("xDugme");
		Assert.False(umoran.gameObject.activeSelf || KontrolaDijaloga.DijalogPrikazan);
		Assert.True(EnergyKontroler.umoranJe && dnevna.gameObject.activeInHierarchy);
		Tapni("Klavir");
		// The potion button now opens panel 16 and hides the living room and the dialog.
		Tapni("PotionDugme");
		Assert.True(ekrani[16].activeSelf);
		Assert.False(dnevna.gameObject.activeInHierarchy || umoran.gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}
}
