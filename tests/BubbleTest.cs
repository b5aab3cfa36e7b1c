// J54, the ball game (scene 11): the screens, the ball on the launcher and the board KontrolaKugli.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives scene 11 through clicks, frames and direct UdarioKuglu calls, and reads the board back
/// through its child sprite renderers. A ball's colour is the index of its sprite in boje.
/// </summary>
public class BubbleTest : Pomoc
{
	/// <summary>
	/// Six sprites named boja0 to boja5. Oboji paints only with colours 0 to 4 through "% 5", and
	/// index 5 goes to kugla.vatrena.
	/// </summary>
	readonly Sprite[] boje = Enumerable.Range(0, 6).Select(i => new Sprite { name = "boja" + i }).ToArray();
	KontrolaKugli tabla;
	KuglaIspaljivanje kugla;
	kontrolerEkrana ekrani;
	KontrolaZvukaBubble zvuk;
	KrajEkranbubble kraj;
	GameObject pauza;
	/// <summary>
	/// Vertical step between board rows: with the top row at vrh, row n lies at vrh - n * V, so
	/// 0.3f - 5 * V is the sixth row when vrh is 0.3.
	/// </summary>
	const float V = 0.866f;

	/// <summary>Scene 11 as it holds the game: screen 720x1280 seen as x -4.5..4.5, y -8..8; the launcher at
	/// (0,-6.5); the board's top-left ball at (-3.5, vrh).</summary>
	void Scena(float vrh)
	{
		var kamera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		// A half-height of 8 spans y -8..8, and at 720x1280 the half-width is 8 * 720 / 1280 =
		// 4.5.
		kamera.orthographicSize = 8;
		kamera.transform.position = new Vector3(0, 0, -10);
		// The walls sit at x ±4.6, just outside the visible ±4.5, and are 20 tall to cover the
		// whole height; Pucaj(20) relies on the right one to bounce the ball.
		Dugme("CubeZidLevo", null, new Vector3(-4.6f, 0)).transform.localScale = new Vector3(0.4f, 20, 1);
		Dugme("CubeZidDesno", null, new Vector3(4.6f, 0)).transform.localScale = new Vector3(0.4f, 20, 1);
		zvuk = new GameObject("Zvuci").AddComponent<KontrolaZvukaBubble>();
		// Twelve sources; the first test checks that index 11 plays after the tutorial and stops
		// on pause.
		zvuk.Zvuci = Enumerable.Range(0, 12).Select(i => zvuk.gameObject.AddComponent<AudioSource>()).ToArray();

		var holder = new GameObject("Ekrani");
		// The holder stays inactive until every screen field is set, and is woken at 137 once the
		// board is in place.
		holder.SetActive(false);
		ekrani = holder.AddComponent<kontrolerEkrana>();
		kraj = Napravi<KrajEkranbubble>("KrajEkran", holder.transform);
		pauza = Napravi<pauzaEkranbubble>("PauzaEkran", holder.transform).gameObject;
		Dugme("ResumeDugme", pauza.transform, new Vector3(0, 2));
		kraj.gameObject.SetActive(false);
		pauza.SetActive(false);
		ekrani.pustanjeZvuka = zvuk;
		ekrani.zamenaLoptica = Dugme("ZamenaLoptice", null, new Vector3(3, -7));
		// All seven tutorial parts sit at (0,4), so a click there reaches whichever part is
		// showing; all start hidden.
		var delovi = new[] { "PrviDeo", "DrugiDeoZamenaLoptica", "DeoMetalnaKuglaTut", "DeoRainBowKuglaTut", "DeoVatrenaKuglaTut", "DeoVodenaKuglaTut", "DeoBombaKuglaTut" }
			.Select(ime => Dugme(ime, null, new Vector3(0, 4))).ToArray();
		foreach (var d in delovi) d.SetActive(false);
		(ekrani.tutorijalPart1, ekrani.tutorijalPart2, ekrani.tutorijalPart3, ekrani.tutorijalPart4) = (delovi[0], delovi[1], delovi[2], delovi[3]);
		(ekrani.tutorijalPart5, ekrani.tutorijalPart6, ekrani.tutorijalPart7) = (delovi[4], delovi[5], delovi[6]);
		// Only a name and a position are given; the first test clicks it at (-3.5,-7) to pause.
		Dugme("PauzaDugme", null, new Vector3(-3.5f, -7));

		kugla = Napravi<KuglaIspaljivanje>("Lopta");
		kugla.transform.position = new Vector3(0, -6.5f);
		kugla.gameObject.AddComponent<SpriteRenderer>();
		kugla.gameObject.AddComponent<BoxCollider>();
		// Kinematic and without gravity, so physics alone never moves the loaded ball.
		var telo = kugla.gameObject.AddComponent<Rigidbody>();
		(telo.isKinematic, telo.useGravity) = (true, false);
		foreach (var o in new[] { kugla.zamenaLopticaIcon, kugla.zaAnimLoptica1, kugla.zaAnimLoptica2 }) o.AddComponent<SpriteRenderer>();
		foreach (var o in new[] { kugla.laserPrvi, kugla.laserDrugi }) o.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		kugla.zaAnimLopticaSve.AddComponent<Animation>();
		(kugla.plava, kugla.zelena, kugla.crvena, kugla.narandzasta, kugla.ljubicasta, kugla.vatrena) = (boje[0], boje[1], boje[2], boje[3], boje[4], boje[5]);
		kugla.BojaLasera = new Color[6];
		kugla.pustiZvuk = zvuk;
		ekrani.kugla = kugla;

		tabla = Napravi<KontrolaKugli>("KontrolaKugli");
		// The board's own position is its top-left ball, so vrh sets how far above the launcher at
		// -6.5 the rows start.
		tabla.transform.position = new Vector3(-3.5f, vrh);
		(tabla.kugla, tabla.ekrani, tabla.pustiZvuk, tabla.coinsWon) = (kugla, ekrani, zvuk, kraj.coinsWon);
		kugla.Kontrola = tabla;
		holder.SetActive(true);
		// One frame lets the newly woken components start before any click.
		Engine.Frame();
	}

	/// <summary>
	/// Makes a clickable box; the parent is set before the position, so poz is a world position.
	/// </summary>
	static GameObject Dugme(string ime, Transform roditelj, Vector3 poz)
	{
		var g = new GameObject(ime);
		g.AddComponent<BoxCollider>();
		g.transform.parent = roditelj;
		g.transform.position = poz;
		return g;
	}

	static void Klik(Vector3 svet)
	{
		// Presses at the point's screen position for one frame, releases, and then gives a second
		// of game time for a shot to fly and settle.
		Input.Press(Camera.main.WorldToScreenPoint(svet));
		Engine.Frame();
		Input.Release();
		Engine.Seconds(1f);
	}

	/// <summary>Aims from the launcher at this angle (degrees) and shoots.</summary>
	static void Pucaj(float ugao)
	{
		// Aims at a point 4 units from the launcher: 90 degrees gives (0,-2.5), and 20 degrees
		// gives about (3.76,-5.13).
		float u = ugao * Mathf.Deg2Rad;
		Klik(new Vector3(4 * Mathf.Cos(u), -6.5f + 4 * Mathf.Sin(u)));
	}

	/// <summary>
	/// The board's balls are the sprite renderers under it. Na finds one within 0.01 of a point,
	/// and Boja gives -1 for an empty cell.
	/// </summary>
	SpriteRenderer[] Kugle() { return tabla.GetComponentsInChildren<SpriteRenderer>(); }
	/// <summary>
	/// Gives -1 when the loaded sprite is none of boje.
	/// </summary>
	int Nabijena() { return Array.IndexOf(boje, kugla.GetComponent<SpriteRenderer>().sprite); }
	void Oboji(int boja) { foreach (var k in Kugle()) k.sprite = boje[boja]; }
	SpriteRenderer Na(float x, float y) { return Kugle().FirstOrDefault(k => Vector3.Distance(k.transform.position, new Vector3(x, y)) < 0.01f); }
	int Boja(float x, float y) { var k = Na(x, y); return k == null ? -1 : Array.IndexOf(boje, k.sprite); }

	/// <summary>Joins a ball of this colour as the shot ball does on touching the board ball at (x, y).</summary>
	void Udari(float x, float y, float cpX, float cpY, int boja) { tabla.UdarioKuglu(Na(x, y).transform, cpX, cpY, boja); Engine.Frame(); }

	[Fact]
	public void BubbleGameFromItsStart()
	{
		// 100 coins with double coins set up the closing check that 100 + 6 = 106 are stored; the
		// last line resets both.
		CoinsKontroler.brojKoina = 100;
		Komunikacija.kupljenDoubleCoins = true;
		Scena(0.3f);
		Assert.True(ekrani.tutorijalPart1.activeSelf);
		Assert.False(ekrani.zamenaLoptica.activeSelf);
		// Two clicks at (0,4) go through the tutorial; after them the swap button is shown and
		// part 2 stays hidden.
		Klik(new Vector3(0, 4));
		Klik(new Vector3(0, 4));
		Assert.True(ekrani.zamenaLoptica.activeSelf);
		Assert.False(ekrani.tutorijalPart2.activeSelf);
		// With vrh at 0.3 the board starts with 38 balls.
		Assert.Equal(38, Kugle().Length);
		Assert.True(zvuk.Zvuci[11].isPlaying);

		int pre = Nabijena();
		Klik(new Vector3(3, -7));
		Assert.NotEqual(pre, Nabijena());

		// Low to the right: off the right wall, back to the bottom row, and the ball is loaded again.
		Oboji((Nabijena() + 1) % 5);
		// The board was painted a colour other than the loaded one, so nothing matches and the
		// ball only joins: 38 + 1 = 39, landing at x 2 in the sixth row.
		Pucaj(20);
		Assert.Equal(39, Kugle().Length);
		Assert.NotNull(Na(2, 0.3f - 5 * V));
		Assert.Equal(new Vector3(0, -6.5f), kugla.transform.position);

		// Straight up under two balls of its colour: the three fall.
		int c = Nabijena();
		// (c + 1) % 5 differs from c for any c from 0 to 4, so only the two balls repainted on the
		// next line share the shot's colour.
		Oboji((c + 1) % 5);
		Na(-0.5f, 0.3f - 4 * V).sprite = Na(0.5f, 0.3f - 4 * V).sprite = boje[c];
		Pucaj(90);
		// 39 + 1 - 3 = 37 balls; the three that fell give 30 points and 3 coins.
		Assert.Equal(37, Kugle().Length);
		Assert.Equal(-1, Boja(0.5f, 0.3f - 4 * V));
		Assert.Equal("30", tabla.poeniText.text);
		Assert.Equal("3", tabla.novciciText.text);

		// The pause button at (-3.5,-7) stops time and source 11; the resume button at (0,2)
		// undoes both.
		Klik(new Vector3(-3.5f, -7));
		Assert.True(pauza.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(zvuk.Zvuci[11].isPlaying);
		Klik(new Vector3(0, 2));
		Assert.False(pauza.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		// The fifth shot brings a row down, pushing the ball of the first shot too low: the end.
		for (int i = 0; i < 3; i++)
		{
			Assert.False(kraj.gameObject.activeSelf);
			Oboji((Nabijena() + 1) % 5);
			Pucaj(90);
		}
		Assert.True(kraj.gameObject.activeSelf);
		Assert.Equal(("30", "30"), (kraj.lastScore.text, kraj.bestScore.text));
		Assert.Equal(30, PlayerPrefs.GetInt("BestScore"));
		// Two seconds later the coins are stored: with double coins the game's 3 coins show as 6,
		// and 100 + 6 = 106.
		Engine.Seconds(2);
		Assert.Equal(106, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("6", kraj.coinsWon.text);
		Assert.Empty(Engine.Errors);
		(Komunikacija.kupljenDoubleCoins, CoinsKontroler.brojKoina) = (false, 0);
	}

	[Fact]
	public void BallsJoinBesideTheBallHitAndThreeOfAColourFallWithTheBallsLeftHanging()
	{
		// With the top row at 7 the board stays far above the launcher, and all 38 balls start as
		// colour 0.
		Scena(7);
		Oboji(0);
		float y4 = 7 - 4 * V, y5 = 7 - 5 * V, y6 = 7 - 6 * V;
		// The contact offset picks the neighbouring cell. (-0.3,-0.9) from (0.5,y4) places the new
		// ball below-left at (0,y5); (0.95,0) places it to the right and (-0.95,0) to the left.
		Udari(0.5f, y4, -0.3f, -0.9f, 1);
		Assert.Equal(1, Boja(0, y5));
		Udari(0, y5, -0.2f, -0.9f, 3);
		// This colour-3 ball at (-0.5,y6) hangs only from the row-5 balls above it.
		var pada = Na(-0.5f, y6);
		Assert.Equal(boje[3], pada.sprite);
		Udari(0, y5, 0.95f, 0, 1);
		// Three joins with no match: 38 + 3 = 41 balls and no points.
		Assert.Equal((41, "0"), (Kugle().Length, tabla.poeniText.text));

		// The third of colour 1 takes the two with it, and the ball of colour 3 they held falls.
		Udari(0, y5, -0.95f, 0, 1);
		// 41 + 1 - 4 = 38: the three of colour 1 plus the colour-3 ball that nothing holds any
		// more.
		Assert.Equal(38, Kugle().Length);
		Assert.Equal(new[] { -1, -1, -1 }, new[] { Boja(-1, y5), Boja(0, y5), Boja(1, y5) });
		// A falling ball leaves the board and gets a Rigidbody; 1.2 seconds later it has been
		// destroyed, so Unity's null check on it reads false.
		Assert.Null(pada.transform.parent);
		Assert.NotNull(pada.GetComponent<Rigidbody>());
		Assert.Equal(("50", "4"), (tabla.poeniText.text, tabla.novciciText.text));
		Engine.Seconds(1.2f);
		Assert.False(pada);

		// The fire ball burns the balls around the place it reached and stays on no cell; being the fifth
		// shot, it also brings a row of 7 down.
		Udari(-2.5f, y4, -0.3f, -0.9f, 105);
		// After the row comes down, the old fifth row (half-integer x) lies at y5. Cells (-3.5,y5)
		// and (-2.5,y5) are burned, and (-1.5,y5) keeps colour 0.
		Assert.Equal(new[] { -1, -1, 0 }, new[] { Boja(-3.5f, y5), Boja(-2.5f, y5), Boja(-1.5f, y5) });
		// 38 - 2 burned + 7 new = 43 balls, and the score rises by 20 to 70.
		Assert.Equal((43, "70"), (Kugle().Length, tabla.poeniText.text));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EveryFifthShotBringsARowDownAndABallTooLowEndsTheGameKeepingTheBest()
	{
		// Double coins are off, and a best of 500 is already stored that a lower score must not
		// replace.
		Komunikacija.kupljenDoubleCoins = false;
		PlayerPrefs.SetInt("BestScore", 500);
		Scena(0.3f);
		Oboji(0);
		float y4 = 0.3f - 4 * V, y5 = 0.3f - 5 * V;
		// Four joins below-right of (-3.5,y4), (-1.5,y4), (0.5,y4) and (2.5,y4) put colours 1 to 4
		// at x -3, -1, 1 and 3 in row 5, none matching colour 0.
		for (int i = 0; i < 4; i++) Udari(-3.5f + 2 * i, y4, 0.3f, -0.9f, i + 1);
		Assert.Equal((5, 0.3f), (KontrolaKugli.trenutniBrojRedova, Kugle().Max(k => k.transform.position.y)));
		Assert.False(kraj.gameObject.activeSelf);

		// The fifth shot brings a row down and each ball drops by V while keeping its x, so the
		// joined balls now sit at y5 - V, low enough to end the game.
		Udari(1.5f, y4, 0.3f, -0.9f, 2);
		Assert.Equal(6, KontrolaKugli.trenutniBrojRedova);
		Assert.Equal(new[] { 1, 2, 3, 4 }, Enumerable.Range(0, 4).Select(i => Boja(-3 + 2 * i, y5 - V)));
		Assert.True(kraj.gameObject.activeSelf);
		Engine.Frame();
		// After one more frame the end screen shows a last score of 0 and a best of 500; LastScore
		// 0 is stored and BestScore is kept.
		Assert.Equal(("0", "500"), (kraj.lastScore.text, kraj.bestScore.text));
		Assert.Equal(0, PlayerPrefs.GetInt("LastScore", -1));
		Assert.Equal(500, PlayerPrefs.GetInt("BestScore"));

		int n = Kugle().Length;
		// Once the game has ended, a shot adds no ball.
		Pucaj(90);
		Assert.Equal(n, Kugle().Length);
	}
}
