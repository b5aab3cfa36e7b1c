/*
 * Routes the game between rooms, full-screen screens and dialogs by passing indices to the 3D,
 * HUD, full-screen and dialog controllers. Static kojaSoba and prethodnaSoba track the active
 * room: 0 to 3 are main rooms that show the shared room objects, and 4 to 7 are their decor views.
 * Start picks a launch path from the static izIgrica flag and saved preferences. Full-screen
 * screens hide the rooms first, and UpaliPrethodnuSobu restores kojaSoba. Reward dialogs also
 * credit coins by messaging the CoinsKontroler object.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;

public class KontrolaProtokaKrozEkrane : MonoBehaviour {

	public KontrolaEkrana3D kontrola3D;
	public KontrolaEkranaHUD kontrolaHUD;
	public KontrolaDijaloga kontrolaDijaloga;
	public KontrolaFullScreenEkrana kontrolaFullScreen;

	public GameObject zajednickoZaSobe;

	/// <summary>
	/// Static fields keep their values across scene loads and are shared with any code that reads
	/// them.
	/// </summary>
	public static int kojaSoba = 0;
	public static int prethodnaSoba = 0;

	public static bool izIgrica;

	private void Awake (){
		// Shows the loader in Awake so that it covers the scene before Start chooses a path.
		LoaderGame.SetActive (true);
	}

	public GameObject[] DecorEkrani;

	public GameObject LoaderGame;
	// Use this for initialization
	void Start () {
		GPlaySkripta.mozeDisable = true;

		// Resets the time scale, portrait orientation and a weak downward gravity of 0.7 on every
		// start.
		Time.timeScale = 1.0f;
		Screen.orientation = ScreenOrientation.Portrait;
		Physics.gravity = new Vector3 (0.0f, -0.7f, 0.0f);

		// When set, the mini games screen opens directly; clearing it sends the next start down
		// the normal path.
		if (izIgrica) {
			izIgrica = false;
			LoaderGame.SetActive (false);
			UpaliMiniGames ();
			for (int i = 0; i < DecorEkrani.Length; i++) {
				DecorEkrani [i].SetActive (true);
			}
			return;
		} else {
			// A stored OstavljenDaSpava of da opens the bedroom after 0.75 seconds and hides the
			// loader 0.75 seconds after that.
			if (PlayerPrefs.GetString ("OstavljenDaSpava") == "da") {
				Debug.Log ("Ostavljen je prethodno");

				for (int i = 0; i < DecorEkrani.Length; i++) {
					DecorEkrani [i].SetActive (true);
				}
				StartCoroutine ("UgasiKasnije");
			} else {
				UpaliSobuDnevnu ();
				StartCoroutine ("PocetakZvuk");

				// Session 4 shows the rating dialog once and moves the counter to 5; otherwise the
				// volume dialog appears when Komunikacija reports no volume, except in session 1.
				if (PlayerPrefs.GetInt ("Sesija") == 4) {
					UpaliRate1Dijalog ();
					PlayerPrefs.SetInt ("Sesija", 5);
				} else if (!Komunikacija.imaVolume && PlayerPrefs.GetInt ("Sesija") != 1) {
					UpaliVolumeDijalog ();
				}
				for (int i = 0; i < DecorEkrani.Length; i++) {
					DecorEkrani [i].SetActive (true);
				}
				StartCoroutine ("UgasiKasnijeLoaderDnevna");
			}
		}

	}

	/// <summary>
	/// Hides the loader 0.75 seconds after the living room opens.
	/// </summary>
	IEnumerator UgasiKasnijeLoaderDnevna() {
		yield return new WaitForSeconds(0.75f);
		LoaderGame.SetActive (false);
	}

	IEnumerator UgasiKasnije() {
		yield return new WaitForSeconds(0.75f);
		UpaliSobuSpavacu ();
		yield return new WaitForSeconds(0.75f);
		LoaderGame.SetActive (false);
	}

	IEnumerator PocetakZvuk() {
		yield return new WaitForSeconds (0.5f);
	}

	/// <summary>
	/// Main rooms close any open full-screen screen first and show the shared room objects.
	/// </summary>
	public void UpaliSobuDnevnu(){
		kontrolaFullScreen.UgasiSveEkrane ();
		zajednickoZaSobe.SetActive (true);

		// prethodnaSoba must be saved before kojaSoba is overwritten.
		prethodnaSoba = kojaSoba;
		kojaSoba = 0;
		kontrola3D.PromeniSobu (0);
		kontrolaHUD.PromeniSobu (0);
	}
	public void UpaliSobuKuhinju(){
		kontrolaFullScreen.UgasiSveEkrane ();
		zajednickoZaSobe.SetActive (true);

		prethodnaSoba = kojaSoba;
		kojaSoba = 1;
		kontrola3D.PromeniSobu (1);
		kontrolaHUD.PromeniSobu (1);
	}
	public void UpaliSobuKupatilo(){
		kontrolaFullScreen.UgasiSveEkrane ();
		zajednickoZaSobe.SetActive (true);

		prethodnaSoba = kojaSoba;
		kojaSoba = 2;
		kontrola3D.PromeniSobu (2);
		kontrolaHUD.PromeniSobu (2);
	}
	public void UpaliSobuSpavacu(){
		kontrolaFullScreen.UgasiSveEkrane ();
		zajednickoZaSobe.SetActive (true);

		prethodnaSoba = kojaSoba;
		kojaSoba = 3;
		kontrola3D.PromeniSobu (3);
		kontrolaHUD.PromeniSobu (3);
	}
	public void UpaliDecorSobuDnevnu(){
		// Decor views hide the shared room objects and stop the avatar's waiting animation.
		zajednickoZaSobe.SetActive (false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 4;
		kontrola3D.PromeniSobu (4);
		kontrolaHUD.PromeniSobu (4);
		kontrolaAnimacija.ZaustaviCekanje ();
	}
	public void UpaliDecorSobuKuhinju(){
		zajednickoZaSobe.SetActive (false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 5;
		kontrola3D.PromeniSobu (5);
		kontrolaHUD.PromeniSobu (5);
		kontrolaAnimacija.ZaustaviCekanje ();
	}
	public void UpaliDecorSobuKupatilo(){
		zajednickoZaSobe.SetActive (false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 6;
		kontrola3D.PromeniSobu (6);
		kontrolaHUD.PromeniSobu (6);
		kontrolaAnimacija.ZaustaviCekanje ();
	}
	public void UpaliDecorSobuSpavacu(){
		zajednickoZaSobe.SetActive (false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 7;
		kontrola3D.PromeniSobu (7);
		kontrolaHUD.PromeniSobu (7);
		kontrolaAnimacija.ZaustaviCekanje ();
	}
	public void UpaliDressUpSobu(){
		// Dress-up leaves kojaSoba unchanged, so UpaliPrethodnuSobu returns to the room open
		// before it; the music and piano screens record 9 and 10 instead.
		ceoAvatar.localPosition = new Vector3 (-0.015f, 0.0f, -0.1335f);

		zajednickoZaSobe.SetActive (false);
		kontrola3D.PromeniSobu (8);
		kontrolaHUD.PromeniSobu (8);
		kontrolaAnimacija.ZaustaviCekanje ();
	}
	public void UpaliSlushanjeMuzikeSobu(){
		ceoAvatar.localPosition = new Vector3 (-0.015f, 0.0f, -0.1335f);

		zajednickoZaSobe.SetActive (false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 9;
		kontrola3D.PromeniSobu (9);
		kontrolaHUD.PromeniSobu (9);
	}
	public void UpaliSviranjeKlaviraSobu(){
		ceoAvatar.localPosition = new Vector3 (-0.015f, 0.0f, -0.1335f);

		zajednickoZaSobe.SetActive (false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 10;
		kontrola3D.PromeniSobu (10);
		kontrolaHUD.PromeniSobu (10);
	}
	public void UpaliPKMSobu(){
		ceoAvatar.localPosition = new Vector3 (-0.015f, 0.0f, -0.1335f);

		zajednickoZaSobe.SetActive (false);
		kontrola3D.PromeniSobu (11);
		kontrolaHUD.PromeniSobu (11);
	}
	public void UpaliSlikanjeKameromSobu(){
		zajednickoZaSobe.SetActive (false);
		kontrola3D.PromeniSobu (12);
		kontrolaHUD.PromeniSobu (12);
	}
	public void UpaliPozoristeSobu(){
		zajednickoZaSobe.SetActive (false);
		kontrola3D.PromeniSobu (13);
		kontrolaHUD.PromeniSobu (13);
	}
	public void UpaliLieDetectorSobu(){
		zajednickoZaSobe.SetActive (false);
		kontrola3D.PromeniSobu (14);
		kontrolaHUD.PromeniSobu (14);
	}

	/// <summary>
	/// Hides the shared objects and everything in the 3D and HUD controllers before a full-screen
	/// screen opens.
	/// </summary>
	void UgasiSobe(){
		zajednickoZaSobe.SetActive (false);

		kontrola3D.UgasiSve ();
		kontrolaHUD.UgasiSve ();
	}

	void UpaliPrethodnuSobu(){
		kontrolaFullScreen.UgasiSveEkrane ();
		// Only main rooms 0 to 3 show the shared room objects; decor and other rooms keep them
		// hidden.
		if (kojaSoba < 4) {
			zajednickoZaSobe.SetActive (true);
		}
		kontrola3D.PromeniSobu (kojaSoba);
		kontrolaHUD.PromeniSobu (kojaSoba);
	}

	public void UpaliSettings(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (0);
	}

	public void UpaliHowToPlay(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (1);

	}

	public void UpaliShare(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (2);

	}

	public void UpaliLevelUp(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (3);

	}

	public void UpaliLevelInfo(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (4);

	}

	public void UpaliMiniGames(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (5);
	}

	public void UpaliFrizider(int kojiFriz){
		UgasiSobe ();
		// Fridges 0 to 5 open screens 6 to 11; screen 12 belongs to the coin shop, so fridge 6 is
		// sent to 16.
		if (kojiFriz != 6)
			kontrolaFullScreen.UkljuciEkran (6 + kojiFriz);
		else
			kontrolaFullScreen.UkljuciEkran (16);
	}

	public void UpaliShopZaCoins(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (12);
	}


	public void UpaliBuyFullGame(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (13);

	}

	public void upaliShareSlike(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (14);

	}

	public void upaliOdabirJezika(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (15);

	}

	public void UpaliAboutUsEkran(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (17);

	}

	public void UpaliPrivacyEkran(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (18);

	}

	public void UpaliCreditsEkran(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (19);

	}

	public void UpaliLoadEkran(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (20);

	}

	public void UpaliSaveEkran(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (21);

	}

	public void UpaliSubscribeEkran(){
		UgasiSobe ();
		kontrolaFullScreen.UkljuciEkran (22);

	}

	//Za dialoge
	public void UpaliSubscribeDijalog(){
		kontrolaDijaloga.PrikaziDijalog (17);
	}
	public void UpaliDiscountDijalog(){
		kontrolaDijaloga.PrikaziDijalog (7);
	}
	public void UpaliTryThese(){
		kontrolaDijaloga.PrikaziDijalog (10);
	}
	public void UpaliRate1Dijalog(){
		kontrolaDijaloga.PrikaziDijalog (0);
	}
	public void UpaliRate2Dijalog(){
		kontrolaDijaloga.PrikaziDijalog (1);
	}
	public void UpaliToTiredDijalog(){
		kontrolaDijaloga.PrikaziDijalog (2);
	}
	public void UpaliNotEnoughCoinsDijalog(){
		kontrolaDijaloga.PrikaziDijalog (3);
	}
	public void UpaliLockedUntilLevelDijalog(int level){
		// The level text is filled in before dialog 4 is shown.
		PodesiLockedUntilLevelDijalog (level);
		kontrolaDijaloga.PrikaziDijalog (4);
	}
	public void UpaliWatchVideoDijalog(){
		kontrolaDijaloga.PrikaziDijalog (5);
	}
	public void UpaliRewardDijalog(string odakle){
		PodesiRewardDijalog (odakle);
		kontrolaDijaloga.PrikaziDijalog (6);
	}
	public void UpaliRewardDijalogGames(string odakle){
		PodesiRewardDijalogGames (odakle);
		kontrolaDijaloga.PrikaziDijalog (11);
	}

	private void PodesiRewardDijalogGames(string odakle){
		// odakle is instaliraoIgrice followed by a count; skipping its 16 characters leaves the
		// count, so instaliraoIgrice3 gives 450 coins.
		int brojNovihInstaliranih = int.Parse(odakle.Substring(16));
		Debug.Log ("brojNovihInstaliranih " + brojNovihInstaliranih);
		int coins = brojNovihInstaliranih * 150;
		brojRewardDialogGamesText.text = "+" + coins.ToString ();
		GameObject.Find ("CoinsKontroler").SendMessage ("PovecajBrojKoina", coins);
	}
	public void UpaliVolumeDijalog(){
		kontrolaDijaloga.PrikaziDijalog (8);
	}
	private void PodesiLockedUntilLevelDijalog(int level){
		lockedUntilText.text = level.ToString ();
	}
	private void PodesiRewardDijalog(string odakle){
		// Only video, notif and fbinvite grant coins, 100, 500 and 400; any other value leaves the
		// text unchanged and grants nothing, while dialog 6 is still shown.
		if (odakle == "video") {
			brojRewardDialogText.text = "+100";
			GameObject.Find ("CoinsKontroler").SendMessage ("PovecajBrojKoina", 100);
		} else if (odakle == "notif") {
			brojRewardDialogText.text = "+500";
			GameObject.Find ("CoinsKontroler").SendMessage ("PovecajBrojKoina", 500);
		} else if (odakle == "fbinvite") {
			brojRewardDialogText.text = "+400";
			GameObject.Find ("CoinsKontroler").SendMessage ("PovecajBrojKoina", 400);
		}
	}

	public TextMesh brojRewardDialogGamesText;
	public TextMesh lockedUntilText;
	public TextMesh brojRewardDialogText;


	public void UpaliOverwriteDijalog(){
		kontrolaDijaloga.PrikaziDijalog (12);
	}
	public void UpaliErrorSavingDijalog(){
		kontrolaDijaloga.PrikaziDijalog (13);
	}
	public void UpaliCheckCloudDijalog(){
		kontrolaDijaloga.PrikaziDijalog (14);
	}
	public void UpaliSuccSavedDijalog(){
		kontrolaDijaloga.PrikaziDijalog (15);
	}
	public void UpaliSureLoadDijalog(){
		kontrolaDijaloga.PrikaziDijalog (16);
	}
	public Transform ceoAvatar;

	public KontrolaAnimacijaAvatara kontrolaAnimacija;

}
