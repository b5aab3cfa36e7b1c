// J45 the flappy flyer (scene 2) and J55 the shared end screen and pause menu, on the flappy scene.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Builds scene 2 through a registered builder, so each test starts on a freshly loaded level 2
/// that has already run one frame.
/// </summary>
public class FlappyTest : MiniIgra
{
	Kontrola k;
	KrajIgrice kraj;
	PauseScript pauza;
	/// <summary>
	/// Tap point at y -3, which flaps the bird; the tests use it for every flap.
	/// </summary>
	static readonly Vector3 nebo = new Vector3(0, -3, 0);

	public FlappyTest()
	{
		// Registering before LoadLevel lets the load call Scena; the frame after it lets the
		// scene's scripts start before a test acts.
		Engine.RegisterScene(2, Scena);
		Application.LoadLevel(2);
		Engine.Frame();
	}

	void Scena()
	{
		Kamera();
		var loader = Loader();
		kraj = Napravi<KrajIgrice>("KrajEkran");
		pauza = Napravi<PauseScript>("PauzaMeni");
		k = Napravi<Kontrola>("Kontrola");
		string[] dugmad = { "LeaderboardDugme", "RestartDugme", "QuitDugme", "DoubleCoinsDugme", "ResumeDugme", "ExitDugme" };
		// The first four buttons go under the end screen and the last two under the pause menu,
		// stacked from y 2 downwards: for example, i = 1 puts RestartDugme at (0, 1) on the end
		// screen, and i = 4 puts ResumeDugme at (0, -2) on the pause menu.
		for (int i = 0; i < 6; i++) Kutija(dugmad[i], 0, 2 - i, i < 4 ? kraj.transform : pauza.transform);
		// The pause menu gets its own RestartDugme at y 2.
		Kutija("RestartDugme", 0, 2, pauza.transform);
		// Both menus share one loader, and the end screen and pause menu reuse the controller's
		// coin label and HUD, so they act on the run's own objects.
		kraj.loader = pauza.loader = loader;
		kraj.coinsWon = k.coinsWon;
		pauza.HUD = k.HUD;
		k.KrajEkran = kraj.gameObject;
		k.PauzaMeni = pauza.gameObject;
		// Both menus start hidden; the tests expect the run and the pause button to bring them up.
		kraj.gameObject.SetActive(false);
		pauza.gameObject.SetActive(false);
		Kutija("PauzaDugme", -2, 4.5f, k.HUD.transform);
		// Unity reports trigger contacts only when a Rigidbody takes part. A kinematic body lets
		// the bird meet the water and the poles without physics moving it, and MajmunCol is
		// parented so it rides along with the bird.
		k.Ptica.AddComponent<Rigidbody>().isKinematic = true;
		k.MajmunCol.transform.parent = k.Ptica.transform;
		// The water is a 1000-wide trigger at y -6. A bird that stops flapping falls into it, and
		// the tests expect that fall to end the run.
		k.voda.transform.position = new Vector3(0, -6, 0);
		var voda = k.voda.AddComponent<BoxCollider>();
		voda.isTrigger = true;
		voda.size = new Vector3(1000, 1, 1);
		k.voda.AddComponent<Impact>();
		// Ten poles stand 3.5 apart from x 1.5 (1.5, 5, 8.5, …). Each holds a candy that its
		// CollTrigger refers to through Dete.
		k.Bandere = new GameObject[10];
		k.Bombone = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// Each pole's pass line reaches the whole height, so its random height never matters here.
			k.Bandere[i] = Kutija("Bandera", 1.5f + 3.5f * i, 0, null, true);
			k.Bandere[i].GetComponent<BoxCollider>().size = new Vector3(0.2f, 40, 1);
			k.Bombone[i] = new GameObject("Bombona");
			k.Bombone[i].transform.parent = k.Bandere[i].transform;
			k.Bandere[i].AddComponent<CollTrigger>().Dete = k.Bombone[i];
		}
	}

	/// <summary>
	/// One tap starts the flight, tapova more follow at half-second spacing, and then two seconds
	/// without a tap let the bird drop into the water.
	/// </summary>
	void Leti(int tapova)
	{
		Tapni(nebo);
		for (int i = 0; i < tapova; i++) { Engine.Seconds(0.5f); Tapni(nebo); }
		Engine.Seconds(2f);
	}

	[Fact]
	public void TapsFlyPastPolesUntilTheWaterEndsTheRunAndPaysACoinAPole()
	{
		// A stored best of 1 must be beaten by this run's score of 3.
		PlayerPrefs.SetInt("HighScoreFlappy", 1);
		Engine.Frame();
		Assert.Equal(-20f, Physics.gravity.y);
		Tapni(nebo);
		Assert.False(k.Objashnjenje.activeSelf);
		// Five flaps after the first carry the bird past two poles, so pole 1's candy is expected
		// to be gone.
		for (int i = 0; i < 5; i++) { Engine.Seconds(0.5f); Tapni(nebo); }
		Assert.Equal("2", k.Broj.text);
		Assert.False(k.Bombone[1].activeSelf);
		Assert.False(kraj.gameObject.activeSelf);
		Engine.Seconds(2f);
		Assert.True(kraj.gameObject.activeSelf);
		Assert.False(k.HUD.activeSelf);
		Assert.Equal("3", k.ScoreText.text);
		Assert.Equal("3", k.HighScoreText.text);
		// The coin total is expected to rise by one per pole, to 103.
		Assert.Equal(103, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(3, PlayerPrefs.GetInt("HighScoreFlappy"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ABestNotBeatenStaysTheEndCountsOnceAndQuitLeavesThroughTheLoader()
	{
		PlayerPrefs.SetInt("HighScoreFlappy", 5);
		Leti(5);
		Assert.Equal("5", k.HighScoreText.text);
		Assert.Equal("3", k.ScoreText.text);
		Assert.Equal(5, PlayerPrefs.GetInt("HighScoreFlappy"));
		// Sending KrajIgre a second time must not pay again: the total stays at 103.
		GameObject.Find("Kontrola").SendMessage("KrajIgre");
		Assert.Equal(103, PlayerPrefs.GetInt("brojKoina"));
		Tapni(GameObject.Find("QuitDugme"));
		Engine.Frames(2);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PauseFreezesTheRunResumeGoesOnAndExitLoadsLevel1()
	{
		Tapni(nebo);
		// The run is started first, so the frozen height below is a real pause and not a bird that
		// has not yet moved.
		Tapni(GameObject.Find("PauzaDugme"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pauza.gameObject.activeSelf);
		Assert.False(k.HUD.activeSelf);
		float y = k.Ptica.transform.position.y;
		Engine.Seconds(1f);
		Assert.Equal(y, k.Ptica.transform.position.y);
		Tapni(GameObject.Find("ResumeDugme"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(k.HUD.activeSelf);
		Assert.False(pauza.gameObject.activeSelf);
		// A pause coming from the app itself opens the same menu.
		Engine.ApplicationPause(true);
		Assert.True(pauza.gameObject.activeSelf);
		Tapni(GameObject.Find("ExitDugme"));
		Engine.Frames(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void EndScreenShowsTheBoardSellsDoubleCoinsAndRestartsTheScene()
	{
		var kom = Most();
		// A single tap followed by the fall gives the shortest run that reaches the end screen.
		Leti(0);
		Assert.True(EnergyKontroler.odigraoMiniIgricu);
		Assert.True(kraj.doubleDugme.activeSelf);
		Assert.Single(AndroidJavaObject.CallsTo("LogujDogadjajFbSaParam"));
		Tapni(GameObject.Find("LeaderboardDugme"));
		Assert.Contains("leaderboard LEADERBOARD_ID_1", GooglePlayGames.PlayGamesPlatform.Reported);
		Tapni(GameObject.Find("DoubleCoinsDugme"));
		Assert.Equal("double", AndroidJavaObject.CallsTo("PozoviKupovinu").Single().Args[0]);
		// Confirming the "double" purchase is expected to hide the offer within a second.
		kom.KupioInApp("double");
		Engine.Seconds(1f);
		Assert.False(kraj.doubleDugme.activeSelf);
		// After Restart the rebuilt scene shows the explanation again and the end screen is
		// hidden.
		Tapni(GameObject.Find("RestartDugme"));
		Engine.Frame();
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(kraj.gameObject.activeSelf);
		Assert.True(k.Objashnjenje.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData(0, "01001")]
	[InlineData(1, "10101")]
	public void AnAdComesEveryThirdFlappyEndAndEverySecondEndOfTheOthers(int igrica, string reklame)
	{
		Most();
		string bilo = "";
		for (int i = 0; i < 5; i++)
		{
			int pre = AndroidJavaObject.CallsTo("Reklame").Count();
			kraj.KojaIgrica = igrica;
			// The end screen is shown directly with a chosen game index, and 0.6 s is given for
			// the ad request.
			kraj.gameObject.SetActive(true);
			Engine.Seconds(0.6f);
			// Adding an int to a string appends its digits, so each end adds one character.
			bilo += AndroidJavaObject.CallsTo("Reklame").Count() - pre;
			Application.LoadLevel(2);
			Engine.Frame();
		}
		Assert.Equal(reklame, bilo);
	}
}
