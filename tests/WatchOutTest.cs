// J47 "watch out" (scene 4): the tutorial, jumps on each half, points, faster rounds and the hit that ends the run.
using UnityEngine;
using Xunit;

public class WatchOutTest : MiniIgra
{
	/// <summary>
	/// d holds LevoVeliki, LevoMali, DesnoVeliki and DesnoMali in that order, so odd indices are
	/// the small figures.
	/// </summary>
	ObjasnjenjeWatch tut;
	KontrolaWatchOut k;
	GameObject[] d;

	public WatchOutTest()
	{
		Kamera();
		k = Napravi<KontrolaWatchOut>("Kontrola");
		var desnaStrana = new GameObject("DesnaStrana");
		desnaStrana.transform.parent = k.transform;
		// The right half sits at x = 20, and both halves start at local (-10, 1.01, 0) inside
		// their parents.
		desnaStrana.transform.position = new Vector3(20, 0, 0);
		k.Desno.parent = desnaStrana.transform;
		k.Levo.localPosition = k.Desno.localPosition = new Vector3(-10, 1.01f, 0);
		string[] imena = { "LevoVeliki", "LevoMali", "DesnoVeliki", "DesnoMali" };
		d = k.Delovi = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			d[i] = Kutija(imena[i], 0, 0, i < 2 ? k.Levo : k.Desno, i % 2 == 1);
			// The left figures sit at -2.55 and the right ones at 2.55 in their halves.
			d[i].transform.localPosition = new Vector3(i < 2 ? -2.55f : 2.55f, 0, 0);
			// The bodies are kinematic, so gravity never moves the figures; only the game code and
			// the test do.
			d[i].AddComponent<Rigidbody>().isKinematic = true;
			d[i].AddComponent<Animation>();
			d[i].AddComponent<ZavrshioSkok>();
			// Small figures die touching a big one; over a big one is the trigger a jump ends the round on.
			if (i % 2 == 1) d[i].AddComponent<TriggerMali>().Efekat = new GameObject("Efekat");
			else Kutija("Opet", 0, 0, d[i].transform, true).AddComponent<SkriptaOpet>().transform.localPosition = new Vector3(0, 3, 0);
		}
		k.Levo1 = d[0];
		k.Levo2 = d[1];
		k.Desno1 = d[2];
		k.Desno2 = d[3];
		k.Boje = new[] { Color.white, Color.red };
		new GameObject("Sjaj").transform.parent = k.novcic.transform;
		var prefabi = new GameObject("Prefabi");
		// The star template is kept under an inactive parent, so it never runs itself; only its
		// clones, named "Zvezdice(Clone)", appear.
		prefabi.SetActive(false);
		k.zvezdice = new GameObject("Zvezdice");
		k.zvezdice.transform.parent = prefabi.transform;
		k.zvezdice.AddComponent<KretanjeZvezdica>();
		k.coinHUDicon.position = new Vector3(2, 4.5f, 0);
		// In front of the figures, so that the trigger over a big one never touches it.
		Kutija("PauzaDugme", -2, 4.5f, k.HUD.transform).transform.position += Vector3.back * 3;
		var pauza = Napravi<PauseScript>("PauzaEkran");
		pauza.HUD = k.HUD;
		Kutija("ResumeDugme", 0, -2, pauza.transform);
		k.PauzaEkran = pauza.gameObject;
		pauza.gameObject.SetActive(false);
		k.KrajEkran.SetActive(false);
		var efekat = new GameObject("PustiEfekat").AddComponent<PustiEfekat>();
		var eksplozija = new GameObject("Eksplozija");
		eksplozija.SetActive(false);
		eksplozija.transform.parent = efekat.transform;
		// The game stays inactive until the tutorial enables it.
		k.gameObject.SetActive(false);
		tut = Napravi<ObjasnjenjeWatch>("Objasnjenje");
		tut.Kontrola = k.gameObject;
		foreach (var s in new[] { tut.Desno, tut.Levo, tut.Tap }) s.SetActive(false);
	}

	/// <summary>
	/// Whichever small figure is active; the left one is checked first.
	/// </summary>
	GameObject Mali { get { return d[1].activeSelf ? d[1] : d[3]; } }
	/// <summary>
	/// The x gap from the active left figure to the active right one. For example, right at 3 and
	/// left at 0 gives 3. The gap shrinks as the halves close in and turns negative once they have
	/// passed.
	/// </summary>
	float Razmak() { return (d[2].activeSelf ? d[2] : d[3]).transform.position.x - (d[0].activeSelf ? d[0] : d[1]).transform.position.x; }

	/// <summary>
	/// Each tap goes to the screen origin, with a frame before the taps and a frame after them.
	/// </summary>
	void Pocni(int tapova)
	{
		Engine.Frame();
		for (int i = 0; i < tapova; i++) Tapni(Vector3.zero);
		Engine.Frame();
	}

	/// <summary>A round won: the small figure's half is tapped two apart, and its jump (played here as the animation would) takes it over.</summary>
	void Preskoci()
	{
		var mali = Mali;
		Dok(() => Razmak() > 2);
		// The tap is on the small figure's side: x = -1 for the left half and 1 for the right, at
		// y = -3.
		Tapni(new Vector3(mali == d[1] ? -1 : 1, -3, 0));
		Assert.Equal("Skok", mali.GetComponent<Animation>().playing);
		// The figure is raised 3 units while the halves pass, then lowered and sent Hop to finish
		// the jump.
		mali.transform.localPosition += Vector3.up * 3;
		Dok(() => Razmak() > -2);
		mali.transform.localPosition -= Vector3.up * 3;
		mali.SendMessage("Hop");
		Engine.Seconds(0.6f);
	}

	[Fact]
	public void TutorialThenAJumpScoresTheNextRoundIsFasterAndAHitEndsTheRun()
	{
		// Three taps leave the tutorial on its Tap hint; the fourth starts the game and stores
		// tutWatch.
		Pocni(3);
		Assert.Equal(-20f, Physics.gravity.y);
		Assert.True(tut.Tap.activeSelf);
		Assert.False(k.gameObject.activeSelf);
		Pocni(1);
		Assert.True(k.gameObject.activeSelf);
		Assert.True(PlayerPrefs.HasKey("tutWatch"));
		Preskoci();
		Assert.Equal("1", k.Brojka.text);
		Assert.Equal("1", k.BrojkaCoins.text);
		float x = k.Levo.position.x;
		Engine.Frame();
		// After one point the left half moves 3.1/30 ≈ 0.103 units in one frame.
		Assert.Equal(3.1f / 30, k.Levo.position.x - x, 4);
		// With no jump for 5 s, the small figure is hit and the run ends.
		Engine.Seconds(5f);
		Assert.False(Mali.activeSelf);
		Assert.False(k.HUD.activeSelf);
		Assert.True(GameObject.Find("Eksplozija").activeSelf);
		Assert.True(k.KrajEkran.activeSelf);
		Assert.Equal("1", k.ScoreText.text);
		Assert.Equal("1", k.HighscoreText.text);
		Assert.Equal("1", k.BrojkaCoinsFinal.text);
		// 101 is the 100 seen after a run that scores 0 (last test), plus the one coin earned
		// here.
		Assert.Equal(101, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(1, PlayerPrefs.GetInt("HighScoreWatch"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EveryPointSendsAStarToTheCoinIconAndEveryFifthChangesTheColour()
	{
		PlayerPrefs.SetString("tutWatch", "aa");
		Pocni(1);
		Preskoci();
		var zvezda = GameObject.Find("Zvezdice(Clone)");
		Assert.NotNull(zvezda);
		// The coin icon is hidden while the star flies, and the star is gone within 1 s.
		Assert.False(k.novcic.activeSelf);
		Engine.Seconds(1f);
		Assert.Null(GameObject.Find("Zvezdice(Clone)"));
		// The colour stays white for points 1 to 4, turns red at 5, and is white again at 10.
		for (int i = 1; i < 5; i++)
		{
			Assert.Equal(Color.white, k.Belo.color);
			Preskoci();
		}
		Assert.Equal("5", k.Brojka.text);
		Assert.Equal(Color.red, k.Belo.color);
		for (int i = 5; i < 10; i++) Preskoci();
		Assert.Equal("10", k.Brojka.text);
		Assert.Equal(Color.white, k.Belo.color);
	}

	[Fact]
	public void AnEarlyJumpScoresNothingASecondTapIsIgnoredPauseHoldsTheFiguresAndABestIsKept()
	{
		PlayerPrefs.SetInt("HighScoreWatch", 3);
		PlayerPrefs.SetString("tutWatch", "aa");
		Pocni(1);
		var mali = Mali;
		var pola = new Vector3(mali == d[1] ? -1 : 1, -3, 0);
		// The first tap starts a jump too early. The animation is stopped by hand, and the second
		// tap must not start Skok again.
		Tapni(pola);
		mali.GetComponent<Animation>().Stop();
		Tapni(pola);
		Assert.False(mali.GetComponent<Animation>().IsPlaying("Skok"));
		// Pause stops time and hides the HUD; the halves do not move over three frames.
		Tapni(GameObject.Find("PauzaDugme"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(k.HUD.activeSelf);
		float x = k.Levo.position.x;
		Engine.Frames(3);
		Assert.Equal(x, k.Levo.position.x);
		Tapni(GameObject.Find("ResumeDugme"));
		Assert.True(k.HUD.activeSelf);
		// No point is scored and the run ends, so the stored best of 3 is kept.
		Engine.Seconds(6f);
		Assert.True(k.KrajEkran.activeSelf);
		Assert.Equal("0", k.ScoreText.text);
		Assert.Equal("3", k.HighscoreText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("HighScoreWatch"));
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		Nazad();
		Assert.False(k.PauzaEkran.activeSelf);
		// PocniOpet puts both halves back at local x = -10.
		k.PocniOpet();
		Assert.Equal(-10f, k.Levo.localPosition.x);
		Assert.Equal(-10f, k.Desno.localPosition.x);
	}
}
