// J53 the zombie-tapping game (scene 10): start screen, pooled zombies let go in rounds, kills, coins, hearts, the end and restart.
using System.Linq;
using UnityEngine;
using Xunit;

public class ZombiTest : MiniIgra
{
	glavnaKontrola g;
	Transform holder;
	/// <summary>
	/// The order matters: Zombi(i) reads holder children by this index, and Scena gives index 4
	/// Propusti and index 5 Novcic.
	/// </summary>
	static readonly string[] zombiji = { "ZombiObican0", "ZombiObican1", "ZombiObican2", "ZombiObican3", "ZombiPropus4", "ZombiObican5" };

	/// <summary>
	/// Scena is registered as the builder for scene 10, so each test starts after that scene is
	/// loaded and two frames have run.
	/// </summary>
	public ZombiTest()
	{
		Engine.RegisterScene(10, Scena);
		Application.LoadLevel(10);
		Engine.Frames(2);
	}

	void Scena()
	{
		Kamera();
		g = Napravi<glavnaKontrola>("GlavnaKontrola");
		g.KojaIgrica = 7;
		g.loader = Loader();
		g.pustiZvuk = new GameObject("Zvuci").AddComponent<KontrolaZvukaBubble>();
		// Twelve AudioSources are made; the pause test expects Zvuci[11] to be playing after
		// resume.
		g.pustiZvuk.Zvuci = Enumerable.Range(0, 12).Select(i => g.pustiZvuk.gameObject.AddComponent<AudioSource>()).ToArray();
		// Five hearts sit under the gameplay screen; the tests expect them to switch off in order
		// from srca[0] as the run goes on.
		g.srca = Enumerable.Range(0, 5).Select(i => new GameObject("Srce")).ToArray();
		foreach (var s in g.srca) { s.transform.parent = g.gameplayEkran.transform; s.AddComponent<Animation>(); }
		// coinsWon and BrojSakupljenihNovcicaTXT are the same label, so both assertions read one
		// text.
		g.coinsWon = g.BrojSakupljenihNovcicaTXT;
		Kutija("StartDugme", 0, 0, g.pocetniEkran.transform);
		Kutija("PauzaDugme", -2, 4.5f, g.gameplayEkran.transform);
		Kutija("ResumeDugme", 0, 0, g.pauzaEkran.transform);
		string[] kraj = { "RestartDugme", "QuitDugme", "LeaderboardDugme", "DoubleCoinsDugme" };
		// The four end buttons stack at y 1, 0, -1 and -2 on the end screen.
		for (int i = 0; i < 4; i++) Kutija(kraj[i], 0, 1 - i, g.krajEkran.transform);
		g.doubleDugme = g.krajEkran.transform.Find("DoubleCoinsDugme").gameObject;
		// A flat box at y -6 on the gameplay screen, widened to 100 by 100 in x and z.
		Kutija("BlokadaDole", 0, -6, g.gameplayEkran.transform, true).GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		holder = g.holderZombija;
		holder.parent = g.gameplayEkran.transform;
		holder.gameObject.AddComponent<PustajZombije>();
		var fleka = new GameObject("Fleka");
		fleka.SetActive(false);
		// Each zombie starts inactive at (0, 6, -5) with a kinematic Rigidbody, and every fleka
		// field and Zvezdice point at one shared inactive object.
		for (int i = 0; i < zombiji.Length; i++)
		{
			var z = Kutija(zombiji[i], 0, 6, holder);
			z.SetActive(false);
			z.transform.position = new Vector3(0, 6, -5);
			z.AddComponent<Rigidbody>().isKinematic = true;
			var k = z.AddComponent<kretanjeZombija>();
			k.fleka1 = k.fleka2 = k.fleka3 = k.fleka4 = k.fleka5 = k.Zvezdice = fleka;
			// Only index 4 has Propusti and lacks ObicniBrzi; only index 5 has Novcic.
			k.Propusti = i == 4;
			k.ObicniBrzi = i != 4;
			k.Novcic = i == 5;
			new GameObject("Telo").AddComponent<Animation>().transform.parent = z.transform;
			new GameObject("Senka").transform.parent = z.transform;
		}
	}

	/// <summary>
	/// Relies on the child order in holder matching the creation order in Scena.
	/// </summary>
	GameObject Zombi(int i) { return holder.GetChild(i).gameObject; }

	static void Pritisni(string dugme) { Tapni(GameObject.Find(dugme)); }

	[Fact]
	public void StartThenTapsKillAndEarnAMissCostsAHeartAPropusEndsItAndRestartGoesStraightToPlay()
	{
		// The coin total starts at 100 so the single coin from zombie 5 can be checked as 101.
		PlayerPrefs.SetInt("brojKoina", 100);
		Assert.True(g.pocetniEkran.activeSelf);
		Assert.False(g.gameplayEkran.activeSelf);
		Pritisni("StartDugme");
		Assert.False(g.pocetniEkran.activeSelf);
		Assert.True(g.gameplayEkran.activeSelf);
		Engine.Seconds(1.5f);
		Tapni(Zombi(0));
		Assert.Equal("1", g.brojUbistvaTXT.text);
		Engine.Seconds(5f);
		Assert.False(g.srca[0].activeSelf);
		Assert.True(g.srca[1].activeSelf);
		// Zombie 5 is tapped before zombie 4, because the end screen is expected to appear right
		// after zombie 4 is tapped.
		Tapni(Zombi(5));
		Tapni(Zombi(4));
		Assert.Equal("3", g.brojUbistvaTXT.text);
		Engine.Seconds(0.6f);
		Assert.Equal("1", g.brojCoinaTXT.text);
		Assert.True(g.krajEkran.activeSelf);
		Assert.False(holder.gameObject.activeSelf);
		Assert.Equal("3", g.vrednostScoreTXT.text);
		Assert.Equal("3", g.trenutnavrednostScoreTXT.text);
		Assert.Equal("1", g.BrojSakupljenihNovcicaTXT.text);
		Assert.Equal(3, PlayerPrefs.GetInt("Score"));
		Assert.Equal(101, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(2, KrajIgrice.BrojSmrti);
		Engine.Seconds(1f);
		Pritisni("RestartDugme");
		Engine.Frame();
		Assert.False(g.pocetniEkran.activeSelf);
		Assert.True(g.gameplayEkran.activeSelf);
		Assert.Equal("0", g.brojUbistvaTXT.text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ZombiesGoOneASecondInRoundsAndEachRoundTheyAreFaster()
	{
		Pritisni("StartDugme");
		// Three rounds of four zombies, twelve taps in all, so the kill count should read 12 with
		// no heart lost.
		for (int krug = 0; krug < 3; krug++)
			for (int i = 0; i < 4; i++)
			{
				Dok(() => !Zombi(i).activeSelf);
				// Zombie 0's expected speed per round is -3, then -4.25, then -4.5.
				if (i == 0) Assert.Equal(new[] { -3f, -4.25f, -4.5f }[krug], Zombi(0).GetComponent<kretanjeZombija>().brzinaZombija);
				Engine.Seconds(0.3f);
				Tapni(Zombi(i));
			}
		Assert.Equal("12", g.brojUbistvaTXT.text);
		Assert.True(g.srca[0].activeSelf);
		Assert.False(g.krajEkran.activeSelf);
	}

	[Fact]
	public void AZombieFastBelowTheMiddleComesBackSlowInTheNextRound()
	{
		// Zombie 0 is switched from ObicniBrzi to UbrazavaOdPola and starts at -3; after one full
		// pass its speed is expected to be -4.25.
		var z = Zombi(0).GetComponent<kretanjeZombija>();
		z.ObicniBrzi = false;
		z.UbrazavaOdPola = true;
		z.brzinaZombija = -3f;
		Pritisni("StartDugme");
		Dok(() => !z.gameObject.activeSelf);
		Dok(() => z.gameObject.activeSelf);
		Dok(() => !z.gameObject.activeSelf);
		Assert.Equal(-4.25f, z.brzinaZombija);
	}

	[Fact]
	public void FiveMissesEndTheRunHeartByHeartAndAHigherBestStays()
	{
		// A stored best of 7 is above this run's 0 kills, so it should stay the shown best and the
		// saved Score.
		PlayerPrefs.SetInt("Score", 7);
		Pritisni("StartDugme");
		// After 8.5 s four hearts are gone (srca[3] off, srca[4] on); three more seconds take the
		// fifth and end the run.
		Engine.Seconds(8.5f);
		Assert.False(g.srca[3].activeSelf);
		Assert.True(g.srca[4].activeSelf);
		Assert.False(g.krajEkran.activeSelf);
		Engine.Seconds(3f);
		Assert.False(g.srca[4].activeSelf);
		Assert.True(g.krajEkran.activeSelf);
		Assert.Equal("7", g.vrednostScoreTXT.text);
		Assert.Equal("0", g.trenutnavrednostScoreTXT.text);
		Assert.Equal(7, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void PauseHoldsTheZombiesAndBackLeavesFromTheStartScreen()
	{
		Pritisni("StartDugme");
		Engine.Seconds(1.5f);
		Pritisni("PauzaDugme");
		Assert.True(g.pauzaEkran.activeSelf);
		// With timeScale at 0, tapping zombie 0 must neither count a kill nor move it.
		Assert.Equal(0f, Time.timeScale);
		float y = Zombi(0).transform.position.y;
		Tapni(Zombi(0));
		Assert.Equal("0", g.brojUbistvaTXT.text);
		Assert.Equal(y, Zombi(0).transform.position.y);
		Pritisni("ResumeDugme");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(g.pustiZvuk.Zvuci[11].isPlaying);
		// Nazad while paused keeps the pause screen; only after a reload puts the start screen up
		// does Nazad set izIgrica and load level 1.
		Nazad();
		Assert.True(g.pauzaEkran.activeSelf);
		Application.LoadLevel(10);
		Engine.Frames(2);
		Nazad();
		Engine.Frame();
		Assert.True(KontrolaProtokaKrozEkrane.izIgrica);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EndButtonsWaitASecondThenShowTheBoardAndSellDoubleCoinsThatPayTheRunAgain()
	{
		var kom = Most();
		PlayerPrefs.SetInt("brojKoina", 100);
		Pritisni("StartDugme");
		Engine.Seconds(6.5f);
		Tapni(Zombi(5));
		Tapni(Zombi(4));
		Engine.Seconds(0.7f);
		// The first press comes 0.7 s after the end and reports nothing; the same press a second
		// later reports LEADERBOARD_ID_8.
		Pritisni("LeaderboardDugme");
		Assert.DoesNotContain(GooglePlayGames.PlayGamesPlatform.Reported, r => r.StartsWith("leaderboard"));
		Engine.Seconds(1f);
		Pritisni("LeaderboardDugme");
		Assert.Contains("leaderboard LEADERBOARD_ID_8", GooglePlayGames.PlayGamesPlatform.Reported);
		Pritisni("DoubleCoinsDugme");
		Assert.Equal("double", AndroidJavaObject.CallsTo("PozoviKupovinu").Single().Args[0]);
		// After the "double" purchase the button hides; in the next run one coin shows as 2 with
		// puta2 on, and the stored total is expected at 103 from the starting 100.
		kom.KupioInApp("double");
		Engine.Seconds(1f);
		Assert.False(g.doubleDugme.activeSelf);
		Pritisni("RestartDugme");
		Engine.Seconds(6.5f);
		Tapni(Zombi(5));
		Tapni(Zombi(4));
		Engine.Seconds(2f);
		Assert.Equal("2", g.coinsWon.text);
		Assert.True(g.puta2.activeSelf);
		Assert.Equal(103, PlayerPrefs.GetInt("brojKoina"));
	}
}
