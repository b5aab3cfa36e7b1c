// J02–J07, J09–J12: the platform bridge, scene 1's screen router, the rooms' HUD buttons and the menus, driven as a player drives them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test builds scene 1 from code and drives it by clicks, Back and Java callbacks; it then
/// reads which room, panel or dialog slot is open, and ruter and the arrays keep the built objects
/// for those reads.
/// </summary>
public class MeniTest : HudPomoc, IDisposable
{
	KontrolaProtokaKrozEkrane ruter;
	/// <summary>
	/// Slot arrays indexed as the game indexes them: 15 rooms in 2D and 15 in 3D, 23 full-screen
	/// panels and 18 dialogs, most left as blank objects.
	/// </summary>
	GameObject[] sobe, sobe3D, ekrani, dijalozi;
	SettingsEkran podesavanja;

	/// <summary>
	/// Statics are reset before and after each test, since static fields outlive the objects a test
	/// builds and would otherwise carry over into the next test.
	/// </summary>
	public MeniTest() { Nuliraj(); }
	/// <summary>
	/// The explicit interface method resets the statics and then calls the inherited Dispose.
	/// </summary>
	void IDisposable.Dispose() { Nuliraj(); Dispose(); }

	/// <summary>The game's statics these jobs set, as a fresh process has them.</summary>
	static void Nuliraj()
	{
		// Each value here is the one the assertions treat as a fresh start, such as sound on, full
		// volume and notifications allowed.
		KontrolaProtokaKrozEkrane.izIgrica = false;
		KontrolaProtokaKrozEkrane.kojaSoba = 0;
		KontrolaDijaloga.DijalogPrikazan = false;
		Komunikacija.Chartboost = false;
		Komunikacija.imaVolume = true;
		Komunikacija.kupljenDoubleCoins = false;
		Komunikacija.moguNotifikacije = true;
		SoftwareCheck.proverioSad = false;
		AudioListener.volume = 1;
	}

	/// <summary>Scene 1 (1GlavnaScena) as its scripts find it: cameras, router, rooms, panels, dialogs and the named helpers, woken together.</summary>
	void Scena1()
	{
		// The energy objects come from EnergyKontrolerTest and are handed to Povezi together with
		// the root at the end.
		var energija = EnergyKontrolerTest.Energija();
		var koren = new GameObject("1GlavnaScena");
		// The root stays inactive while every reference below is filled in, so the scripts find
		// their fields set when they wake.
		koren.SetActive(false);
		Transform t = koren.transform;
		Napravi<Camera>("Main Camera", t).tag = "MainCamera";
		hud = Napravi<Camera>("HudCamera", t);
		// The scroll tests aim relative to hud.transform.position, so this offset moves with them.
		hud.transform.position = new Vector3(100, 0, 0);
		// brojDugmadi belongs to the base helper and restarts for every scene built here.
		brojDugmadi = 0;
		var zvuci = Napravi<ZvuciSve>("ZvuciSve", t);
		zvuci.Zvuci = Enumerable.Range(0, 64).Select(i => zvuci.gameObject.AddComponent<AudioSource>()).ToArray();
		var energije = Napravi<DugmiciSredina>("DugmiciEnergije", t);
		energije.dugmiciEnergija = Prazni(4, t).Select(g => g.transform).ToArray();
		energije.procentiAnimatori = Prazni(4, t).Select(g => g.AddComponent<Animator>()).ToArray();
		Napravi<ThinkBubbles>("ThinkBubbles", t).thinkBubblesGame = Prazni(6, t);
		Napravi<CoinsKontroler>("CoinsKontroler", t);
		Dugmad(Napravi<SoftwareCheck>("SofrwareCheck", t), "xDugmeUpdate", "DugmeUpdateGame");
		// The avatar gets 110 animations, each with duzina_animacije 2.
		Napravi<KontrolaAnimacijaAvatara>("Avatar", t).niz_animacija =
			Enumerable.Range(0, 110).Select(i => new KontrolaAnimacijaAvatara.Animacija { duzina_animacije = 2 }).ToArray();

		var k3 = Napravi<KontrolaEkrana3D>("KontrolaEkrana3D", t);
		// Rooms live in two parallel arrays; the room buttons are expected to open the same index
		// in both.
		k3.sobe3D = sobe3D = Prazni(15, k3.transform);
		var kh = Napravi<KontrolaEkranaHUD>("KontrolaEkranaHUD", t);
		kh.sobe2D = sobe = Prazni(15, kh.transform);
		// Only slots 0 to 3 get room scripts; higher slots such as 5, 8, 11 and 13 stay blank yet
		// are still opened by Decor, DressUp and the in-scene mini games.
		Zameni<DnevnaSoba>(sobe, 0, "0SobaDnevna").animatoriDelovi = Prazni(3, t).Select(g => g.AddComponent<Animator>()).ToArray();
		Zameni<KuhinjaSoba>(sobe, 1, "1SobaKuhinja");
		Zameni<KupatiloSoba>(sobe, 2, "2SobaKupatilo");
		Zameni<SpavacaSoba>(sobe, 3, "3SobaSpavaca");

		var kf = Napravi<KontrolaFullScreenEkrana>("KontrolaFullScreenEkrana", t);
		// Panel slots the tests read: 0 settings, 1 how-to, 4 level, 5 mini-game list, 12 coins,
		// 15 language, 17 about, 18 legal, 19 credits.
		kf.ekraniFullScreen = ekrani = Prazni(23, kf.transform);
		podesavanja = Zameni<SettingsEkran>(ekrani, 0, "0SetingsCeoKupljeno");
		// Both purchase states of settings are children of the settings panel; a fresh profile is
		// expected to show nijeKupljenSettings.
		podesavanja.gameObject.AddComponent<SetingsCale>().kupljenSettings = Prazni(1, podesavanja.transform)[0];
		podesavanja.GetComponent<SetingsCale>().nijeKupljenSettings = Prazni(1, podesavanja.transform)[0];
		// One flag per language slot; with jezik Srpski only flag 16 is expected to be active.
		podesavanja.zastaveDrzava = Prazni(19, podesavanja.transform);
		Dugmad(podesavanja, "xSettingsDugme", "ZvuciDugme", "WidgetDugme", "NotifikacijeDugme", "JezikDugme", "ContactDugme", "HowToDugme",
			"MoreGamesDugme");
		Dugmad(Zameni<HowToEkran>(ekrani, 1, "1HowToEkran"), "xDugme", "TutorijalDugme");
		Dugmad(Zameni<JezikEkran>(ekrani, 15, "15JezikEkran"), "xDugme");
		Dugmad(Zameni<MiniGamesEkran>(ekrani, 5, "5MiniGamesEkran"), "Igra1", "Igra5", "Igra8", "Igra13", "xMiniDugme", "Igra2");
		Dugmad(Zameni<AboutUsEkran>(ekrani, 17, "17AboutUsEkran"), "xAboutDugme", "DugmeAdMob", "DugmeFAN", "DugmeChartboost", "DugmeMoPub",
			"DugmeMobileCore", "DugmeFlurry", "DugmeVServ", "DugmeUnityAds", "DugmeAdColony", "DugmeApLovin", "DugmeMailUs");
		Dugmad(Zameni<LegalEkranSkripta>(ekrani, 18, "18LegalEkran"), "xLegalDugme", "ContactDugme", "PrivacyDugme", "CreditsDugme");
		Dugmad(Zameni<CreditsEkran>(ekrani, 19, "19CreditsEkran"), "xAboutDugme");

		var kd = Napravi<KontrolaDijaloga>("KontrolaDijaloga", t);
		// Dialog slots the tests read: 0 and 1 the rate steps, 2 tired, 4 locked until level, 6
		// and 11 rewards, 8 volume.
		kd.dijaloziSvi = dijalozi = Prazni(18, kd.transform);
		Dugmad(Zameni<Rate1Dijalog>(dijalozi, 0, "0Rate1Dijalog"), "xDugme", "SadDugme", "NormalDugme", "HappyDugme");
		Dugmad(Zameni<Rate2Dijalog>(dijalozi, 1, "1Rate2Dijalog"), "xDugme", "YesDugme", "NoDugme");
		// Dialog 2 is what the mini-game list opens when a game is picked with low energy.
		ekrani[5].GetComponent<MiniGamesEkran>().tiredDijalog = dijalozi[2];

		ruter = Napravi<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane", t);
		ruter.DecorEkrani = Prazni(4, t);
		// The shared room buttons are children of zajednickoZaSobe, whose activeSelf the decor
		// test reads.
		Dugmad(ruter.zajednickoZaSobe.transform, "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme", "SettingsDugme",
			"MIniGames2Dugme", "DecorDugme", "DressUpDugme", "LevelDugme", "CoinsHolderDugme");

		Povezi(koren, energija);
	}

	void Pokreni()
	{
		// Komunikacija exists before the scene is built, and one frame follows the build; the
		// in-scene mini-game test builds without it.
		Napravi<Komunikacija>("Komunikacija");
		Scena1();
		Engine.Frame();
	}

	[Fact]
	public void FirstLaunchWritesTheDefaultsAndLaterLaunchesApplyTheStoredSettings()
	{
		// On an empty profile the first Komunikacija writes Sesija 1 and the defaults MuzikaOn 1,
		// KeepOnScreen 2 and NotificationOn 1, asks Java about installed apps and turns the chat
		// head off.
		Napravi<Komunikacija>("Komunikacija");
		Assert.Equal(1, PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(new[] { 1, 2, 1 }, new[] { "MuzikaOn", "KeepOnScreen", "NotificationOn" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.True(PlayerPrefs.HasKey("StaroVremeIzlaz") && PlayerPrefs.HasKey("pokrenuonekad"));
		Assert.Equal(new[] { "ProveriInstaliraneAplikacije", "PodesiChatHead" }, AndroidJavaObject.Calls.Select(c => c.Method));
		Assert.Equal(new[] { "UgasiHead" }, Pozivi("PodesiChatHead"));
		Assert.True(SettingsEkran.muzika && SettingsEkran.notif && !SettingsEkran.widget && !Komunikacija.kupljenDoubleCoins);

		// Stored values are inverted here: 2 turns music and notifications off, KeepOnScreen 1
		// turns the widget on, and the string "aaa" is read as double coins bought.
		PlayerPrefs.SetInt("MuzikaOn", 2);
		PlayerPrefs.SetInt("NotificationOn", 2);
		PlayerPrefs.SetInt("KeepOnScreen", 1);
		PlayerPrefs.SetString("kupljenDoubleCoins", "aaa");
		// Four more launches, each after Engine.Reset; afterwards Sesija is expected at 4, volume
		// at 0, a single BrisiSveNotifikacije call recorded and the chat head switched on.
		for (int i = 0; i < 4; i++)
		{
			Engine.Reset(folder);
			Napravi<Komunikacija>("Komunikacija");
		}
		Assert.Equal(4, PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(!SettingsEkran.muzika && !SettingsEkran.notif && SettingsEkran.widget && Komunikacija.kupljenDoubleCoins);
		Assert.Single(AndroidJavaObject.CallsTo("BrisiSveNotifikacije"));
		Assert.Equal(new[] { "UpaliHead" }, Pozivi("PodesiChatHead"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FourthSessionOpensTheLivingRoomWithTheRateDialogBehindTheLoader()
	{
		// With Sesija 3 stored, this launch shows the rate prompt and leaves the counter at 5.
		PlayerPrefs.SetInt("Sesija", 3);
		Pokreni();
		Assert.Equal(0, Otvoren(sobe));
		Assert.Equal(0, Otvoren(sobe3D));
		Assert.Equal(0, Otvoren(dijalozi));
		Assert.True(KontrolaDijaloga.DijalogPrikazan);
		Assert.Equal(5, PlayerPrefs.GetInt("Sesija"));
		Assert.True(ruter.LoaderGame.activeSelf && ruter.DecorEkrani.All(d => d.activeSelf));
		// After 0.8 seconds the loader is gone, time scale is 1 and gravity y is -0.7.
		Engine.Seconds(0.8f);
		Assert.False(ruter.LoaderGame.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(-0.7f, Physics.gravity.y, 3);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RouterStartsInTheMiniGameListTheSleepingBedroomOrWithTheVolumeDialog()
	{
		// With izIgrica set, the mini-game list (panel 5) opens directly with no room and no
		// loader.
		KontrolaProtokaKrozEkrane.izIgrica = true;
		Pokreni();
		Assert.Equal(5, Otvoren(ekrani));
		Assert.Equal(-1, Otvoren(sobe));
		Assert.False(ruter.LoaderGame.activeSelf);

		Engine.Reset(folder);
		KontrolaProtokaKrozEkrane.izIgrica = false;
		// A saved OstavljenDaSpava of "da" delays the room: none shows at first, the bedroom (3)
		// and the loader appear after 0.8 s, and the loader goes after another 0.8 s.
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		Pokreni();
		Assert.Equal(-1, Otvoren(sobe));
		Engine.Seconds(0.8f);
		Assert.Equal(3, Otvoren(sobe));
		Assert.Equal(3, KontrolaProtokaKrozEkrane.kojaSoba);
		Assert.True(ruter.LoaderGame.activeSelf);
		Engine.Seconds(0.8f);
		Assert.False(ruter.LoaderGame.activeSelf);

		Engine.Reset(folder);
		PlayerPrefs.DeleteKey("OstavljenDaSpava");
		// PodesiVolume("nemaVolume") before the scene wakes makes the living room open with volume
		// dialog 8 on top.
		Napravi<Komunikacija>("Komunikacija").PodesiVolume("nemaVolume");
		Scena1();
		Engine.Frame();
		Assert.Equal(0, Otvoren(sobe));
		Assert.Equal(8, Otvoren(dijalozi));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RewardDialogsShowAndPayWhatJavaReports()
	{
		Pokreni();
		var komunikacija = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		// Each Java reward callback opens dialog 6 and writes its amount; after these three the
		// coin total is 2000.
		komunikacija.OdgledaoVideoReklame("");
		Assert.Equal(6, Otvoren(dijalozi));
		Assert.Equal("+100", ruter.brojRewardDialogText.text);
		komunikacija.NotifikacijaPosleDesetDanaReward();
		Assert.Equal("+500", ruter.brojRewardDialogText.text);
		komunikacija.PoslaoInvite("");
		Assert.Equal("+400", ruter.brojRewardDialogText.text);
		Assert.Equal(2000, PlayerPrefs.GetInt("brojKoina"));
		// An unknown reward name leaves dialog 6 as it was; instaliraoIgrice3 opens dialog 11 and
		// adds 450, taking coins from 2000 to 2450.
		ruter.SendMessage("UpaliRewardDijalog", "nesto");
		Assert.Equal(6, Otvoren(dijalozi));
		ruter.SendMessage("UpaliRewardDijalogGames", "instaliraoIgrice3");
		Assert.Equal(11, Otvoren(dijalozi));
		Assert.Equal("+450", ruter.brojRewardDialogGamesText.text);
		Assert.Equal(2450, PlayerPrefs.GetInt("brojKoina"));
		// The locked dialog (4) shows the level passed in, here 7.
		ruter.SendMessage("UpaliLockedUntilLevelDijalog", 7);
		Assert.Equal(4, Otvoren(dijalozi));
		Assert.Equal("7", ruter.lockedUntilText.text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RoomButtonsMoveBetweenRoomsAndBackQuitsKeepingTheTimeInTheApp()
	{
		Pokreni();
		// Starting in the living room, each click moves both room arrays and kojaSoba, while
		// prethodnaSoba keeps the room left: 0 to 1, 1 to 2, 2 to 3, then 3 back to 0.
		foreach (var (dugme, soba) in new[] { ("KuhinjaSobaDugme", 1), ("KupatiloSobaDugme", 2), ("SpavacaSobaDugme", 3), ("DnevnaSobaDugme", 0) })
		{
			int bila = KontrolaProtokaKrozEkrane.kojaSoba;
			Klik(dugme);
			Assert.Equal(soba, Otvoren(sobe));
			Assert.Equal(soba, Otvoren(sobe3D));
			Assert.Equal(soba, KontrolaProtokaKrozEkrane.kojaSoba);
			Assert.Equal(bila, KontrolaProtokaKrozEkrane.prethodnaSoba);
		}
		foreach (var (dugme, ekran) in new[] { ("SettingsDugme", 0), ("LevelDugme", 4), ("CoinsHolderDugme", 12), ("MIniGames2Dugme", 5) })
		{
			// The last room is reopened before each HUD button so each panel opens from a room;
			// the opened panel hides all rooms.
			ruter.SendMessage("UpaliPrethodnuSobu");
			Klik(dugme);
			Assert.Equal(ekran, Otvoren(ekrani));
			Assert.Equal(-1, Otvoren(sobe));
		}
		Assert.Contains("IdeUShop:DugmeCoins:Sobe", Pozivi("LogujDogadjaj"));
		Assert.True(PlayerPrefs.HasKey("UsaoMiniGames"));
		Assert.Contains("IdeUMiniIgrice:ObicnoDugme", Pozivi("LogujDogadjaj"));
		// Closing the list returns to room 0, the last room before the panels.
		Klik("xMiniDugme");
		Assert.Equal(0, Otvoren(sobe));
		Assert.Equal(-1, Otvoren(ekrani));
		// SaveGame.control is cleared before a new SaveGame saves, and realtimeSinceStartup is
		// read right after as the snapshot.
		SaveGame.control = null;
		Napravi<SaveGame>("SaveGame").Save();
		float snimak = Time.realtimeSinceStartup;
		PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", 100);
		// Back in the living room with nothing open quits and adds the time since the snapshot to
		// the stored total of 100.
		Nazad();
		Assert.True(Application.QuitCalled);
		Assert.Equal(100 + Time.realtimeSinceStartup - snimak, PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji"), 3); // the snapshot's time is not added again
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ClosingAPanelReturnsToTheLastRoomAndDecorKeepsTheSharedRoomObjectsHidden()
	{
		Pokreni();
		// Decor from the kitchen opens slot 5, and closing settings returns there with the shared
		// objects hidden; DressUp opens slot 8, but closing returns to the kitchen (1) with them
		// shown, as the assert ties shown to a slot below 4.
		foreach (var (dugme, soba, povratak) in new[] { ("DecorDugme", 5, 5), ("DressUpDugme", 8, 1) })
		{
			ruter.UpaliSobuKuhinju();
			Klik(dugme);
			Assert.Equal(soba, Otvoren(sobe));
			ruter.UpaliSettings();
			Klik("xSettingsDugme");
			Assert.Equal(povratak, Otvoren(sobe));
			Assert.Equal(povratak < 4, ruter.zajednickoZaSobe.activeSelf);
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BackHidesAShownAdFirstAndOnlyTheLivingRoomWaitsForAnOpenDialog()
	{
		Pokreni();
		var komunikacija = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		// While Java reports an ad shown, a click blocker is active, and Back asks Java once to
		// hide the ad instead of quitting.
		komunikacija.ChartboostPrikazan("");
		Assert.True(komunikacija.onemoguciKlikChartboost.activeSelf);
		Nazad();
		Assert.Single(AndroidJavaObject.CallsTo("SkloniChartboost"));
		Assert.False(Application.QuitCalled);
		komunikacija.ChartboostSklonjen("");
		// With a dialog open, Back in the living room does not quit, while in the kitchen it quits
		// even with the rate dialog open.
		ruter.UpaliRate1Dijalog();
		Nazad();
		Assert.False(Application.QuitCalled);
		ruter.UpaliSobuKuhinju();
		ruter.UpaliRate1Dijalog();
		Nazad();
		Assert.True(Application.QuitCalled);

		// Leaving the bedroom through the living-room button rewrites OstavljenDaSpava from "da"
		// to "ne".
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		ruter.UpaliSobuSpavacu();
		Klik("DnevnaSobaDugme");
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MiniGameListScrollsAndStartsGamesInTheSceneInOtherScenesOrInOtherApps()
	{
		KontrolaProtokaKrozEkrane.izIgrica = true;
		// With EnergijaSpavacaSoba at 10, Igra5 is expected to open the tired dialog instead of
		// the game.
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 10);
		Pokreni();
		var lista = ekrani[5].GetComponent<MiniGamesEkran>();
		// A drag from y -4 to -2.5 in front of the HUD camera moves the slider by 1.5; continuing
		// to +4 and releasing leaves it at 5, not at the 8 the drag covered.
		Input.Press(hud.WorldToScreenPoint(hud.transform.position + new Vector3(0, -4, 5)));
		Engine.Frame();
		Input.Move(hud.WorldToScreenPoint(hud.transform.position + new Vector3(0, -2.5f, 5)));
		Engine.Frame();
		Assert.Equal(1.5f, lista.sliderHolder.localPosition.y, 3);
		Input.Move(hud.WorldToScreenPoint(hud.transform.position + new Vector3(0, 4, 5)));
		Engine.Frame();
		Input.Release();
		Engine.Frame();
		Assert.Equal(5f, lista.sliderHolder.localPosition.y, 3);

		Klik("Igra5");
		Assert.Equal(2, Otvoren(dijalozi));
		Nazad();
		Assert.Equal(5, Otvoren(ekrani));
		// Igra13 goes outside the app: the same name is sent to OtvoriIgru and OtvoriExternuIgru,
		// and notifications are disabled.
		Klik("Igra13");
		Assert.Equal(new[] { "igra13" }, Pozivi("OtvoriIgru"));
		Assert.Equal(new[] { "igra13" }, Pozivi("OtvoriExternuIgru"));
		Assert.False(Komunikacija.moguNotifikacije);
		// After the potion message to EnergyKontroler, Igra1 opens in-scene room 11, hides the
		// list and asks Java to load ads for minigames.
		GameObject.Find("EnergyKontroler").SendMessage("PopioPotionEnergijaSpavanje");
		Klik("Igra1");
		Assert.Equal(11, Otvoren(sobe));
		Assert.False(lista.gameObject.activeSelf);
		Assert.Equal(new[] { "minigames" }, Pozivi("UcitajReklame"));
		ruter.UpaliMiniGames();
		// With izIgrica cleared, Igra5 loads scene 4, sets izIgrica and
		// EnergyKontroler.poceoMiniIgricu, and logs Pokrece:4watchOut.
		KontrolaProtokaKrozEkrane.izIgrica = false;
		Klik("Igra5");
		Assert.Equal(4, Application.loadedLevel);
		Assert.True(KontrolaProtokaKrozEkrane.izIgrica && EnergyKontroler.poceoMiniIgricu);
		Assert.Contains("Pokrece:4watchOut", Pozivi("LogujDogadjaj"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void InSceneMiniGamesStartInASceneWithoutKomunikacija()
	{
		// Without Komunikacija, Igra1 and Igra2 still open rooms 11 and 13.
		Scena1();
		Engine.Frame();
		foreach (var (igra, soba) in new[] { ("Igra1", 11), ("Igra2", 13) })
		{
			ruter.UpaliMiniGames();
			Klik(igra);
			Assert.Equal(soba, Otvoren(sobe));
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LeavingAMiniGameThroughItsLoaderReopensTheMiniGameList()
	{
		Camera kamera = null;
		// Scene builders let LoadLevel rebuild scene 1 and build a bare scene 7 with a pause menu,
		// a hidden loader and an exit collider at (1, 1, 5).
		Engine.RegisterScene(1, Scena1);
		Engine.RegisterScene(7, () =>
		{
			kamera = Napravi<Camera>("Main Camera");
			kamera.tag = "MainCamera";
			var pauza = Napravi<PauseScript>("PauzaMeni");
			pauza.loader = Napravi<Loader>("loader").gameObject;
			pauza.loader.SetActive(false);
			var izlaz = new GameObject("ExitDugme");
			izlaz.AddComponent<BoxCollider>().transform.position = new Vector3(1, 1, 5);
		});
		Pokreni();
		Klik("MIniGames2Dugme");
		Klik("Igra8");
		Assert.Equal(7, Application.loadedLevel);
		// Time is frozen as if paused; after the exit click and two frames scene 1 is back with
		// time scale 1, and one frame later the mini-game list is open.
		Time.timeScale = 0;
		Klik("ExitDugme", kamera);
		Engine.Frames(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Engine.Frame();
		Assert.Equal(5, Otvoren(ekrani));
		Assert.Equal(-1, Otvoren(sobe));
		// Komunikacija is still found after the scene change; a plain LoadLevel(1) afterwards
		// opens living room 0 again.
		Assert.NotNull(GameObject.Find("Komunikacija"));
		Application.LoadLevel(1);
		Engine.Frames(2);
		Assert.Equal(0, Otvoren(sobe));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SettingsToggleAndKeepSoundWidgetAndNotificationsAndOpenTheOtherScreens()
	{
		// With jezik Srpski, only flag 16 is expected to be lit, with SRPSKI shown as the language
		// name.
		PlayerPrefs.SetString("jezik", "Srpski");
		Pokreni();
		Klik("SettingsDugme");
		Assert.Equal(new[] { 16 }, Enumerable.Range(0, 19).Where(i => podesavanja.zastaveDrzava[i].activeSelf));
		Assert.Equal("SRPSKI", podesavanja.imeJezika.text);
		Assert.True(podesavanja.GetComponent<SetingsCale>().nijeKupljenSettings.activeSelf);
		// Each toggle flips one stored value: MuzikaOn to 2 with volume 0, KeepOnScreen to 1 with
		// UpaliHead after the launch's UgasiHead, and NotificationOn to 2; the three checkmarks
		// then read off, on, off.
		Klik("ZvuciDugme");
		Klik("WidgetDugme");
		Klik("NotifikacijeDugme");
		Assert.Equal(new[] { 2, 1, 2 }, new[] { "MuzikaOn", "KeepOnScreen", "NotificationOn" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(new[] { false, true, false }, new[] { podesavanja.checkMuzika, podesavanja.checkWidget, podesavanja.checkNotif }.Select(c => c.activeSelf));
		Assert.Equal(new[] { "UgasiHead", "UpaliHead" }, Pozivi("PodesiChatHead"));
		// Turning notifications off records no BrisiSveNotifikacije call at once; three appear
		// only after the three screens below are opened and settings reopened each time.
		Assert.Empty(AndroidJavaObject.CallsTo("BrisiSveNotifikacije"));
		Klik("MoreGamesDugme");
		Assert.Equal(new[] { "MoreGames" }, Pozivi("RazneFunkcije"));
		foreach (var (dugme, ekran) in new[] { ("JezikDugme", 15), ("ContactDugme", 17), ("HowToDugme", 1) })
		{
			Klik(dugme);
			Assert.Equal(ekran, Otvoren(ekrani));
			ruter.UpaliSettings();
		}
		Assert.Equal(3, AndroidJavaObject.CallsTo("BrisiSveNotifikacije").Count());
		// Back from settings returns to room 0 rather than quitting.
		Nazad();
		Assert.Equal(0, Otvoren(sobe));
		Assert.False(Application.QuitCalled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HowToGoesBackToSettingsOrReplaysTheTutorial()
	{
		Pokreni();
		// The how-to screen returns to settings by its x and by Back; TutorijalDugme loads scene
		// 12 and disables notifications.
		ruter.UpaliHowToPlay();
		Klik("xDugme");
		Assert.Equal(0, Otvoren(ekrani));
		Klik("HowToDugme");
		Nazad();
		Assert.Equal(0, Otvoren(ekrani));
		Klik("HowToDugme");
		Klik("TutorijalDugme");
		Assert.Equal(12, Application.loadedLevel);
		Assert.False(Komunikacija.moguNotifikacije);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LanguageScreenOpensFromSettingsAndItsXAndBackReturnThere()
	{
		Pokreni();
		// The language screen returns to settings (0) both through its x and through Back.
		ruter.UpaliSettings();
		Klik("JezikDugme");
		Assert.Equal(15, Otvoren(ekrani));
		Klik("xDugme");
		Assert.Equal(0, Otvoren(ekrani));
		Klik("JezikDugme");
		Nazad();
		Assert.Equal(0, Otvoren(ekrani));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AboutOpensPrivacyLinksAndMailAndLeadsBackToSettingsAsLegalAndCreditsDo()
	{
		Pokreni();
		// A newline in naslov1 is expected to show as a space in both title texts once the about
		// screen opens.
		ekrani[17].GetComponent<AboutUsEkran>().naslov1.text = "O\nnama";
		ruter.UpaliSettings();
		Klik("ContactDugme");
		Assert.Equal(new[] { "O nama", "O nama" }, new[] { "naslov1", "naslov2" }.Select(n => GameObject.Find(n).GetComponent<TextMesh>().text));
		// The ten network buttons open ten different URLs, and DugmeMailUs sends MailUS through
		// RazneFunkcije.
		foreach (string mreza in new[] { "AdMob", "FAN", "Chartboost", "MoPub", "MobileCore", "Flurry", "VServ", "UnityAds", "AdColony", "ApLovin" })
			Klik("Dugme" + mreza);
		Assert.Equal(10, Application.OpenedUrls.Distinct().Count());
		Klik("DugmeMailUs");
		Assert.Equal(new[] { "MailUS" }, Pozivi("RazneFunkcije"));
		Klik("xAboutDugme");
		Assert.Equal(0, Otvoren(ekrani));
		Klik("ContactDugme");
		Nazad();
		Assert.Equal(0, Otvoren(ekrani));

		ruter.UpaliPrivacyEkran();
		Klik("PrivacyDugme");
		Assert.Equal("http://studio.example/privacy-policy/", Application.OpenedUrls.Last());
		// Credits (19) scrolls by 1.5 for a 1.5 drag like the mini-game list, and its x returns to
		// about (17) rather than settings, while the legal screen's x returns to settings.
		Klik("CreditsDugme");
		Assert.Equal(19, Otvoren(ekrani));
		Input.Press(hud.WorldToScreenPoint(hud.transform.position + new Vector3(0, -4, 5)));
		Engine.Frame();
		Input.Move(hud.WorldToScreenPoint(hud.transform.position + new Vector3(0, -2.5f, 5)));
		Engine.Frames(2);
		Input.Release();
		Engine.Frame();
		Assert.Equal(1.5f, ekrani[19].GetComponent<CreditsEkran>().sliderHolder.localPosition.y, 3);
		Klik("xAboutDugme");
		Assert.Equal(17, Otvoren(ekrani));
		ruter.UpaliPrivacyEkran();
		Klik("xLegalDugme");
		Assert.Equal(0, Otvoren(ekrani));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void UpdateCheckRunsOncePerProcessAndItsDialogClosesOrOpensTheStore()
	{
		Pokreni();
		// On launch the update check goes to Java with the argument path; each ImaUpdate lowers
		// the dialog, its x raises it, and the update button raises it and sends Rate.
		Assert.Equal(new[] { "path" }, Pozivi("ProveriUpdate"));
		var komunikacija = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		var dijalog = GameObject.Find("SofrwareCheck").GetComponent<SoftwareCheck>().dijalogSlideAnim;
		komunikacija.ImaUpdate("google");
		Assert.True(dijalog.GetBool("DijalogSpusten"));
		Klik("xDugmeUpdate");
		Assert.False(dijalog.GetBool("DijalogSpusten"));
		komunikacija.ImaUpdate("google");
		Klik("DugmeUpdateGame");
		Assert.False(dijalog.GetBool("DijalogSpusten"));
		Assert.Equal(new[] { "Rate" }, Pozivi("RazneFunkcije"));

		// A second launch in the same test, with no Nuliraj between, makes no update check.
		Engine.Reset(folder);
		Pokreni();
		Assert.Empty(AndroidJavaObject.CallsTo("ProveriUpdate"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RatePromptLeadsAHappyPlayerToTheStore()
	{
		PlayerPrefs.SetInt("Sesija", 3);
		Pokreni();
		// Happy leads from rate dialog 0 to dialog 1, and Yes sends Rate, closes every dialog and
		// clears DijalogPrikazan.
		Klik("HappyDugme");
		Assert.Equal(1, Otvoren(dijalozi));
		Klik("YesDugme");
		Assert.Equal(new[] { "Rate" }, Pozivi("RazneFunkcije"));
		Assert.Equal(-1, Otvoren(dijalozi));
		Assert.False(KontrolaDijaloga.DijalogPrikazan);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EveryOtherAnswerOrBackClosesTheRateDialogsAndTheyComeOnlyOnce()
	{
		PlayerPrefs.SetInt("Sesija", 3);
		Pokreni();
		// Each path is split on '/', and Back means the Back key; no path may send anything
		// through RazneFunkcije.
		foreach (string dugme in new[] { "SadDugme", "NormalDugme", "xDugme", "Back", "HappyDugme/NoDugme", "HappyDugme/xDugme", "HappyDugme/Back" })
		{
			ruter.UpaliRate1Dijalog();
			foreach (string d in dugme.Split('/'))
				if (d == "Back") Nazad(); else Klik(d);
			Assert.Equal(-1, Otvoren(dijalozi));
			Assert.False(KontrolaDijaloga.DijalogPrikazan);
		}
		Assert.Empty(AndroidJavaObject.CallsTo("RazneFunkcije"));
		// The next launch raises Sesija from 5 to 6 and shows no rate dialog.
		Engine.Reset(folder);
		Pokreni();
		Assert.Equal(6, PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(-1, Otvoren(dijalozi));
		Assert.Empty(Engine.Errors);
	}
}
