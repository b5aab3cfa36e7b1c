/*
 * Builds a small scene 1 by hand for the photo, gallery and record-button components, then drives
 * them with simulated presses, key events and frame or clock steps from Engine. Each test checks
 * which rooms and panels are active, what PlayerPrefs and the data folder hold, and which Java
 * calls AndroidJavaObject recorded. Every test except the share-row one calls Scena first; Scena
 * clears static flags left by earlier tests and creates every object the click helpers look up by
 * name. A click projects an object's world position through a camera and presses there for one
 * frame, so where a button sits in its room decides what a press hits.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Photos and videos (J23–J26): the room's screenshot, the gallery, photo mode with the device camera, the record buttons.</summary>
public class SlikeTest : Pomoc
{
	Camera hud;
	/// <summary>
	/// The same arrays are handed to the router's 3D, HUD and full-screen controllers, so tests
	/// read the open room or panel straight from each element's activeSelf.
	/// </summary>
	GameObject[] hudSobe, sobe3D, paneli;
	Animator ljubimac;
	Transform avatar;
	ShareSlikeEkran galerija;
	SrediDugmice red;
	SlikanjeSaKameru kamera;
	KontrolaModelaSlikanje model;
	KamcordKontrola kamcord;

	/// <summary>Scene 1 as these jobs hold it: the router with its HUD rooms, 3D rooms and panels, the living room (HUD 0) and its buttons,
	/// photo mode (HUD and 3D room 12), the gallery (panel 14), ScreenshotKontroler, KamcordKontrola, Komunikacija, sounds and the pet.
	/// The HUD camera looks at x = 100, the main camera at the 3D rooms around 0. Every hint is already seen, so no think bubble comes.</summary>
	void Scena()
	{
		// Static fields survive from one test instance to the next in the same process, so each
		// flag is cleared before the scene wakes.
		Komunikacija.Chartboost = KontrolaProtokaKrozEkrane.izIgrica = SlikanjeSaKameru.kliknuoNaDugme = KamcordKontrola.snimaSe = false;
		EnergyKontroler.kakiMuSe = EnergyKontroler.gladanJe = EnergyKontroler.umoranJe = false;
		foreach (var h in new[] { "UsaoMiniGames", "UsaoKlavir", "UsaoKasetofon" }) PlayerPrefs.SetString(h, "aaa");
		// Two devices, the second marked front-facing; photo mode is expected to open "Front"
		// first, and one test swaps in a lone back camera before entering photo mode.
		WebCamTexture.devices = new[] { new WebCamDevice("Back", false), new WebCamDevice("Front", true) };
		Napravi<Komunikacija>("Komunikacija");
		// Fifty AudioSources, each on its own new object, assigned after Napravi has already
		// activated the sound component.
		Napravi<ZvuciSve>("ZvuciSve").Zvuci = Niz<AudioSource>(50);
		Napravi<ThinkBubbles>("ThinkBubbles").thinkBubblesGame = new GameObject[0];
		// The MainCamera tag makes this Camera.main, which Tacka projects through.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		hud = new GameObject("HUDKamera").AddComponent<Camera>();
		hud.transform.position = new Vector3(100, 0, 0);
		var energija = Napravi<DugmiciSredina>("DugmiciEnergije");
		energija.HUDCamera = hud;
		// Two separate Niz calls, so the bar transforms and the percent animators sit on eight
		// different objects.
		energija.dugmiciEnergija = Niz<Animator>(4).Select(a => a.transform).ToArray();
		energija.procentiAnimatori = Niz<Animator>(4);

		ljubimac = new GameObject("Avatar").AddComponent<Animator>();
		avatar = ljubimac.transform;
		// AvatarDete is the child whose localScale the pinch gestures change and the reset button
		// puts back to one.
		var dete = new GameObject("AvatarDete").transform;
		dete.parent = avatar;
		var animacija = Napravi<KontrolaAnimacijaAvatara>("KontrolaAnimacijaAvatara");
		animacija.avatarAnimator = ljubimac;
		// Ten entries whose brojka_animacije equals their index, none returning to idle.
		animacija.niz_animacija = Enumerable.Range(0, 10).Select(i => new KontrolaAnimacijaAvatara.Animacija { brojka_animacije = i, vraca_se_u_idle = false }).ToArray();

		// Thirteen HUD rooms and fifteen panels sit at x = 100, z = 1 in front of the HUD camera,
		// and thirteen 3D rooms sit at x = 0, z = 2; all start inactive.
		hudSobe = Sobe("HUD", 13, 100, 1);
		sobe3D = Sobe("3D", 13, 0, 2);
		paneli = Sobe("Panel", 15, 100, 1);
		// The router's fields are set after Napravi has activated it, but before the Engine.Frames
		// call at the end of Scena runs any frame.
		var router = Napravi<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		router.kontrola3D = Napravi<KontrolaEkrana3D>("KontrolaEkrana3D");
		router.kontrola3D.sobe3D = sobe3D;
		router.kontrolaHUD = Napravi<KontrolaEkranaHUD>("KontrolaEkranaHUD");
		router.kontrolaHUD.sobe2D = hudSobe;
		router.kontrolaFullScreen = Napravi<KontrolaFullScreenEkrana>("KontrolaFullScreenEkrana");
		router.kontrolaFullScreen.ekraniFullScreen = paneli;
		router.DecorEkrani = new GameObject[0];
		router.ceoAvatar = avatar;
		router.kontrolaAnimacija = animacija;

		var dnevna = Napravi<DnevnaSoba>("DnevnaSoba", hudSobe[0].transform);
		dnevna.HudCamera = hud;
		dnevna.kontrolaAnimacija = animacija;
		dnevna.ceoAvatar = avatar;
		dnevna.animatoriDelovi = Niz<Animator>(3);
		// Each button is a box collider at its own local grid spot inside HUD room 0, so their
		// screen points through the HUD camera differ.
		Dugme("ScreenshotDugme", hudSobe[0], -2, 4);
		Dugme("WatchVideosDugme", hudSobe[0], -1, 4);
		Dugme("SlikajSeDugme", hudSobe[0], 0, 4);
		Dugme("RecordVideosDugme", hudSobe[0], 2, 4).AddComponent<RecordDugme>();

		// Built inactive by hand rather than through Napravi, so its four references point at the
		// living room's real buttons before it wakes; Napravi would fill them with blank child
		// objects instead.
		var k = new GameObject("KamcordKontrola");
		k.SetActive(false);
		kamcord = k.AddComponent<KamcordKontrola>();
		kamcord.recordIco = k.AddComponent<Animator>();
		kamcord.recordDugme = hudSobe[0].transform.Find("RecordVideosDugme").gameObject;
		kamcord.watchDugme = hudSobe[0].transform.Find("WatchVideosDugme").gameObject;
		k.SetActive(true);

		// The gallery lives in panel 14; its arrows sit at local x = -2 and 2 and its close button
		// at (2, 4).
		galerija = Napravi<ShareSlikeEkran>("ShareSlikeEkran", paneli[14].transform);
		galerija.HudCamera = hud;
		galerija.matGlavni = new Material();
		galerija.matGlavni2 = new Material();
		galerija.StrelicaLevo = Dugme("StrelicaLevoDugme", paneli[14], -2, 0);
		galerija.StrelicaDesno = Dugme("StrelicaDesnoDugme", paneli[14], 2, 0);
		Dugme("xDugme", paneli[14], 2, 4);
		red = Napravi<SrediDugmice>("SrediDugmice", paneli[14].transform);
		// The three share buttons, the delete button and the default share button all start at the
		// panel's centre; the share-row test shows SrediDugmice moving them onto y = -3.43 once
		// the panel turns on.
		red.Dugmici = new[] { "ShareINDugme", "ShareTWDugme", "ShareFBDugme" }.Select(i => Dugme(i, paneli[14], 0, 0)).ToArray();
		red.deleteDugme = Dugme("DeleteDugme", paneli[14], 0, 0).transform;
		red.shareDugme = Dugme("ShareDefaulDugme", paneli[14], 0, 0).transform;
		// Shares the gallery's slika object and main material, so a capture lands on the material
		// whose texture width the screenshot test checks.
		var snimac = Napravi<ScreenShotKontroler>("ScreenshotKontroler");
		snimac.slika = galerija.slika;
		snimac.SlikanaSlika1 = galerija.matGlavni;

		kamera = Napravi<SlikanjeSaKameru>("SlikanjeSaKameru", hudSobe[12].transform);
		kamera.HudCamera = hud;
		kamera.Slika = new Material();
		kamera.finalalnaSlikaMat = new Material();
		// Passing the component's own objects makes the ones it already holds carry the names,
		// colliders and positions the clicks use.
		Dugme("SwitchCameraDugme", hudSobe[12], -2, -4, kamera.switchCameraDugme);
		Dugme("PauseDugme", hudSobe[12], -1, -4, kamera.PauseDugme);
		Dugme("UnpauseDugme", hudSobe[12], -1, -4, kamera.UnpauseDugme);
		Dugme("DonePhotoDugme", hudSobe[12], 0, -4);
		Dugme("BackDugme", hudSobe[12], 1, -4);
		Dugme("HelpDugme", hudSobe[12], 2, -4);
		Dugme("ResetDugme", hudSobe[12], 0, 4);
		// Hidden until Help is pressed; GameObject.Find sees only active objects, so it can be
		// clicked only after Help shows it.
		Dugme("Tutorijal", hudSobe[12], 0, 2, kamera.Tutorijal).SetActive(false);
		kamera.TutorijalSwitch.SetActive(false);
		model = Napravi<KontrolaModelaSlikanje>("KontrolaModela", sobe3D[12].transform);
		model.Avatar = avatar;
		model.AvatarDete = dete;
		model.avatarAnimator = ljubimac;
		model.kontrolaAnimacija = animacija;
		// Scaled to (2, 3, 1) around the 3D room at z = 2, the model's box spans x -1 to 1 and y
		// -1.5 to 1.5 in world units, so Tacka(0, 0) lands on it and Tacka(2, 3) misses it.
		Dugme("3DModel", sobe3D[12], 0, 0, model.modelCollider).transform.localScale = new Vector3(2, 3, 1);
		// Two frames let every woken component run before a test acts.
		Engine.Frames(2);
	}

	static T[] Niz<T>(int n) where T : Component => Enumerable.Range(0, n).Select(i => new GameObject().AddComponent<T>()).ToArray();
	/// <summary>
	/// Inactive objects named ime plus their index, all placed at (x, 0, z).
	/// </summary>
	static GameObject[] Sobe(string ime, int n, float x, float z) => Enumerable.Range(0, n).Select(i =>
	{
		var g = new GameObject(ime + i);
		g.SetActive(false);
		g.transform.position = new Vector3(x, 0, z);
		return g;
	}).ToArray();
	/// <summary>
	/// When g is given, the existing object is renamed and reused, so references to it stay valid;
	/// the position is local to soba.
	/// </summary>
	static GameObject Dugme(string ime, GameObject soba, float x, float y, GameObject g = null)
	{
		g = g ?? new GameObject();
		g.name = ime;
		g.AddComponent<BoxCollider>();
		g.transform.parent = soba.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}
	/// <summary>
	/// One frame pressed and one released at the object's screen point through the HUD camera.
	/// </summary>
	void Klik(string ime) => Klik(GameObject.Find(ime), hud);
	static void Klik(GameObject g, Camera c)
	{
		Input.Press(c.WorldToScreenPoint(g.transform.position));
		Engine.Frame();
		Input.Release();
		Engine.Frame();
	}
	/// <summary>Screen point of a spot on the 3D rooms' plane.</summary>
	static Vector2 Tacka(float x, float y) => Camera.main.WorldToScreenPoint(new Vector3(x, y, 2));
	/// <summary>
	/// Positions and scales match within 0.001 world units, so float drift from screen projections
	/// does not fail a check.
	/// </summary>
	static void Blizu(Vector3 a, Vector3 b) => Assert.True(Vector3.Distance(a, b) < 1e-3f, a + " != " + b);
	/// <summary>
	/// File name of argument i in the most recent recorded call of that Java method.
	/// </summary>
	static string Poslato(string metod, int i = 0) => Path.GetFileName((string)AndroidJavaObject.CallsTo(metod).Last().Args[i]);
	/// <summary>
	/// Folder of the first rescan path, where every photo is written.
	/// </summary>
	static string Galerija() => Path.GetDirectoryName((string)AndroidJavaObject.CallsTo("OsveziGaleriju").First().Args[0]);
	/// <summary>
	/// The one-second wait lets the capture finish before any check.
	/// </summary>
	void Slikaj() { Klik("ScreenshotDugme"); Engine.Seconds(1); }

	[Fact]
	public void ScreenshotButtonSavesTheNextPhotoShowsItOpensTheGalleryAndAsksJavaToRescan()
	{
		Scena();
		Slikaj();
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		// Exactly one rescan request, carrying the saved file's full path.
		string put = (string)AndroidJavaObject.CallsTo("OsveziGaleriju").Single().Args[0];
		// The photo is written inside the temporary folder Pomoc hands to Engine, so Dispose
		// removes it with the folder.
		Assert.StartsWith(folder, put);
		Assert.Equal("Photo01.igo", Path.GetFileName(put));
		Assert.True(File.Exists(put));
		Assert.Equal(720, galerija.matGlavni.mainTexture.width);
		// A 720-wide capture over the 1280 the formula uses gives x = 6 × 720 / 1280 = 3.375 at
		// height 6.
		Blizu(new Vector3(6 * 720 / 1280f, 6, 0.1f), galerija.slika.transform.localScale);
		Assert.True(paneli[14].activeSelf);
		// With a single photo the living room is closed and no left arrow is offered.
		Assert.False(hudSobe[0].activeSelf || galerija.StrelicaLevo.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GalleryBrowsesThePhotosSkippingGapsDeletesTheShownOneAndSharesItToEachApp()
	{
		// All three share keys read "da", so every share button is shown; the language key is sent
		// as the second argument of a share call.
		foreach (var k in new[] { "ImaInstagram", "ImaTwitter", "ImaFacebook" }) PlayerPrefs.SetString(k, "da");
		PlayerPrefs.SetString("jezik", "sr");
		Scena();
		Slikaj();
		Klik("xDugme");
		Slikaj();
		Klik("xDugme");
		// Three photos, numbered 01 to 03, with the gallery closed between shots.
		Slikaj();
		Assert.True(galerija.StrelicaLevo.activeSelf && galerija.StrelicaDesno.activeSelf);
		// From the newest photo, Photo03, one step left shows Photo02, which the share then sends.
		Klik("StrelicaLevoDugme");
		Klik("ShareFBDugme");
		Assert.Equal("Photo02.igo", Poslato("ShareSlikeFB"));
		Klik("DeleteDugme");
		// Deleting Photo02 leaves a gap between 01 and 03 on disk.
		Assert.Equal(new[] { "Photo01.igo", "Photo03.igo" }, Directory.GetFiles(Galerija()).Select(Path.GetFileName).OrderBy(s => s));
		// After the delete the gallery shows Photo01; one step right then skips the gap and lands
		// on Photo03.
		Klik("ShareTWDugme");
		Assert.Equal("Photo01.igo", Poslato("ShareSlikeTW"));
		Assert.Equal("sr", Poslato("ShareSlikeTW", 1));
		Klik("StrelicaDesnoDugme");
		Klik("ShareINDugme");
		Klik("ShareDefaulDugme");
		Assert.Equal("Photo03.igo", Poslato("ShareSlikeIN"));
		Assert.Equal("Photo03.igo", Poslato("ShareSlikeDefault"));
		Assert.Equal(5, AndroidJavaObject.CallsTo("OnemoguciResume").Count());
		Klik("xDugme");
		Assert.True(hudSobe[0].activeSelf);
		Assert.False(paneli[14].activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PhotoModeShowsTheCameraLetsFingersDragPinchAndTurnThePetFreezesSwitchesResetsAndTakesThePicture()
	{
		Scena();
		Klik("SlikajSeDugme");
		Engine.Seconds(0.5f);
		// Of the two devices, the front one is picked first.
		var prednja = (WebCamTexture)kamera.Slika.mainTexture;
		Assert.True(prednja.isPlaying && kamera.SlikaPrava.activeSelf);
		Assert.Equal("Front", prednja.deviceName);
		// Front camera: x = 6.7 × 1280 / 720 ≈ 11.91 at height 6.7, with y positive; the back
		// camera flips y negative.
		Blizu(new Vector3(6.7f * 1280 / 720, 6.7f, 1), kamera.SlikaPrava.transform.localScale);
		Assert.Equal(17, ljubimac.GetInteger("BrojAnimacije"));
		Vector3 pocetak = avatar.position;

		// One finger from (0, 0) to (1, 0.5) on the z = 2 plane moves the avatar by exactly that
		// vector in world units.
		Input.Press(Tacka(0, 0));
		Engine.Frame();
		Input.Move(Tacka(1, 0.5f));
		Engine.Frame();
		Input.Release();
		Engine.Frames(2);
		Blizu(pocetak + new Vector3(1, 0.5f, 0), avatar.position);
		// Two fingers 1 apart along x; the second moves to (√2, √2), which is 2 away at 45°, so
		// the scale doubles to 2 and the avatar turns 45° about x.
		Input.Press(Tacka(0, 0));
		Engine.Frame();
		Input.Press(Tacka(1, 0), 1);
		Engine.Frame();
		Input.Move(Tacka(Mathf.Sqrt(2), Mathf.Sqrt(2)), 1);
		Engine.Frame();
		Input.Release(1);
		Input.Release();
		Engine.Frames(2);
		Blizu(new Vector3(2, 2, 2), model.AvatarDete.localScale);
		Assert.Equal(45, avatar.eulerAngles.x, 2);
		// A second pinch at constant distance 1 sweeps the second finger from 0° to 60°.
		Input.Press(Tacka(0, 0));
		Engine.Frame();
		Input.Press(Tacka(1, 0), 1);
		Engine.Frame();
		Input.Move(Tacka(0.5f, Mathf.Sqrt(3) / 2), 1);
		Engine.Frames(2);
		// Expected 105 = 45 + 60, compared through the rotated up vector because eulerAngles
		// reports a 105° x turn as 75° with y and z at 180.
		Blizu(Quaternion.Euler(105, 0, 0) * Vector3.up, avatar.rotation * Vector3.up); // past 90 the turn holds, frame after frame
		Input.Release(1);
		Input.Release();
		Engine.Frames(2);

		// Pause disables the pet's Animator and unpause enables it again.
		Klik("PauseDugme");
		Assert.False(ljubimac.enabled);
		Klik("UnpauseDugme");
		Assert.True(ljubimac.enabled);
		// Reset undoes both the drag and the pinch.
		Klik("ResetDugme");
		Blizu(pocetak, avatar.position);
		Blizu(Vector3.one, model.AvatarDete.localScale);
		Klik("SwitchCameraDugme");
		Engine.Seconds(0.5f);
		var zadnja = (WebCamTexture)kamera.Slika.mainTexture;
		Assert.Equal("Back", zadnja.deviceName);
		Assert.False(prednja.isPlaying);
		Assert.True(kamera.SlikaPrava.transform.localScale.y < 0);

		// Done captures like the screenshot button: Photo01 shows in the gallery, and photo mode's
		// rooms close with the camera stopped.
		Klik("DonePhotoDugme");
		Engine.Seconds(1);
		Assert.Equal("Photo01.igo", Poslato("OsveziGaleriju"));
		Assert.True(paneli[14].activeSelf);
		Assert.False(hudSobe[12].activeSelf || sobe3D[12].activeSelf || zadnja.isPlaying);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RecordButtonsStartHiddenAndWhenShownRecordTogglesTheStateAndItsIconWhichANewSceneKeeps()
	{
		Scena();
		// Both buttons start hidden, so the test shows them itself before clicking.
		Assert.False(kamcord.recordDugme.activeSelf || kamcord.watchDugme.activeSelf);
		Assert.False(kamcord.recordIco.GetBool("snima"));
		kamcord.recordDugme.SetActive(true);
		kamcord.watchDugme.SetActive(true);
		Klik("RecordVideosDugme");
		Assert.True(KamcordKontrola.snimaSe && kamcord.recordIco.GetBool("snima"));
		// Watching makes no Java call for the video list.
		Klik("WatchVideosDugme");
		Assert.Empty(AndroidJavaObject.CallsTo("PrikaziVideoKlipove"));

		// Destroy takes effect at the end of the frame, so a frame passes before the replacement
		// is made.
		Object.Destroy(kamcord.gameObject);
		Engine.Frame();
		// Through Napravi the new controller gets a blank icon Animator of its own, so a true bool
		// can only come from the static snimaSe flag; the next click still finds the original
		// button, since Napravi names its blank objects after the fields.
		kamcord = Napravi<KamcordKontrola>("KamcordKontrola");
		Engine.Frame();
		Assert.True(kamcord.recordIco.GetBool("snima"));
		Klik("RecordVideosDugme");
		Assert.False(KamcordKontrola.snimaSe || kamcord.recordIco.GetBool("snima"));
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Learns which photo the gallery shows by sending it through the default share and reading the
	/// sent file name.
	/// </summary>
	string Prikazana() { Klik("ShareDefaulDugme"); return Poslato("ShareSlikeDefault"); }

	[Fact]
	public void PhotoNumbersSkipFilesOnDiskASecondPressWhileCapturingIsIgnoredTheArrowsWrapAndDeletingTheLastPhotoLeaves()
	{
		Scena();
		// The second press comes while the first capture is still running, so only one photo and
		// one count result.
		Klik("ScreenshotDugme");
		Klik("ScreenshotDugme");
		Engine.Seconds(1);
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		Assert.Single(Directory.GetFiles(Galerija()));
		// The count goes back to 0 while Photo01 is still on disk; the next photo is numbered 2,
		// passing over the taken name.
		PlayerPrefs.SetInt("brojka", 0);
		Klik("xDugme");
		Slikaj();
		Assert.Equal(2, PlayerPrefs.GetInt("brojka"));
		Assert.Equal("Photo02.igo", Poslato("OsveziGaleriju"));
		// With 01 and 02 saved, left from 02 gives 01, left again wraps to 02, and right from 02
		// wraps to 01.
		Klik("StrelicaLevoDugme");
		Assert.Equal("Photo01.igo", Prikazana());
		Klik("StrelicaLevoDugme");
		Assert.Equal("Photo02.igo", Prikazana());
		Klik("StrelicaDesnoDugme");
		Assert.Equal("Photo01.igo", Prikazana());
		// Deleting 01 leaves one photo, so both arrows hide and 02 is shown.
		Klik("DeleteDugme");
		Assert.False(galerija.StrelicaLevo.activeSelf || galerija.StrelicaDesno.activeSelf);
		Assert.Equal("Photo02.igo", Prikazana());
		// Deleting the last photo empties the folder and closes the gallery back to the living
		// room.
		Klik("DeleteDugme");
		Assert.Empty(Directory.GetFiles(Galerija()));
		Assert.True(hudSobe[0].activeSelf);
		Assert.False(paneli[14].activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BackKeyLeavesTheGalleryUnlessAnAdIsUpAndBackLeavesPhotoModeStoppingTheCameraAndRestoringThePet()
	{
		Scena();
		Slikaj();
		// With the ad flag up, Back only asks Java to take the ad away and the gallery stays open.
		Komunikacija.Chartboost = true;
		Nazad();
		Assert.Single(AndroidJavaObject.CallsTo("SkloniChartboost"));
		Assert.True(paneli[14].activeSelf);
		Komunikacija.Chartboost = false;
		Nazad();
		Assert.True(hudSobe[0].activeSelf);

		Vector3 pocetak = avatar.position;
		Klik("SlikajSeDugme");
		Engine.Seconds(0.5f);
		var tekstura = (WebCamTexture)kamera.Slika.mainTexture;
		Input.Press(Tacka(0, 0));
		Engine.Frame();
		Input.Move(Tacka(1, 1));
		Engine.Frame();
		Input.Release();
		Engine.Frames(2);
		Assert.NotEqual(pocetak, avatar.position);
		Klik("PauseDugme");
		Nazad();
		// Back re-enables the pet's Animator even though it was paused, stops the camera and puts
		// the avatar back where it started.
		Assert.True(hudSobe[0].activeSelf && ljubimac.enabled);
		Assert.False(hudSobe[12].activeSelf || tekstura.isPlaying);
		Blizu(pocetak, avatar.position);
		Klik("SlikajSeDugme");
		Engine.Seconds(0.5f);
		// The on-screen Back button leaves the same way, and neither Back quits the app.
		Klik("BackDugme");
		Assert.True(hudSobe[0].activeSelf);
		Assert.False(((WebCamTexture)kamera.Slika.mainTexture).isPlaying);
		Assert.False(Application.QuitCalled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ShareRowShowsOnlyTheAppsPlayerPrefsSaysAreInstalledSpreadAroundTheMiddle()
	{
		// Runs without Scena; the panel stays inactive while the row is built, so SrediDugmice
		// does not wake before its buttons are assigned.
		var panel = new GameObject("Panel");
		panel.SetActive(false);
		var red = Napravi<SrediDugmice>("SrediDugmice", panel.transform);
		red.Dugmici = Niz<BoxCollider>(3).Select(c => c.gameObject).ToArray();
		string[] kljucevi = { "ImaInstagram", "ImaTwitter", "ImaFacebook" };
		// Each case lists the apps present, the expected local x of each of the three buttons
		// (null when hidden) and the x of the delete and share buttons at the two ends.
		foreach (var (ima, x, krajnji) in new (string, float?[], float)[] {
			("", new float?[] { null, null, null }, 1), ("FB", new float?[] { null, null, 0 }, 1.5f),
			("IN TW", new float?[] { -0.5f, 0.5f, null }, 1.5f), ("IN FB", new float?[] { -0.5f, null, 0.5f }, 1.5f),
			("TW FB", new float?[] { null, -0.5f, 0.5f }, 1.5f), ("IN TW FB", new float?[] { -1, 0, 1 }, 2) })
		{
			// Substring(3, 1) is each key's fourth letter, matched against the case string;
			// matched keys get "da" and the rest are deleted.
			for (int i = 0; i < 3; i++)
				if (ima.Contains(kljucevi[i].Substring(3, 1))) PlayerPrefs.SetString(kljucevi[i], "da"); else PlayerPrefs.DeleteKey(kljucevi[i]);
			// Turning the panel on lays the row out, and turning it off again lets the next case
			// lay it out afresh.
			panel.SetActive(true);
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(x[i].HasValue, red.Dugmici[i].activeSelf);
				// Visible buttons sit one unit apart around x = 0 at y = -3.43: two give -0.5 and
				// 0.5, three give -1, 0 and 1.
				if (x[i].HasValue) Blizu(new Vector3(x[i].Value, -3.43f, 0), red.Dugmici[i].transform.localPosition);
			}
			// The ends sit at ±1 with no app, ±1.5 with one or two, and ±2 with three.
			Blizu(new Vector3(-krajnji, -3.43f, 0), red.deleteDugme.localPosition);
			Blizu(new Vector3(krajnji, -3.43f, 0), red.shareDugme.localPosition);
			panel.SetActive(false);
		}
	}

	[Fact]
	public void OneCameraHidesTheSwitchAndShowsTheBackCameraFlippedHelpShowsTheTutorialAndGesturesNeedTheModelAndClampTheScale()
	{
		Scena();
		// Set after Scena but before photo mode opens, so only the back device is there to pick.
		WebCamTexture.devices = new[] { new WebCamDevice("Back", false) };
		Klik("SlikajSeDugme");
		Engine.Seconds(0.5f);
		Assert.Equal("Back", ((WebCamTexture)kamera.Slika.mainTexture).deviceName);
		Assert.False(kamera.switchCameraDugme.activeSelf);
		// The lone back camera shows flipped, with y scale -6.7.
		Blizu(new Vector3(6.7f * 1280 / 720, -6.7f, 1), kamera.SlikaPrava.transform.localScale);
		Klik("HelpDugme");
		Assert.True(kamera.Tutorijal.activeSelf && kamera.TutorijalSwitch.activeSelf);
		Klik("Tutorijal");
		Assert.False(kamera.Tutorijal.activeSelf || kamera.TutorijalSwitch.activeSelf);

		Vector3 pocetak = avatar.position;
		// The first finger at (2, 3) misses the model box, so even with the second finger on the
		// model the gesture leaves position and scale alone.
		Input.Press(Tacka(2, 3));
		Engine.Frame();
		Input.Press(Tacka(0, 0), 1);
		Engine.Frame();
		Input.Move(Tacka(1, -1));
		Input.Move(Tacka(2, 2), 1);
		Engine.Frame();
		Input.Release(1);
		Input.Release();
		Engine.Frames(2);
		Blizu(pocetak, avatar.position);
		Blizu(Vector3.one, model.AvatarDete.localScale);
		// Fingers 0.5 apart moved to 2.5 apart is a ratio of 5, held to a scale of 2.5; moved to
		// 0.05 apart, the scale stops at 0.6.
		Input.Press(Tacka(0, 0));
		Engine.Frame();
		Input.Press(Tacka(0.5f, 0), 1);
		Engine.Frame();
		Input.Move(Tacka(2.5f, 0), 1);
		Engine.Frame();
		Assert.Equal(2.5f, model.AvatarDete.localScale.x, 3);
		Input.Move(Tacka(0.05f, 0), 1);
		Engine.Frame();
		Assert.Equal(0.6f, model.AvatarDete.localScale.x, 3);
		Assert.Empty(Engine.Errors);
	}
}
