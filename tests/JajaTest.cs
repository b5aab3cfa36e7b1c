// The egg-catching scene (level 9, J52): eggs breaking on the floor line and the old-design menus.
using UnityEngine;
using Xunit;

/// <summary>
/// Rebuilds level 9 through a registered builder before each test.
/// </summary>
public class JajaTest : ScenaIgrice
{
	/// <summary>
	/// Counts builds, so a restart can be seen as a second build.
	/// </summary>
	int izgradnje;
	Camera kamera;
	GlavnaSkripta glavna;
	GlavnaSkriptaStariDizajn stari;
	SkriptaZaGameOver kraj;
	SkriptaZaPauzu pauza;
	leader_board_skripta prijava;
	dugme_a_b_meni_skripta potvrda;

	public JajaTest()
	{
		Engine.RegisterScene(9, Gradi);
		Application.LoadLevel(9);
		Engine.Frame();
	}

	/// <summary>Level 9 as the scene holds it: the camera with both main scripts, sounds, the Java bridge, the hidden menus.</summary>
	void Gradi()
	{
		izgradnje++;
		var ok = new GameObject("OrtografskaKamera");
		ok.transform.position = new Vector3(0, 0, -10);
		kamera = ok.AddComponent<Camera>();
		// Both main scripts sit on the camera's object, so a SendMessage to the camera reaches
		// each of them.
		glavna = ok.AddComponent<GlavnaSkripta>();
		stari = ok.AddComponent<GlavnaSkriptaStariDizajn>();
		new GameObject("Zvuci").AddComponent<SkriptaZvuciNoviDizajn>().Zvuci = new[] { new GameObject("Klik").AddComponent<AudioSource>() };
		new GameObject("Komunikacija").AddComponent<SkriptaZaKomunikaciju>();
		kraj = Meni<SkriptaZaGameOver>("GameOverMeni");
		pauza = Meni<SkriptaZaPauzu>("PauzaMeni");
		prijava = Meni<leader_board_skripta>("LeaderBoard");
		potvrda = Meni<dugme_a_b_meni_skripta>("DaNeMeni");
		glavna.PauzaMeni = stari.PauzaMeni = pauza.gameObject;
		stari.LogInDijalog = prijava.gameObject;
		prijava.GameOverMeni = kraj.gameObject;
		// timeScale is global and the menus set it to 0, so every build starts unfrozen.
		Time.timeScale = 1;
	}

	T Meni<T>(string ime) where T : MonoBehaviour
	{
		var m = Napravi<T>(ime);
		// Every menu type needs a public field named cam. GetField returns null otherwise, and
		// SetValue would then throw.
		typeof(T).GetField("cam").SetValue(m, kamera);
		int i = 0;
		foreach (Transform d in m.transform)
			if (d.GetComponent<Camera>() == null) Dugme(d.gameObject, i % 4 * 1.3f - 2f, i++ / 4 * 1.3f - 2f);
		m.gameObject.SetActive(false);
		return m;
	}

	static JajeSkripta Jaje()
	{
		var jaje = new GameObject("Jaje");
		jaje.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		// The Rigidbody sits on the child Telo, not on the egg itself.
		new GameObject("Telo").AddComponent<Rigidbody>().transform.parent = jaje.transform;
		return jaje.AddComponent<JajeSkripta>();
	}

	[Fact]
	public void EggFallingBelowTheFloorLineBreaksAndTheBrokenEggGoesAfterHalfASecond()
	{
		var jaje = Jaje();
		// Still whole at 0.5 s and broken by 0.8 s; the broken egg is at x 0 and is hidden 0.6 s
		// later.
		Engine.Seconds(0.5f);
		Assert.True(jaje.gameObject.activeSelf);
		Engine.Seconds(0.3f);
		Assert.False(jaje.gameObject.activeSelf);
		var slomljeno = GameObject.Find("SlomljenoJajePrefab(Clone)");
		Assert.Equal(0f, slomljeno.transform.position.x);
		Engine.Seconds(0.6f);
		Assert.False(slomljeno.activeSelf);
	}

	[Fact]
	public void WithTheRabbitTheBrokenEggHasHalfAChickAndAfterGameOverTheEggJustGoes()
	{
		glavna.daLiJeZecAktivan = true;
		Jaje();
		Engine.Seconds(0.8f);
		Assert.NotNull(GameObject.Find("SlomljenoJaje_pola_pileta(Clone)"));
		Engine.Seconds(0.6f);
		// After game over a falling egg vanishes without leaving a broken one; the null Find also
		// shows the first broken egg is gone.
		glavna.krajIgre = true;
		var drugo = Jaje();
		Engine.Seconds(0.8f);
		Assert.False(drugo.gameObject.activeSelf);
		Assert.Null(GameObject.Find("SlomljenoJaje_pola_pileta(Clone)"));
	}

	[Fact]
	public void GameOverMenuKeepsTheSoundSwitchAndResumes()
	{
		kraj.gameObject.SetActive(true);
		Engine.Frame();
		Assert.Equal(0f, Time.timeScale);
		// The sound button toggles ZvukUgasen between 1 and 0, together with the no-sound icon.
		Tapni(kamera, kraj.soundButton);
		Assert.Equal(1, PlayerPrefs.GetInt("ZvukUgasen"));
		Assert.True(kraj.noSoundButton.activeSelf);
		Tapni(kamera, kraj.soundButton);
		Assert.Equal(0, PlayerPrefs.GetInt("ZvukUgasen"));
		Assert.False(kraj.noSoundButton.activeSelf);
		Tapni(kamera, kraj.resumeButton);
		Assert.False(kraj.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(GameObject.Find("Klik").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PauseMenuHidesRemoveAdsOnPurchaseAndRestartReloadsTheScene()
	{
		kamera.SendMessage("podigniPauzu");
		Engine.Frame();
		Assert.Equal(0f, Time.timeScale);
		// A purchase message sets kupljeno and hides the remove-ads group.
		GameObject.Find("Komunikacija").SendMessage("Kupljeno", "");
		Assert.Equal(1, PlayerPrefs.GetInt("kupljeno"));
		Assert.False(pauza.RemoveAdsRoditelj.activeSelf);
		Tapni(kamera, pauza.restartButton);
		// Restart must run the builder again on level 9.
		Assert.Equal(2, izgradnje);
		Assert.Equal(9, Application.loadedLevel);
	}

	[Fact]
	public void CrownWithoutGoogleAsksToSignInAndTheDialogReturnsToPauseOrGameOver()
	{
		kamera.SendMessage("podigniPauzu");
		Engine.Frame();
		Tapni(kamera, pauza.CrownButton);
		Assert.False(pauza.gameObject.activeSelf);
		Assert.True(prijava.gameObject.activeSelf);
		// Without a sign-in, Google marks the board to open after login and returns to the pause
		// menu.
		Tapni(kamera, prijava.GoogleButton);
		Assert.True(GameObject.Find("Komunikacija").GetComponent<SkriptaZaKomunikaciju>().podigniLeaderBoardNakonLogIn_a);
		Assert.True(pauza.gameObject.activeSelf);
		Assert.False(prijava.gameObject.activeSelf);

		// The same crown on the game-over menu opens the dialog, and its X returns to that menu
		// with time still frozen.
		stari.krajIgre = glavna.krajIgre = true;
		pauza.gameObject.SetActive(false);
		kraj.gameObject.SetActive(true);
		Engine.Frame();
		Tapni(kamera, kraj.CrownButton);
		Assert.True(prijava.gameObject.activeSelf);
		Tapni(kamera, prijava.xButton);
		Assert.False(prijava.gameObject.activeSelf);
		Assert.True(kraj.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void CrownWhenSignedInLeavesTheGameOverMenuUpAndAsksNoSignIn()
	{
		// Stored as signed in, the crown neither hides the menu nor asks for a login.
		PlayerPrefs.SetInt("logovannagoogle", 1);
		kraj.gameObject.SetActive(true);
		Engine.Frame();
		Tapni(kamera, kraj.CrownButton);
		Assert.True(kraj.gameObject.activeSelf);
		Assert.False(prijava.gameObject.activeSelf);
	}

	[Fact]
	public void ConfirmDialogClosesOnXAndOnCheckLoadsTheStoredLevel()
	{
		potvrda.gameObject.SetActive(true);
		Engine.Frame();
		Assert.Equal(0f, Time.timeScale);
		Tapni(kamera, potvrda.xButton);
		Assert.False(potvrda.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// With pustiponovo at 1, the check button is expected to load level 1.
		PlayerPrefs.SetInt("pustiponovo", 1);
		potvrda.gameObject.SetActive(true);
		Engine.Frame();
		Tapni(kamera, potvrda.checkButton);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TutorialOverlayFreezesTheEggsUntilItIsTapped()
	{
		var tut = Napravi<TutorialEggs>("TutorialEggs");
		tut.HudCamera = kamera;
		Dugme(tut.gameObject, 0);
		// The overlay holds time at 0, so the egg survives a second; after the tap the egg falls
		// and breaks within a second.
		var jaje = Jaje();
		Engine.Seconds(1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(jaje.gameObject.activeSelf);
		Tapni(kamera, tut.gameObject);
		Assert.False(tut.gameObject.activeSelf);
		Assert.True(tut.dugme.isPlaying);
		Engine.Seconds(1f);
		Assert.False(jaje.gameObject.activeSelf);
	}

	[Fact]
	public void TutorialTapOffTheOverlayKeepsTimeFrozenAndBackClosesIt()
	{
		var tut = Napravi<TutorialEggs>("TutorialEggs");
		tut.HudCamera = kamera;
		Dugme(tut.gameObject, 0);
		// A tap at (2, 4) misses the overlay, which stays up, while Back closes it and unfreezes
		// time.
		var prazno = new GameObject("Prazno");
		prazno.transform.position = new Vector3(2, 4, 0);
		Tapni(kamera, prazno);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(tut.gameObject.activeSelf);
		Nazad();
		Assert.False(tut.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}
}
