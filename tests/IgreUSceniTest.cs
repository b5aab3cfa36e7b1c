// J40–J44: the games inside scene 1 (rock-paper-scissors, puppet show, music room, piano, lie detector), played as a player plays them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Builds only the parts of scene 1 that these games need, then plays them through taps, keys and
/// timers.
/// </summary>
public class IgreUSceniTest : HudPomoc, IDisposable
{
	Camera glavna;
	KontrolaProtokaKrozEkrane ruter;
	GameObject[] sobe, sobe3D, ekrani;
	Animator ljubimac;
	EnergyKontroler energija;
	PapirKamenMakazeSoba pkm;
	TestRagdoll lutka;
	Konac konac;
	SlushanjeMuzikeSoba muzika;
	SviranjeSoba klavir;

	/// <summary>
	/// Nuliraj runs before and after every test because static fields and AudioListener.volume
	/// outlive a test instance; the inherited Dispose runs after it.
	/// </summary>
	public IgreUSceniTest() { Nuliraj(); }
	void IDisposable.Dispose() { Nuliraj(); Dispose(); }

	static void Nuliraj()
	{
		KontrolaProtokaKrozEkrane.izIgrica = false;
		KontrolaDijaloga.DijalogPrikazan = false;
		Komunikacija.Chartboost = false;
		Komunikacija.kupljenDoubleCoins = false;
		AudioListener.volume = 1;
	}

	/// <summary>Scene 1 as these games find it: cameras, router, pet, living room, the game rooms (HUD 9, 10, 11, 13, 14), the mini-game list; no coins yet.</summary>
	void Pokreni()
	{
		// Coins start at 0, so Novcici returns exactly what the games paid.
		PlayerPrefs.SetInt("brojKoina", 0);
		Napravi<Komunikacija>("Komunikacija");
		energija = EnergyKontrolerTest.Energija();
		var koren = new GameObject("1GlavnaScena");
		// The root stays inactive while it is built, so no script's Awake runs on a half-wired
		// object.
		koren.SetActive(false);
		Transform t = koren.transform;
		glavna = Napravi<Camera>("Main Camera", t);
		glavna.tag = "MainCamera";
		hud = Napravi<Camera>("HudCamera", t);
		hud.transform.position = new Vector3(100, 0, 0);
		brojDugmadi = 0;
		var zvuci = Napravi<ZvuciSve>("ZvuciSve", t);
		zvuci.Zvuci = Zvuci(64, zvuci);
		var energije = Napravi<DugmiciSredina>("DugmiciEnergije", t);
		energije.dugmiciEnergija = Prazni(4, t).Select(g => g.transform).ToArray();
		energije.procentiAnimatori = Prazni(4, t).Select(g => g.AddComponent<Animator>()).ToArray();
		Napravi<ThinkBubbles>("ThinkBubbles", t).thinkBubblesGame = Prazni(6, t);
		Napravi<CoinsKontroler>("CoinsKontroler", t);
		var avatar = Napravi<KontrolaAnimacijaAvatara>("Avatar", t);
		// Animations 0 to 109, each 2 long, so any animation number the rooms ask for has an
		// entry.
		avatar.niz_animacija = Enumerable.Range(0, 110).Select(i => new KontrolaAnimacijaAvatara.Animacija { brojka_animacije = i, duzina_animacije = 2 }).ToArray();
		ljubimac = avatar.avatarAnimator;

		var k3 = Napravi<KontrolaEkrana3D>("KontrolaEkrana3D", t);
		// Both room arrays hold 15 slots, so room numbers 0, 9, 10, 11, 13 and 14 index them
		// directly.
		k3.sobe3D = sobe3D = Prazni(15, k3.transform);
		var kh = Napravi<KontrolaEkranaHUD>("KontrolaEkranaHUD", t);
		kh.sobe2D = sobe = Prazni(15, kh.transform);
		Zameni<DnevnaSoba>(sobe, 0, "0SobaDnevna").animatoriDelovi = Prazni(3, t).Select(g => g.AddComponent<Animator>()).ToArray();
		// The cassette player and the piano are 3D objects in the living room, tapped through the
		// main camera.
		Telo("Kasetofon", sobe3D[0], 1, -3);
		Telo("Klavir", sobe3D[0], -1, -3);

		muzika = Zameni<SlushanjeMuzikeSoba>(sobe, 9, "9SlushanjeMuzike");
		muzika.pesmeAudio = Zvuci(5, muzika);
		// Every song is 100 s long; the playlist test waits 100.1 s to reach a song's end.
		foreach (var a in muzika.pesmeAudio) a.clip = new AudioClip { length = 100 };
		muzika.imenaPesama = Enumerable.Range(0, 5).Select(i =>
		{
			var g = new GameObject("Naslov" + i);
			g.transform.parent = muzika.transform;
			g.AddComponent<TextMesh>().text = "Pesma " + i;
			return g;
		}).ToArray();
		muzika.ikonicePlay = Prazni(5, muzika.transform);
		muzika.avatarAnim = ljubimac;
		muzika.playDugme = Dugme("PlayDugme", muzika);
		muzika.stopDugme = Dugme("StopDugme", muzika);
		Dugmad(muzika, "BackDugme", "PlaylistDugme", "PreviousDugme", "NextDugme", "MuteDugme", "PesmaDugme0", "PesmaDugme3");

		klavir = Zameni<SviranjeSoba>(sobe, 10, "10SviranjeKlavira");
		klavir.Note = Zvuci(8, klavir);
		klavir.NoteAktivne = Prazni(8, klavir.transform);
		klavir.NoteNeaktivne = Prazni(8, klavir.transform);
		klavir.gradientPar = new Gradient();
		klavir.AvatarAnim = ljubimac;
		// Nota1 to Nota8, plus the close button under the name the room looks for.
		Dugmad(klavir, Enumerable.Range(1, 8).Select(i => "Nota" + i).Append("CloseSviranjeDuggme").ToArray());

		pkm = Zameni<PapirKamenMakazeSoba>(sobe, 11, "11PapirKamenMakaze");
		pkm.IgracIkonice = Prazni(3, pkm.transform);
		pkm.KucheIkonice = Prazni(3, pkm.transform);
		// The choice buttons sit under PKMDugmici, so hiding that object hides all three.
		Dugmad(pkm.PKMDugmici.transform, "PapirDugme", "KamenDugme", "MakazeDugme");
		Dugmad(pkm, "BackDugme", "CoinsHolderDugme");
		Dugmad(pkm.tutorijalGame.transform, "TutorialPKM");

		lutka = Zameni<TestRagdoll>(sobe, 13, "13Pozoriste");
		lutka.root.gameObject.AddComponent<Rigidbody>();
		lutka.zvuciPuppet = Zvuci(3, lutka);
		// The string hangs one unit above the puppet's controllers.
		konac = Napravi<Konac>("Konac", lutka.sviKontroleri);
		konac.transform.localPosition = new Vector3(0, 1, 0);
		Telo("Lakat_L", sobe3D[13], -1, 1);
		Telo("Glava 1", sobe3D[13], 0, 2);
		Dugmad(lutka, "BackDugme");

		Zameni<LieDetectorSoba>(sobe, 14, "14LieDetector").avatarAnimator = ljubimac;

		var kf = Napravi<KontrolaFullScreenEkrana>("KontrolaFullScreenEkrana", t);
		// The mini-game list is fullscreen screen 5; Igra1 and Igra2 open rock-paper-scissors and
		// the puppet show.
		kf.ekraniFullScreen = ekrani = Prazni(23, kf.transform);
		Dugmad(Zameni<MiniGamesEkran>(ekrani, 5, "5MiniGamesEkran"), "Igra1", "Igra2");
		ruter = Napravi<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane", t);

		Povezi(koren, energija);
		Engine.Frame();
	}

	/// <summary>
	/// All n sources sit on c's own object.
	/// </summary>
	static AudioSource[] Zvuci(int n, Component c) => Enumerable.Range(0, n).Select(i => c.gameObject.AddComponent<AudioSource>()).ToArray();

	/// <summary>A 3D object in the main camera's view.</summary>
	static void Telo(string ime, GameObject roditelj, float x, float y)
	{
		var g = new GameObject(ime);
		g.transform.parent = roditelj.transform;
		g.transform.position = new Vector3(x, y, 5);
		g.transform.localScale = Vector3.one * 0.5f;
		g.AddComponent<BoxCollider>();
	}


	/// <summary>
	/// Index of the first playing source, or -1 when none is playing.
	/// </summary>
	static int Svira(AudioSource[] niz) => Array.FindIndex(niz, a => a.isPlaying);

	static int Novcici() => PlayerPrefs.GetInt("brojKoina");

	[Fact]
	public void RockPaperScissorsShowsBothChoicesPaysAWinAndAsksForAnAdEveryFifthRound()
	{
		Pokreni();
		ruter.UpaliMiniGames();
		Klik("Igra1");
		Assert.Equal(11, Otvoren(sobe));
		Assert.True(pkm.tutorijalGame.activeSelf);
		Klik("TutorialPKM");
		Assert.False(pkm.tutorijalGame.activeSelf);
		int dobitak = 0;
		// The player picks rock every round. Icons run paper 0, rock 1, scissors 2, so the pet
		// showing 2 is a win.
		for (int runda = 1; runda <= 5; runda++)
		{
			Klik("KamenDugme");
			Assert.False(pkm.PKMDugmici.activeSelf);
			Assert.Equal(1, Otvoren(pkm.IgracIkonice));
			// Halfway through the round both choices are shown; after the second 1.6 s the table
			// clears.
			Engine.Seconds(1.6f);
			if (Otvoren(pkm.KucheIkonice) == 2) dobitak++;
			Engine.Seconds(1.6f);
			Assert.True(pkm.PKMDugmici.activeSelf);
			Assert.Equal(-1, Otvoren(pkm.IgracIkonice));
			Assert.Equal(-1, Otvoren(pkm.KucheIkonice));
			Assert.Equal(dobitak, Novcici());
			// Integer division gives 0 for rounds 1 to 4 and 1 at round 5, so exactly one ad is
			// asked for.
			Assert.Equal(runda / 5, Pozivi("Reklame").Length);
		}
		Assert.Equal(5, Pozivi("LogujDogadjaj").Count(d => d == "KrajPartije:PapirKamenMakaze"));
		Klik("BackDugme");
		Assert.Equal(5, Otvoren(ekrani));
		Assert.Equal(-1, Otvoren(sobe));
		Assert.Contains("KrajIgrice:PapirKamenMakaze", Pozivi("LogujDogadjaj"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OnlyPaperOverRockRockOverScissorsAndScissorsOverPaperPayDoubleCoinsPayTwoAndLeavingMidRoundClearsTheTable()
	{
		PlayerPrefs.SetString("kupljenDoubleCoins", "da");
		Pokreni();
		ruter.UpaliPKMSobu();
		var vidjeno = new bool[3, 3];
		// Rounds continue until all nine player–pet pairs have been seen, up to 300 rounds.
		for (int runda = 0; runda < 300 && vidjeno.Cast<bool>().Contains(false); runda++)
		{
			int igrac = runda % 3, pre = Novcici();
			Klik(new[] { "PapirDugme", "KamenDugme", "MakazeDugme" }[igrac]);
			Engine.Seconds(1.6f);
			int kuca = Otvoren(pkm.KucheIkonice);
			Engine.Seconds(1.6f);
			vidjeno[igrac, kuca] = true;
			// A pet choice one step after the player's (mod 3) loses, and owned double coins pay
			// 2. For example, scissors (2) beats paper, because (2 + 1) % 3 = 0.
			Assert.Equal(kuca == (igrac + 1) % 3 ? 2 : 0, Novcici() - pre);
		}
		Assert.DoesNotContain(false, vidjeno.Cast<bool>());
		Assert.Empty(AndroidJavaObject.CallsTo("Reklame"));

		// Leaving 1.6 s into a round and returning must show a clear table with the buttons back.
		Klik("MakazeDugme");
		Engine.Seconds(1.6f);
		ruter.UpaliMiniGames();
		ruter.UpaliPKMSobu();
		Assert.True(pkm.PKMDugmici.activeSelf);
		Assert.Equal(-1, Otvoren(pkm.IgracIkonice));
		Assert.Equal(-1, Otvoren(pkm.KucheIkonice));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PuppetMovesItsLimbsOnTapsFollowsTheTiltAndPaysACoinAndEnergyEveryThirtySeconds()
	{
		// The tilt is set before the scene starts, so the first frame already reads it.
		Input.acceleration = new Vector3(0, 0, -0.55f);
		Pokreni();
		ruter.UpaliMiniGames();
		Klik("Igra2");
		Assert.Equal(13, Otvoren(sobe));
		Assert.False(lutka.ceoAvatar.activeSelf);
		Klik("Lakat_L", glavna);
		Assert.True(lutka.LevaRukaAnim.TriggerSet("LevaRuka"));
		Assert.True(lutka.zvuciPuppet[2].isPlaying);
		Klik("Glava 1", glavna);
		Assert.True(lutka.zvuciPuppet[0].isPlaying);
		Assert.Equal(1f, lutka.glavaRigid.velocity.z);

		// A tilt of ±0.5 is expected to move the controllers only ±0.01 along x.
		Input.acceleration = new Vector3(0.5f, 0, -0.55f);
		Engine.Frames(3);
		Assert.Equal(new Vector3(0.01f, 0, 0), lutka.sviKontroleri.localPosition);
		Input.acceleration = new Vector3(-0.5f, 0, -0.55f);
		Engine.Frames(5);
		Assert.Equal(new Vector3(-0.01f, 0, 0), lutka.sviKontroleri.localPosition);
		// The string is drawn from its own position to 5 units straight above it.
		Assert.Equal(konac.transform.position, konac.lineRen.GetPosition(0));
		Assert.Equal(konac.transform.position + Vector3.up * 5, konac.lineRen.GetPosition(1));

		Engine.Seconds(25.6f);
		Assert.Equal(1, Novcici());
		Assert.Equal(5 + 5, PlayerPrefs.GetInt("TrenutniPoeni"));
		Engine.Seconds(30f);
		Assert.Equal(2, Novcici());
		Taster(KeyCode.Escape);
		Assert.Equal(5, Otvoren(ekrani));
		Assert.True(lutka.ceoAvatar.activeSelf);
		Assert.Equal(new[] { "MiniIgrice" }, Pozivi("Reklame"));
		Assert.Contains("KrajIgrice:PuppetShow", Pozivi("LogujDogadjaj"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PuppetKeysMoveLimbsAndATapCountsOnlyWhereItWasPressed()
	{
		Pokreni();
		ruter.UpaliPozoristeSobu();
		foreach (var (taster, anim, okidac) in new[] { (KeyCode.A, lutka.LevaRukaAnim, "LevaRuka"), (KeyCode.S, lutka.DesnaRukaAnim, "DesnaRuka"),
			(KeyCode.D, lutka.LevaNogaAnim, "LevaNoga"), (KeyCode.F, lutka.DesnaNogaAnim, "DesnaNoga") })
		{
			Taster(taster);
			Assert.True(anim.TriggerSet(okidac));
		}
		// Both gestures release somewhere other than where they were pressed, so neither one plays
		// a sound nor leaves the room.
		Input.Press(Ekran("Glava 1", glavna));
		Engine.Frame();
		Input.Move(Ekran("Lakat_L", glavna));
		Input.Release();
		Engine.Frame();
		Input.Press(Ekran("BackDugme"));
		Engine.Frame();
		Input.Move(Ekran("Glava 1", glavna));
		Input.Release();
		Engine.Frame();
		Assert.False(lutka.zvuciPuppet.Any(z => z.isPlaying));
		Assert.Equal(13, Otvoren(sobe));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PuppetLeftWithoutKomunikacijaStillShowsThePetAndStopsItsCoins()
	{
		Pokreni();
		ruter.UpaliPozoristeSobu();
		// With the bridge disabled before leaving, the pet still shows and no coins are paid over
		// the next 26 s.
		GameObject.Find("Komunikacija").SetActive(false);
		ruter.UpaliMiniGames();
		Assert.True(lutka.ceoAvatar.activeSelf);
		Engine.Seconds(26f);
		Assert.Equal(0, Novcici());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MusicRoomPlaysSwitchesAndStopsSongsPaysEveryThirtySecondsAndBackReturnsToTheLivingRoom()
	{
		Pokreni();
		Klik("Kasetofon", glavna);
		Assert.Equal(9, Otvoren(sobe));
		Assert.True(PlayerPrefs.HasKey("UsaoKasetofon"));
		int pesma = Svira(muzika.pesmeAudio);
		Assert.Equal("Pesma " + pesma, muzika.trenutnaPesmaText.text);
		// Playing music puts the pet on one of animations 36 to 38; stopping returns it to 0.
		Assert.InRange(ljubimac.GetInteger("BrojAnimacije"), 36, 38);
		Klik("NextDugme");
		// Next moves to the following song and wraps modulo 5, with only one song playing.
		Assert.Equal((pesma + 1) % 5, Svira(muzika.pesmeAudio));
		Assert.Equal(1, muzika.pesmeAudio.Count(a => a.isPlaying));
		Assert.Equal("Pesma " + (pesma + 1) % 5, muzika.trenutnaPesmaText.text);
		Assert.True(muzika.ikonicePlay[(pesma + 1) % 5].activeSelf);
		Klik("StopDugme");
		Assert.Equal(-1, Svira(muzika.pesmeAudio));
		Assert.Equal(0, ljubimac.GetInteger("BrojAnimacije"));
		Assert.True(muzika.playDugme.activeSelf && !muzika.stopDugme.activeSelf);
		Klik("PlayDugme");
		Assert.Equal((pesma + 1) % 5, Svira(muzika.pesmeAudio));
		Assert.True(!muzika.playDugme.activeSelf && muzika.stopDugme.activeSelf);

		Engine.Seconds(30.6f);
		// By this point the room is expected to have paid 3 coins in all.
		Assert.Equal(3, Novcici());
		Assert.Equal(5 + 5, PlayerPrefs.GetInt("TrenutniPoeni"));
		Klik("BackDugme");
		Assert.Equal(0, Otvoren(sobe));
		Assert.Equal(-1, Svira(muzika.pesmeAudio));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PlaylistPicksASongPreviousAndNextWrapASongEndingPlaysTheNextAndAStoppedSongStaysStopped()
	{
		Pokreni();
		ruter.UpaliSlushanjeMuzikeSobu();
		Klik("PlaylistDugme");
		Assert.True(muzika.playlistAnim.GetBool("playlistPodignut"));
		// Escape lowers the raised playlist but stays in the room.
		Taster(KeyCode.Escape);
		Assert.False(muzika.playlistAnim.GetBool("playlistPodignut"));
		Assert.Equal(9, Otvoren(sobe));
		Klik("StopDugme");
		Klik("PlaylistDugme");
		Klik("PesmaDugme0");
		Assert.False(muzika.playlistAnim.GetBool("playlistPodignut"));
		Assert.Equal(0, Svira(muzika.pesmeAudio));
		// Previous from song 0 wraps to 4.
		Klik("PreviousDugme");
		Assert.Equal(4, Svira(muzika.pesmeAudio));
		Klik("NextDugme");
		Assert.Equal(0, Svira(muzika.pesmeAudio));
		Klik("PesmaDugme3");
		// Each wait of 100.1 s outlasts one song, so 3 runs on to 4 and then wraps to 0.
		Engine.Seconds(100.1f);
		Assert.Equal(4, Svira(muzika.pesmeAudio));
		Engine.Seconds(100.1f);
		Assert.Equal(0, Svira(muzika.pesmeAudio));
		Assert.Equal("Pesma 0", muzika.trenutnaPesmaText.text);
		// Tapping the song that is playing stops it, and no next song starts when its time runs
		// out.
		Klik("PesmaDugme0");
		Assert.Equal(-1, Svira(muzika.pesmeAudio));
		Engine.Seconds(100.1f);
		Assert.Equal(-1, Svira(muzika.pesmeAudio));
		Taster(KeyCode.Escape);
		Assert.Equal(0, Otvoren(sobe));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MuteIsKeptInMuzikaOnAndReadWhenTheMusicRoomOpens()
	{
		Pokreni();
		ruter.UpaliSlushanjeMuzikeSobu();
		Klik("MuteDugme");
		// MuzikaOn reads 2 when muted and 1 when on.
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(muzika.soundOfIco.activeSelf);
		ruter.UpaliSobuDnevnu();
		// The volume is reset by hand, so the room has to reapply the mute from the stored setting
		// when it reopens.
		AudioListener.volume = 1;
		ruter.UpaliSlushanjeMuzikeSobu();
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(muzika.soundOfIco.activeSelf);
		Klik("MuteDugme");
		Assert.Equal(1, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(muzika.soundOfIco.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PianoOpensFromTheLivingRoomPlaysSeveralNotesAtOnceAndPaysEveryThirtySeconds()
	{
		Pokreni();
		// The tap first plays animation 54, and the room opens 3.4 s later with animation 55.
		Klik("Klavir", glavna);
		Assert.Equal(54, ljubimac.GetInteger("BrojAnimacije"));
		Engine.Seconds(3.4f);
		Assert.Equal(10, Otvoren(sobe));
		Assert.True(PlayerPrefs.HasKey("UsaoKlavir"));
		Assert.Equal(55, ljubimac.GetInteger("BrojAnimacije"));

		// Two fingers, ids 0 and 1, press notes 1 and 3, which play sources 0 and 2; left
		// particles are expected to count 2.
		Input.Press(Ekran("Nota1"), 0);
		Input.Press(Ekran("Nota3"), 1);
		Engine.Frame();
		Assert.Equal(new[] { 0, 2 }, Enumerable.Range(0, 8).Where(i => klavir.Note[i].isPlaying));
		Assert.Equal(new[] { 0, 2 }, Enumerable.Range(0, 8).Where(i => klavir.NoteAktivne[i].activeSelf));
		Assert.Equal(6, klavir.NoteNeaktivne.Count(n => n.activeSelf));
		Assert.Equal(2, klavir.parLevo.emitted);
		// Finger 0 slides onto note 2, so the lit notes become 1 and 2, and right particles are
		// expected to count 3.
		Input.Move(Ekran("Nota2"), 0);
		Engine.Frame();
		Assert.True(klavir.Note[1].isPlaying);
		Assert.Equal(new[] { 1, 2 }, Enumerable.Range(0, 8).Where(i => klavir.NoteAktivne[i].activeSelf));
		Assert.Equal(3, klavir.parDesno.emitted);
		Input.Release(0);
		Input.Release(1);
		Engine.Frames(2);
		Assert.Equal(-1, Otvoren(klavir.NoteAktivne));

		Engine.Seconds(25.6f);
		Assert.Equal(3, Novcici());
		Assert.Equal(5 + 5, PlayerPrefs.GetInt("TrenutniPoeni"));
		Klik("CloseSviranjeDuggme");
		Assert.Equal(0, Otvoren(sobe));
		Assert.False(ljubimac.playback);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LieDetectorHoldsThePetOnAnimationZeroAndLeavingStartsItsIdle()
	{
		Pokreni();
		// The lie detector keeps the pet at 0 for five seconds, and leaving it sets 3.
		ruter.UpaliLieDetectorSobu();
		Assert.Equal(14, Otvoren(sobe));
		Engine.Seconds(5f);
		Assert.Equal(0, ljubimac.GetInteger("BrojAnimacije"));
		ruter.UpaliMiniGames();
		Assert.Equal(3, ljubimac.GetInteger("BrojAnimacije"));
		Assert.Empty(Engine.Errors);
	}
}
