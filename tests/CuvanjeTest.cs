// Play Games sign-in and boards, cloud, file and slot saves, the iOS bridge and the other Java services (J56–J62).
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts on a freshly loaded scene 1 and works Play Games, the save keeper and Java
/// calls through taps, SendMessage and direct calls. It reads results from PlayerPrefs, the
/// saved-game client, PlayGamesPlatform.Reported and the recorded AndroidJavaObject calls.
/// </summary>
public class CuvanjeTest : Pomoc
{
	/// <summary>
	/// Counts how often scene 1 was built; 2 means the code under test reloaded it once.
	/// </summary>
	int scena1;

	/// <summary>Scene 1 is loaded (its builder counts the loads) and holds the sounds and the save keeper.</summary>
	public CuvanjeTest() { Scena1(); }

	void Scena1()
	{
		// Cleared before each new SaveGame; the tests later reach the keeper made at 320 through
		// SaveGame.control.
		SaveGame.control = null;
		// The registered builder only counts, so LoadLevel plus one frame leaves scena1 at 1.
		Engine.RegisterScene(1, () => scena1++);
		Application.LoadLevel(1);
		Engine.Frame();
		var z = Napravi<ZvuciSve>("ZvuciSve");
		z.Zvuci = Enumerable.Range(0, 50).Select(i => z.gameObject.AddComponent<AudioSource>()).ToArray();
		Napravi<SaveGame>("SaveGame");
	}

	static GPlaySkripta GooglePlay()
	{
		var gp = Napravi<GPlaySkripta>("GooglePlay");
		gp.LoaderGoogleGlavna = new GameObject("LoaderGoogleGlavna");
		// The loader starts hidden; tests check that it turns on when a load restarts the game.
		gp.LoaderGoogleGlavna.SetActive(false);
		gp.LoaderGoogleGlavna.AddComponent<LoaderGoogle>().loader_bar = new GameObject("bar").transform;
		return gp;
	}

	/// <summary>A screen woken after its arrays are set (Napravi leaves arrays empty).</summary>
	static T Ekran<T>(string ime, System.Action<T> podesi) where T : Component
	{
		var koren = new GameObject("Ekrani");
		koren.SetActive(false);
		var e = Napravi<T>(ime, koren.transform);
		// podesi runs while the root is inactive, so the screen's start-up already sees the arrays
		// set.
		podesi(e);
		koren.SetActive(true);
		return e;
	}

	static SettingsEkran Settings()
	{
		// A settings screen with no flags and a load button at (2,2), which tests expect to show
		// only when a cloud save exists.
		return Ekran<SettingsEkran>("0SetingsCeoKupljeno", s => { s.zastaveDrzava = new GameObject[0]; s.loadDugme = Dugme("LoadDugme", 2, 2); });
	}

	static GameObject Dugme(string ime, float x, float y)
	{
		var d = new GameObject(ime);
		d.AddComponent<BoxCollider>();
		d.transform.position = new Vector3(x, y, 5);
		return d;
	}

	static void Tapni(Camera kamera, GameObject cilj)
	{
		// Presses at the target's screen point for one frame, then releases and gives one more
		// frame for the release to be handled.
		Vector3 p = kamera.WorldToScreenPoint(cilj.transform.position);
		Input.Press(new Vector2(p.x, p.y));
		Engine.Frame();
		Input.Release();
		Engine.Frame();
	}

	[Fact]
	public void SignInFromSaveIsKeptForTheNextLaunchUntilSignOut()
	{
		GooglePlay();
		var s = Settings();
		Engine.Frame();
		// No sign-in happens at launch. The save tap signs in, stores LogovanSaGoogle and writes
		// exactly one cloud save.
		Assert.False(Social.localUser.authenticated);
		Tapni(s.HudCamera, Dugme("SaveDugme", 0, 0));
		Assert.True(Social.localUser.authenticated);
		Assert.True(PlayerPrefs.HasKey("LogovanSaGoogle"));
		Assert.Single(SavedGameClient.Instance.Games);

		// Engine.Reset(folder) plus Scena1 act as the next launch, where the stored key alone
		// signs in again.
		Engine.Reset(folder);
		Scena1();
		var gp = GooglePlay();
		s = Settings();
		Engine.Frame();
		Assert.True(Social.localUser.authenticated);
		// Signing out clears both the sign-in and the key; a later save tap signs in once more.
		gp.IzlogujSe();
		Assert.False(Social.localUser.authenticated);
		Assert.False(PlayerPrefs.HasKey("LogovanSaGoogle"));
		Tapni(s.HudCamera, Dugme("SaveDugme", 0, 0));
		Assert.True(Social.localUser.authenticated);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BestScoresGoToTheBoardsOnceSignedInAndTheBoardSignsIn()
	{
		var gp = GooglePlay();
		Napravi<Komunikacija>("Komunikacija").googleSkripta = gp;
		Engine.Frame();
		// A score sent before sign-in reaches no board.
		GameObject.Find("Komunikacija").SendMessage("SkorZaFlappy", 42);
		Assert.Empty(PlayGamesPlatform.Reported);
		// Opening board 0 signs in and is reported as LEADERBOARD_ID_1; a Smash score of 9 then
		// goes to LEADERBOARD_ID_8.
		gp.ShowLeaderBoard(0);
		GameObject.Find("Komunikacija").SendMessage("ScoreZaSmash", 9);
		Assert.Equal(new[] { "leaderboard LEADERBOARD_ID_1", "score LEADERBOARD_ID_8 9" }, PlayGamesPlatform.Reported);
		Assert.True(PlayerPrefs.HasKey("LogovanSaGoogle"));
		Assert.Equal(2, AndroidJavaObject.CallsTo("OnemoguciResume").Count());
	}

	[Fact]
	public void CloudSaveComesBackIntoThePrefsAndReloadsScene1()
	{
		PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
		PlayerPrefs.SetInt("brojKoina", 777);
		GooglePlay();
		var s = Settings();
		Engine.Frame();
		// Before anything is saved to the cloud, the load button is hidden.
		Assert.False(s.loadDugme.activeSelf);
		Tapni(s.HudCamera, Dugme("SaveDugme", 0, 0));
		var sacuvana = SavedGameClient.Instance.Games.Values.Single();
		// The save description begins with "Level : " and the current level.
		Assert.StartsWith("Level : " + LevelKontroler.level + " at ", sacuvana.Description);

		PlayerPrefs.SetInt("brojKoina", 5);
		// Turning the screen off and on again makes the load button show, now that a cloud save
		// exists.
		s.gameObject.SetActive(false);
		s.gameObject.SetActive(true);
		Assert.True(s.loadDugme.activeSelf);
		// SelectAnswer picks that save in the picker, so the tap restores 777 coins; three frames
		// later scene 1 has been reloaded with time running.
		PlayGamesPlatform.SelectAnswer = sacuvana.Filename;
		Tapni(s.HudCamera, s.loadDugme);
		Assert.Equal(777, PlayerPrefs.GetInt("brojKoina"));
		Engine.Frames(3);
		Assert.Equal(2, scena1);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SignInToLoadOpensThePickerThroughTheDialogOnlyWhenTheCloudHoldsASave()
	{
		var gp = GooglePlay();
		var dijalog = Napravi<LoginDijalogGoogleGameServices>("LoginDijalog");
		gp.LogintoSaveloadgame = dijalog.transform;
		Engine.Frame();
		// The flag asks for a load after sign-in. With no cloud save, the dialog just closes and
		// the loader stays hidden.
		gp.loadujIgruPoLoginu = true;
		gp.LogujSe(false);
		Assert.False(dijalog.gameObject.activeSelf);
		Assert.False(gp.LoaderGoogleGlavna.activeSelf);

		PlayerPrefs.SetInt("brojKoina", 55);
		// After 55 coins are saved and then changed to 1, the same sign-in opens the picker,
		// restores 55 and shows the loader.
		gp._SaveToCloud();
		PlayerPrefs.SetInt("brojKoina", 1);
		PlayGamesPlatform.SelectAnswer = SavedGameClient.Instance.Games.Keys.Single();
		dijalog.gameObject.SetActive(true);
		gp.loadujIgruPoLoginu = true;
		gp.LogujSe(false);
		Assert.False(dijalog.gameObject.activeSelf);
		Assert.Equal(55, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(gp.LoaderGoogleGlavna.activeSelf);
	}

	[Fact]
	public void SnapshotFileRestoresThePrefsAndReloadsScene1()
	{
		GooglePlay();
		PlayerPrefs.SetInt("brojKoina", 321);
		PlayerPrefs.SetString("jezik", "Srpski");
		Engine.Seconds(1);
		SaveGame.control.Save();
		float vreme = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji");
		Engine.Seconds(1);
		SaveGame.control.Save();
		Assert.Equal(vreme + 1, PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji"), 2); // a second snapshot adds only the time since the first
		PlayerPrefs.SetInt("brojKoina", 1);
		PlayerPrefs.DeleteKey("jezik");
		// Load brings back both the changed number and the deleted string, then reloads scene 1.
		SaveGame.control.Load();
		Assert.Equal(321, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("Srpski", PlayerPrefs.GetString("jezik"));
		Engine.Frames(3);
		Assert.Equal(2, scena1);
	}

	[Fact]
	public void SnapshotRules()
	{
		var gp = GooglePlay();
		string fajl = Application.persistentDataPath + "/playerInfo.dat";
		// With saving not allowed, Save writes no playerInfo.dat.
		SaveGame.control.dozvoljeno_saveovanje = false;
		SaveGame.control.Save();
		Assert.False(File.Exists(fajl));

		// No file: nothing is restored, yet the game restarts.
		PlayerPrefs.SetInt("brojKoina", 9);
		// Load with no file leaves the 9 coins as they are but still shows the loader.
		SaveGame.control.Load();
		Assert.Equal(9, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(gp.LoaderGoogleGlavna.activeSelf);

		// A file holding anything but the player's data is refused.
		using (var f = File.Create(fajl)) new BinaryFormatter().Serialize(f, new System.Collections.Generic.List<int> { 1 });
		// A file holding a List<int> instead of the player's data makes Load throw
		// SerializationException out to the caller.
		Assert.Throws<SerializationException>(() => SaveGame.control.Load());
	}

	/// <summary>
	/// Ten rows, Item1 to Item10, at y 4 down to -5, one button per slot.
	/// </summary>
	static GameObject[] Redovi() { return Enumerable.Range(1, 10).Select(i => Dugme("Item" + i, 0, 5 - i)).ToArray(); }
	static TextMesh[] Tekstovi() { return Enumerable.Range(0, 10).Select(i => new GameObject("t" + i).AddComponent<TextMesh>()).ToArray(); }

	[Fact]
	public void SlotSaveIsListedAndLoadsBackAfterTheSureDialog()
	{
		GooglePlay();
		PlayerPrefs.SetInt("brojKoina", 4321);
		var save = Ekran<SaveGameEkran>("21SaveGameEkran", e =>
		{
			e.ItemiPravi = Redovi(); e.ItemiPrazni = Redovi();
			e.naziviUredjajaSave = Tekstovi(); e.leveliSave = Tekstovi(); e.coinsSave = Tekstovi(); e.vremeCuvanjaSave = Tekstovi();
		});
		Engine.Frame();
		// With no saves yet, slot 0 shows as empty.
		Assert.True(save.ItemiPrazni[0].activeSelf);
		Assert.False(save.ItemiPravi[0].activeSelf);
		// Tapping the empty slot writes playerInfo0.dat and fills that row with the device id,
		// level 1 and 4321 coins; slot 1 then shows as the next empty one.
		Tapni(save.HudCamera, save.ItemiPrazni[0]);
		Assert.True(File.Exists(Application.persistentDataPath + "/playerInfo0.dat"));
		Assert.True(save.ItemiPravi[0].activeSelf);
		Assert.True(save.ItemiPrazni[1].activeSelf);
		Assert.Equal(new[] { SystemInfo.deviceUniqueIdentifier, "1", "4321" }, new[] { save.naziviUredjajaSave[0].text, save.leveliSave[0].text, save.coinsSave[0].text });
		save.transform.parent.gameObject.SetActive(false);

		PlayerPrefs.SetInt("brojKoina", 1);
		// Seventeen dialog slots; index 16 is replaced by the sure-load dialog a few lines below.
		var dijalozi = Ekran<KontrolaDijaloga>("KontrolaDijaloga", k => k.dijaloziSvi = Enumerable.Range(0, 17).Select(i => new GameObject("dijalog" + i)).ToArray());
		var sure = Napravi<SureLoadDijalog>("SureLoadDijalog", dijalozi.transform);
		Dugme("YesDugme", 0, -2).transform.parent = sure.transform;
		sure.gameObject.SetActive(false);
		dijalozi.dijaloziSvi[16] = sure.gameObject;
		Ekran<ThinkBubbles>("ThinkBubbles", t => t.thinkBubblesGame = new GameObject[0]);
		var ruter = Napravi<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		ruter.enabled = false; // only its dialog switch is used here, not its rooms
		ruter.kontrolaDijaloga = dijalozi;
		var load = Ekran<LoadGameEkran>("20LoadGameEkran", e =>
		{
			e.ItemiPravi = Redovi();
			e.naziviUredjajaLoad = Tekstovi(); e.leveliLoad = Tekstovi(); e.coinsLoad = Tekstovi(); e.vremeCuvanjaLoad = Tekstovi();
		});
		Engine.Frame();
		// The load screen counts one occupied slot and lists only slot 0, with its 4321 coins.
		Assert.Equal(1, PlayerPrefs.GetInt("brojZauzetihSlotova"));
		Assert.Equal("4321", load.coinsLoad[0].text);
		Assert.False(load.ItemiPravi[1].activeSelf);
		// Tapping the row opens the sure dialog; its yes button restores 4321 coins, and scene 1
		// is reloaded.
		Tapni(load.HudCamera, load.ItemiPravi[0]);
		Assert.True(sure.gameObject.activeSelf);
		Tapni(sure.HudCamera, GameObject.Find("YesDugme"));
		Assert.False(sure.gameObject.activeSelf);
		Assert.Equal(4321, PlayerPrefs.GetInt("brojKoina"));
		Engine.Frames(3);
		Assert.Equal(2, scena1);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void IosBridgeAnswersNothingOffIos()
	{
		// Calls each public static method Binder declares, passing 60 for int parameters and "sig"
		// otherwise. Each must answer null (which Invoke returns for void methods) or false, and
		// no Java call may be made.
		foreach (var m in typeof(Binder).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
			Assert.Contains(m.Invoke(null, m.GetParameters().Select(p => p.ParameterType == typeof(int) ? (object)60 : "sig").ToArray()), new object[] { null, false });
		Assert.Empty(AndroidJavaObject.Calls);
	}

	/// <summary>
	/// One entry per recorded call of that method, its arguments joined by commas.
	/// </summary>
	static string[] Argumenti(string metod) { return AndroidJavaObject.CallsTo(metod).Select(c => string.Join(",", c.Args)).ToArray(); }

	[Fact]
	public void MoreGamesOtherGamesChatHeadAndNotificationsGoToJava()
	{
		// KeepOnScreen 1 and NotificationOn 2 are the starting toggles; the taps below flip them
		// to 2 and 1.
		PlayerPrefs.SetInt("KeepOnScreen", 1);
		PlayerPrefs.SetInt("NotificationOn", 2);
		PlayerPrefs.SetString("pokrenuonekad", "aaa");
		Napravi<Komunikacija>("Komunikacija");
		var s = Settings();
		Engine.Frame();
		// At start the chat head is turned on and the notification clearing is called twice.
		Assert.Equal(new[] { "UpaliHead" }, Argumenti("PodesiChatHead"));
		Assert.Equal(2, Argumenti("BrisiSveNotifikacije").Length);
		Tapni(s.HudCamera, Dugme("WidgetDugme", -2, 0));
		Tapni(s.HudCamera, Dugme("NotifikacijeDugme", -2, -2));
		Tapni(s.HudCamera, Dugme("MoreGamesDugme", -2, 2));
		// The widget tap turns the head off, and the more-games tap sends MoreGames.
		Assert.Equal(new[] { "UpaliHead", "UgasiHead" }, Argumenti("PodesiChatHead"));
		Assert.Equal(new[] { 2, 1 }, new[] { PlayerPrefs.GetInt("KeepOnScreen"), PlayerPrefs.GetInt("NotificationOn") });
		Assert.Equal(new[] { "MoreGames" }, Argumenti("RazneFunkcije"));
		s.transform.parent.gameObject.SetActive(false);

		var mini = Napravi<MiniGamesEkran>("MiniGamesEkran");
		// Tapping Igra13 sends "igra13" through both Java calls and does not reload scene 1.
		Tapni(mini.HudCamera, Dugme("Igra13", 0, 0));
		Assert.Equal(new[] { "igra13" }, Argumenti("OtvoriExternuIgru"));
		Assert.Equal(new[] { "igra13" }, Argumenti("OtvoriIgru"));
		Assert.Equal(1, scena1);
	}
}
