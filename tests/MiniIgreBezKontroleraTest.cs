// Mini-game scenes whose game controller is not in the code: spikes, jump, Mastermind (J48-J50; their labels are in LokalizacijaTest).
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scene pieces these mini-games share: the camera, buttons with colliders, a tap.</summary>
public abstract class ScenaIgrice : Pomoc
{
	/// <summary>
	/// Tagged MainCamera so Camera.main finds it, and ten units back on z so buttons placed at z =
	/// 0 lie in front of it.
	/// </summary>
	protected static Camera Kamera()
	{
		var g = new GameObject("Main Camera") { tag = "MainCamera" };
		g.transform.position = new Vector3(0, 0, -10);
		return g.AddComponent<Camera>();
	}
	/// <summary>
	/// A box collider is what a tap's raycast hits; the same object comes back so the caller can
	/// parent it in one expression.
	/// </summary>
	protected static GameObject Dugme(GameObject g, float x, float y = 0)
	{
		g.AddComponent<BoxCollider>();
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}
	/// <summary>
	/// Finger down on the object's screen point for one frame and up on the next, so both the start
	/// and the end of a touch are seen.
	/// </summary>
	protected static void Tapni(Camera kamera, GameObject g)
	{
		Input.Press(kamera.WorldToScreenPoint(g.transform.position));
		Engine.Frame();
		Input.Release();
		Engine.Frame();
	}
}

public class MiniIgreBezKontroleraTest : ScenaIgrice
{
	/// <summary>
	/// 25 colours, red rising by 0.04 and blue falling by 0.04 per step; the checks compare against
	/// entries by index.
	/// </summary>
	static readonly Color[] boje = Enumerable.Range(0, 25).Select(i => new Color(i / 25f, 0.5f, 1 - i / 25f)).ToArray();

	menjanjePozadineKamere Spikes(out Camera kamera, out Renderer[] prepreke)
	{
		kamera = Kamera();
		// One renderer for each of the four tags, all expected to take the new colour.
		prepreke = new[] { "prepreka", "gore", "dole", "ostaleprepreke" }
			.Select(t => { var g = new GameObject("Prepreka") { tag = t }; return (Renderer)g.AddComponent<MeshRenderer>(); }).ToArray();
		Napravi<menjanjePozadinePrepreka>("Prepreke").boja = boje;
		var pozadina = Napravi<menjanjePozadineKamere>("Pozadina");
		pozadina.boja = boje;
		pozadina.kamera = kamera;
		return pozadina;
	}

	[Fact]
	public void SpikesBackgroundAndObstaclesFadeToTheNextColourAndPiecesStickToTheEdges()
	{
		var levo = Napravi<zalepiLevo>("LeviDeo");
		var desno = Napravi<zalepiDesno>("DesniDeo");
		// Both start at (1, 2, 0); after a frame the left piece sits at screen x 0 and the right
		// one at Screen.width, with y left at 2.
		levo.transform.position = desno.transform.position = new Vector3(1, 2, 0);
		var pozadina = Spikes(out var kamera, out var prepreke);
		levo.GlavnaKamera = desno.GlavnaKameran = kamera;
		Engine.Frame();
		pozadina.SendMessage("PromeniBojuPozadine", 1);
		// Half a second in, the fade is still under way; by 1.1 s it has landed on boje[2] for a
		// request sent with 1.
		Engine.Seconds(0.5f);
		Assert.NotEqual(boje[2], kamera.backgroundColor);
		Engine.Seconds(0.6f);
		Assert.Equal(boje[2], kamera.backgroundColor);
		Assert.All(prepreke, r => Assert.Equal(boje[2], r.material.color));
		Assert.False(pozadina.promeniBoju);
		Assert.Equal(0f, kamera.WorldToScreenPoint(levo.transform.position).x, 2);
		Assert.Equal(Screen.width, kamera.WorldToScreenPoint(desno.transform.position).x, 2);
		Assert.Equal(2f, levo.transform.position.y);
	}

	[Fact]
	public void SpikesPaletteWrapsAfter24FadesAndObstaclesTaggedLaterKeepTheirColour()
	{
		var pozadina = Spikes(out var kamera, out var prepreke);
		Engine.Frame();
		// Made after the first frame with an obstacle tag; it stays white, so only renderers
		// present at start-up are recoloured.
		var kasnije = new GameObject("Kasnije") { tag = "prepreka" }.AddComponent<MeshRenderer>();
		// 24 requests in a single frame still end on one colour, boje[1], once the 1.1 s fade is
		// over.
		for (int i = 0; i < 24; i++) pozadina.PromeniBojuPozadine(0);
		Engine.Seconds(1.1f);
		Assert.Equal(boje[1], kamera.backgroundColor);
		Assert.Equal(boje[1], prepreke[0].material.color);
		Assert.Equal(Color.white, kasnije.material.color);
	}

	PauzaJump Jump(out Camera kamera, out GameObject hud)
	{
		kamera = Kamera();
		hud = new GameObject("HUD");
		var meni = new GameObject("PauzaMeni");
		var pauza = meni.AddComponent<PauzaJump>();
		pauza.HUD = hud;
		pauza.loader = new GameObject("loader");
		pauza.loader.SetActive(false);
		foreach (var (ime, x) in new[] { ("ResumeDugme", -1.5f), ("RestartDugme", 0f), ("ExitDugme", 1.5f) })
			Dugme(new GameObject(ime), x).transform.parent = meni.transform;
		// The dog object keeps a reference to the menu that the tests can reach after the menu is
		// off, since GameObject.Find skips inactive objects.
		new GameObject("kobeGlavni").AddComponent<Pudla>().PauzaMeni = meni;
		hud.SetActive(false);
		// The state of an open pause menu: HUD hidden and time stopped.
		Time.timeScale = 0;
		return pauza;
	}

	[Fact]
	public void JumpPauseMenuResumesThroughTheDogAndExitsToTheLoader()
	{
		var pauza = Jump(out var kamera, out var hud);
		Pudla.Mrtav = true;
		Tapni(kamera, GameObject.Find("ResumeDugme"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(hud.activeSelf);
		Assert.False(pauza.gameObject.activeSelf);
		pauza.gameObject.SetActive(true);
		Tapni(kamera, GameObject.Find("ExitDugme"));
		// The loader comes on one frame after the tap, and the exit also clears Pudla.Mrtav.
		Engine.Frame();
		Assert.True(pauza.loader.activeSelf);
		Assert.False(Pudla.Mrtav);
	}

	[Fact]
	public void JumpRestartReloadsTheSceneAliveAndBackResumes()
	{
		int izgradnje = 0;
		// Each build of scene 6 is counted, so a Restart that reloads the level shows up as a
		// second build.
		Engine.RegisterScene(6, () => { izgradnje++; Jump(out _, out _); });
		Application.LoadLevel(6);
		Engine.Frame();
		// Back resumes the game; a null from GameObject.Find means the menu was switched off.
		Nazad();
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("PauzaMeni"));
		GameObject.Find("kobeGlavni").GetComponent<Pudla>().PauzaMeni.SetActive(true);
		Pudla.Mrtav = true;
		Tapni(Camera.main, GameObject.Find("RestartDugme"));
		Engine.Frame();
		Assert.Equal(2, izgradnje);
		Assert.False(Pudla.Mrtav);
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void MastermindDifficultyLabelsHaveNoDefaultLanguage()
	{
		var g = new GameObject("Tezine");
		// Inactive while Tekstovi is set, so the component's start-up code runs only once the
		// labels are in place.
		g.SetActive(false);
		var tezine = Enumerable.Range(0, 5).Select(i => { var t = new GameObject("Tezina" + i); t.AddComponent<MeshRenderer>(); return t.AddComponent<TextMesh>(); }).ToArray();
		g.AddComponent<XMLMastermind2>().Tekstovi = tezine;
		g.SetActive(true);
		Assert.All(tezine, t => Assert.Equal("", t.text));
		// With no language chosen the labels stay empty and the run logs a NullReferenceException
		// instead of throwing out of the test.
		Assert.Contains(Engine.Errors, e => e.Contains("NullReferenceException"));
	}

	[Fact]
	public void MastermindPauseOpensTheHowToAndResumes()
	{
		var kamera = Kamera();
		var pauza = Napravi<PauseScript>("PauzaMeni");
		foreach (var (ime, x) in new[] { ("HowToDugme", -1f), ("ResumeDugme", 1f) })
			Dugme(new GameObject(ime), x).transform.parent = pauza.transform;
		// The paused state the menu is expected to undo: HUD off, time stopped.
		pauza.HUD.SetActive(false);
		Time.timeScale = 0;
		Tapni(kamera, GameObject.Find("HowToDugme"));
		Assert.True(pauza.sveMasterTut.activeSelf);
		Assert.False(pauza.sveMaster.activeSelf);
		Assert.True(pauza.KlikZvuk.isPlaying);
		Tapni(kamera, GameObject.Find("ResumeDugme"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(pauza.HUD.activeSelf);
		Assert.False(pauza.gameObject.activeSelf);
	}
}
