/*
 * Runs a scrollable shop screen of buttons. PodesiDugmice picks which Dugmici entries to show from
 * static Komunikacija flags and PlayerPrefs keys, stacks the shown ones into consecutive
 * PozicijeDugmica slots, and sets the scroll limit from how many were placed. Update turns
 * vertical drags into clamped moves of sliderHolder and treats a short tap on one collider as a
 * click, which KlikNa2DObjekat dispatches by object name to purchases, social actions and screen
 * changes. Coin rewards are added either in a coroutine started when the app pauses or in the
 * Tvitnuo and Sherovao callbacks, each saving brojKoina and rebuilding the layout.
 */
using UnityEngine;
using System.Collections;

public class ShopZaCoinsEkran : MonoBehaviour {

	/// <summary>
	/// Set to true by Start and OnEnable, and set to false when Escape is pressed or the X button
	/// is tapped.
	/// </summary>
	public static bool upaljenShopEkran=false;
	/// <summary>
	/// Filled from index 0 in check order on every layout pass, so it needs at least as many
	/// entries as buttons that can be visible at once.
	/// </summary>
	public Vector3[] PozicijeDugmica;
	/// <summary>
	/// PodesiDugmice also uses indices 10 through 19, so the array needs at least 20 entries.
	/// </summary>
	public Transform[] Dugmici;	// 0 Rewarded,1 Invite,2 LikeCompany, 3 Like, 4 FollowTW, 5 Tweet, 6 fbShare, 7 followVK, 8 followYoutube, 9 play minigames
	public Transform sliderHolder;
	Vector3 pocetnaSlider;
	/// <summary>
	/// Limits for sliderHolder's local y while dragging. PodesiDugmice recomputes granicaGore, and
	/// granicaDole stays 0.
	/// </summary>
	float granicaGore=2.4f,granicaDole=0f;
	/// <summary>
	/// The pointer's world position and the time at press, used for drag offsets and the tap time
	/// limit.
	/// </summary>
	Vector3 pocetnaMis;
	float vremeKlika;
	public Camera HudCamera;
	/// <summary>
	/// Name of the collider under the pointer at press, compared with the name at release.
	/// </summary>
	string rez2dKamera;
	/// <summary>
	/// While false, item 9 is shown and takes a slot.
	/// </summary>
	bool minigames;
	bool blokirajSlide=false;
	Komunikacija kom;
	public TextMesh[] ceneTekstovi;
	/// <summary>
	/// While false, item 1 stays hidden. Start sets it to false.
	/// </summary>
	bool mozeInvite=false;
	/// <summary>
	/// Records which video-ad state the layout was last built for: true means it was built with no
	/// video ad, false means with one or not yet polled.
	/// </summary>
	bool podesioEkrane=false;
	/// <summary>
	/// Shows a price on the row's text and shrinks it to 0.8 when the string is longer than 8
	/// characters. For example, "$0.99" (5 chars) stays at 1 and "1.234,99 kn" (11 chars) drops to
	/// 0.8.
	/// </summary>
	public void PodesiCenu(string cena, int red_broj){
		ceneTekstovi[red_broj].text=cena;
		if(cena.Length>8){
			ceneTekstovi[red_broj].characterSize=0.8f;
		}else{
			ceneTekstovi[red_broj].characterSize=1f;
		}
	}
	/// <summary>
	/// Unity calls OnEnable before Start on first activation, so the layout is built more than once
	/// on that first showing.
	/// </summary>
	void Start(){
		mozeInvite=false;
		upaljenShopEkran=true;
		podesioEkrane=false;
		blokirajSlide=false;
		sliderHolder.position=Vector3.zero;
		PodesiDugmice ();
	}
	void OnDisable(){
		sliderHolder.position=Vector3.zero;
		// Stops the video-ad poll. Only PodesiDugmicePosleProvere restarts it.
		CancelInvoke ("ProveravajVideoReklame");
		}
	void OnEnable() {
		upaljenShopEkran=true;
		podesioEkrane=false;
		blokirajSlide=false;
		// When the Komunikacija object exists, this caches it in kom and asks it to refresh
		// installed apps and prices. kom is only assigned here, and ProveravajVideoReklame and
		// several clicks depend on it.
		if(GameObject.Find("Komunikacija")!=null){
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
			kom.PodesiShopInstalirane();
			kom.ProveriCene("AAA");
		}else{
			PodesiDugmice();
		}
		// Runs in both branches, so without Komunikacija the layout is built twice.
		PodesiDugmice();
	}
	/// <summary>
	/// Builds the layout, then polls video-ad availability every second starting at once.
	/// </summary>
	public void PodesiDugmicePosleProvere() {
		PodesiDugmice();
		InvokeRepeating ("ProveravajVideoReklame", 0f, 1f);
	}
	/// <summary>
	/// Rebuilds only when Komunikacija.imaVideoReklame differs from the state recorded in
	/// podesioEkrane. Each tick then asks kom to recheck, so a change is picked up on a later tick.
	/// </summary>
	void ProveravajVideoReklame(){
		if (Komunikacija.imaVideoReklame && podesioEkrane) {
			podesioEkrane = false;

			PodesiDugmice ();
		} else if (!Komunikacija.imaVideoReklame && !podesioEkrane) {
			podesioEkrane = true;
			PodesiDugmice ();
		}
		kom.ProveriVideoReklame ();
	}
	/// <summary>
	/// pom is the next free slot and ends as the count of visible buttons. The order of these
	/// checks is the top-to-bottom order on screen: special offers, five IAPs, double coins, video
	/// ad, subscribe, social items, then mini games.
	/// </summary>
	void PodesiDugmice(){
		Debug.Log ("PodesavamDugmice " + Komunikacija.imaVideoReklame);
		int pom=0;
		int pom2=0;
		granicaGore=2.4f;
		// The layout changes, so the scroll is reset to the top.
		sliderHolder.position = Vector3.zero;

		if (!Komunikacija.upaliSpecialOffer1) {
			Dugmici [16].gameObject.SetActive (false);
			pom2++;
		} else {
			Dugmici [16].gameObject.SetActive (true);
			Dugmici [16].position = PozicijeDugmica [pom];
			pom++;
		}
		if (!Komunikacija.upaliSpecialOffer2) {
			Dugmici [17].gameObject.SetActive (false);
			pom2++;
		} else {
			Dugmici [17].gameObject.SetActive (true);
			Dugmici [17].position = PozicijeDugmica [pom];
			pom++;
		}


		// Only the presence of the key matters here, not its value. Once the key is saved, the row
		// stays hidden.
		if (PlayerPrefs.HasKey ("KupljenInApp1")) {
			Dugmici [11].gameObject.SetActive (false);
			pom2++;
		} else {
			Dugmici [11].gameObject.SetActive (true);
			Dugmici [11].position = PozicijeDugmica [pom];
			pom++;
		}
		if (PlayerPrefs.HasKey ("KupljenInApp2")) {
			Dugmici [12].gameObject.SetActive (false);
			pom2++;
		} else {
			Dugmici [12].gameObject.SetActive (true);
			Dugmici [12].position = PozicijeDugmica [pom];
			pom++;
		}
		if (PlayerPrefs.HasKey ("KupljenInApp3")) {
			Dugmici [13].gameObject.SetActive (false);
			pom2++;
		} else {
			Dugmici [13].gameObject.SetActive (true);
			Dugmici [13].position = PozicijeDugmica [pom];
			pom++;
		}
		if (PlayerPrefs.HasKey ("KupljenInApp4")) {
			Dugmici [14].gameObject.SetActive (false);
			pom2++;
		} else {
			Dugmici [14].gameObject.SetActive (true);
			Dugmici [14].position = PozicijeDugmica [pom];
			pom++;
		}
		if (PlayerPrefs.HasKey ("KupljenInApp5")) {
			Dugmici [15].gameObject.SetActive (false);
			pom2++;
		} else {
			Dugmici [15].gameObject.SetActive (true);
			Dugmici [15].position = PozicijeDugmica [pom];
			pom++;
		}



		if (Komunikacija.kupljenDoubleCoins) {
			Dugmici [10].gameObject.SetActive (false);
			pom2++;
		} else {
			Dugmici [10].gameObject.SetActive (true);
			Dugmici [10].position = PozicijeDugmica [pom];
			pom++;
		}





		if (!Komunikacija.imaVideoReklame) {
			Dugmici [0].gameObject.SetActive (false);
			pom2++;
		} else {
			Dugmici [0].gameObject.SetActive (true);
			Dugmici [0].position = PozicijeDugmica [pom];
			pom++;
		}


		if (PlayerPrefs.HasKey("SubscribeUspesan"))	{
			Dugmici [19].gameObject.SetActive(false);
			pom2++;
		}
		else{
			Dugmici [19].gameObject.SetActive(true);
			Dugmici[19].position = PozicijeDugmica[pom];
			pom++;
		}
		// A social button shows only when its "done" key is absent and its matching "Ima…" key is
		// present.
		if (PlayerPrefs.HasKey("vk") || !PlayerPrefs.HasKey("ImaVK"))	{
			Dugmici [7].gameObject.SetActive(false);
			pom2++;
		}
		else{
			Dugmici [7].gameObject.SetActive(true);
			Dugmici[7].position = PozicijeDugmica[pom];
			pom++;
		}
		if (PlayerPrefs.HasKey("youtube")|| !PlayerPrefs.HasKey("ImaYoutube"))	{
			Dugmici [8].gameObject.SetActive(false);
			pom2++;
		}
		else{
			Dugmici [8].gameObject.SetActive(true);	
			Dugmici[8].position = PozicijeDugmica[pom];
			pom++;
		}
		if (PlayerPrefs.HasKey("LikeCompany")|| !PlayerPrefs.HasKey("ImaFacebook")){
			Dugmici [2].gameObject.SetActive(false);
			pom2++;
		}
		else{
			Dugmici [2].gameObject.SetActive(true);
			Dugmici[2].position = PozicijeDugmica[pom];
			pom++;
		}
		if (PlayerPrefs.HasKey("LikeGame") || !PlayerPrefs.HasKey("ImaFacebook")){
			Dugmici [3].gameObject.SetActive(false);
			pom2++;
		}
		else{
			Dugmici [3].gameObject.SetActive(true);
			Dugmici[3].position = PozicijeDugmica[pom];
			pom++;
		}

		// Invite also needs mozeInvite, on top of the same two key checks.
		if (!mozeInvite || PlayerPrefs.HasKey("Invite")|| !PlayerPrefs.HasKey("ImaFacebook")){
			Dugmici [1].gameObject.SetActive(false);	
			pom2++;
		}
		else{
			Dugmici [1].gameObject.SetActive(true);
			Dugmici[1].position = PozicijeDugmica[pom];
			pom++;
		}	

		if (PlayerPrefs.HasKey("Share"))	{
			Dugmici [6].gameObject.SetActive(false);
			pom2++;
		}
		else{
			Dugmici [6].gameObject.SetActive(true);
			Dugmici[6].position = PozicijeDugmica[pom];
			pom++;
		}
		if (PlayerPrefs.HasKey("FollowOnTwitter")|| !PlayerPrefs.HasKey("ImaTwitter"))	{
			Dugmici [4].gameObject.SetActive(false);
			pom2++;
		}
		else{
			Dugmici [4].gameObject.SetActive(true);
			Dugmici[4].position = PozicijeDugmica[pom];
			pom++;
		}
		if (PlayerPrefs.HasKey("Tweet")|| !PlayerPrefs.HasKey("ImaTwitter"))	{
			Dugmici [5].gameObject.SetActive(false);
			pom2++;
		}
		else{
			Dugmici [5].position = PozicijeDugmica[pom];
			Dugmici [5].gameObject.SetActive(true);
			pom++;
		}
		

		if (minigames) {
			Dugmici [9].gameObject.SetActive(false);
		} else {
			Dugmici [9].gameObject.SetActive(true);
			Dugmici [9].position = PozicijeDugmica [pom];
			pom++;
		}

		// Item 18 is always hidden and takes no slot.
		Dugmici [18].gameObject.SetActive (false);
		pom2++;
		// With fewer than 8 visible buttons, scrolling is disabled. Otherwise the upper limit is 1
		// + (pom-8)*1.25. For example, 8 buttons give 1, and 10 buttons give 1 + 2*1.25 = 3.5.
		if (pom < 8) {
			blokirajSlide=true;
			granicaGore=0f;
		} else {
			blokirajSlide=false;
			granicaGore=1f+(pom-8)*1.25f;
		}
	}

		void Update () {
		// If Komunikacija.Chartboost is set, Escape tells the Komunikacija object to run
		// SkloniChartboost instead of going back a screen. The shop flag is cleared either way.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Komunikacija.Chartboost) {
				GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
			} else {
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliPrethodnuSobu");
			}

			upaljenShopEkran = false;
		}

		// Press: records the hit name, the slider start and the pointer start so the drag branch
		// can work from offsets.
		if (Input.GetMouseButtonDown(0)){
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			pocetnaSlider=sliderHolder.localPosition;
			pocetnaMis=HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika=Time.time;	
		}
		else if (Input.GetMouseButton(0) && !blokirajSlide){
			// The world-space y difference from the press is added to the slider's start y and
			// clamped. For example, starting at 0 and dragging up 1.5 with granicaGore 1 gives 1.
			float pomeraj=HudCamera.ScreenToWorldPoint(Input.mousePosition).y-pocetnaMis.y;

			pomeraj=pocetnaSlider.y+pomeraj;
			pomeraj=Mathf.Clamp(pomeraj,granicaDole,granicaGore);
			sliderHolder.localPosition=new Vector3(sliderHolder.localPosition.x,pomeraj,sliderHolder.localPosition.z);
		}
		else if (Input.GetMouseButtonUp(0)){
			string pomString=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera==pomString && Time.time-vremeKlika<0.135f){
				KlikNa2DObjekat(pomString);
			}
		}
	}
	/// <summary>
	/// Each name check is a separate if. Like, follow and YouTube taps save their "done" key at
	/// once and set a reward flag that the pause coroutine pays out. IAP taps pass a product label
	/// to PozoviKupovinu.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){
		kojiZvuk.PustiZvuk(1);
		if(imeObjekta=="xDugme"){			// X dugme - nazad na mainmenu
			upaljenShopEkran=false;
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}
		if(imeObjekta=="item0"){			// Rewarded Ad
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			// Plays the video ad only if the poll last reported one as available.
			if(Komunikacija.imaVideoReklame){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","ShopPocinjeVideoReklamu");
					GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","ShopPocinjeVideoReklamu");
				}
				Debug.Log(" VideoReklame ");
				kom.PustiVideoReklame();
			}
		}
		if(imeObjekta=="item1"){	// InviteFriend
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			kom.RazneFunkcije("Invite");
		}
		if(imeObjekta=="item2"){	// Like company
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			kom.RazneFunkcije("LikeCompany");
			// Read by PodesiDugmicePosleVracanjauIgru, which adds 300 coins.
			companylike=true;
			PlayerPrefs.SetString("LikeCompany","ss");
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","ShopLikeCompany");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","ShopLikeCompany");
			}
		}
		if(imeObjekta=="item3"){			// Like game
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			kom.RazneFunkcije("LikeGame");
			facelike=true;
			PlayerPrefs.SetString("LikeGame","ss");
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","ShopLikeGame");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","ShopLikeGame");
			}
		}
		if(imeObjekta=="item4"){			//FollowTW
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			kom.RazneFunkcije("FollowOnTwitter");
			followTW=true;
			PlayerPrefs.SetString("FollowOnTwitter","aaa");
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","ShopPocinjeFollowTW");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","ShopPocinjeFollowTW");
			}

		}
		if(imeObjekta=="item5"){			// Tweet
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			// Tvitnuo adds the tweet reward and saves the "Tweet" key. The pause coroutine does
			// not read tweetTW.
			kom.Tvitni();
			tweetTW=true;
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","ShopPocinjeShareTW");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","ShopPocinjeShareTW");
			}
		}
		if(imeObjekta=="item6"){			// FB share
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			// No key or flag is set here. Sherovao saves "Share" and adds the coins.
			kom.RazneFunkcije("Share");
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","ShopObicanShare");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","ShopObicanShare");
			}
		}
		if(imeObjekta=="item7"){	// FollowVK
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			kom.RazneFunkcije("FollowOnVK");
			followonvk=true;
			PlayerPrefs.SetString("vk","ss");
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","ShopFollowOnVK");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","ShopFollowOnVK");
			}
		}
		if(imeObjekta=="item8"){	// FollowYoutube
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			kom.RazneFunkcije("YouTube");
			youtube=true;
			PlayerPrefs.SetString("youtube","ss");
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","ShopFollowYoutube");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","ShopFollowYoutube");
			}
		}
		if(imeObjekta=="item9"){			// Play mini Games
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			// Item 9 only switches screens and saves nothing.
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliMiniGames");
		}
		if(imeObjekta=="Shop10"){			// Double Coins IAP
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			if(GameObject.Find("Komunikacija")!=null){
				// Every purchase branch skips silently when the Komunikacija object is absent.
				GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu","double");
			}
		}
		if(imeObjekta=="Shop11"){			// IAP1
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu","inapp1");
			}
		}	
		if(imeObjekta=="Shop12"){			// IAP2
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu","inapp2");
			}
		}
		if(imeObjekta=="Shop13"){			// IAP3
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu","inapp3");
			}
		}
		if(imeObjekta=="Shop14"){			//  IAP4
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu","inapp4");
			}
		}
		if(imeObjekta=="Shop15"){			//  IAP5
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu","inapp5");
			}
		}


		if(imeObjekta=="Shop16"){			//  Special offer 1
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu","special1");
			}
		}
		if(imeObjekta=="Shop17"){			//  Special offer 2
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu","special2");
			}
		}
		if (imeObjekta == "item19") {  // YOUTUBE SUBSCRIBE
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			// Opens a separate screen. The "SubscribeUspesan" key that hides this row is not set
			// in this class.
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSubscribeEkran");
		
		}
	}
	/// <summary>
	/// Runs only on pause, not on resume.
	/// </summary>
	void OnApplicationPause(bool paused){
		if (paused) {
			StartCoroutine ("PodesiDugmicePosleVracanjauIgru");
		}
	}
	/// <summary>
	/// The else-if chain pays at most one reward per call, in the order company like, game like,
	/// share, VK, YouTube, Twitter. Any other set flags wait for later pauses. The coin total is
	/// saved even when nothing was paid, and the 0.5 s wait uses scaled time before the rebuild.
	/// </summary>
	IEnumerator PodesiDugmicePosleVracanjauIgru(){
		if(companylike){
			companylike=false;
			CoinsKontroler.brojKoina+=300;
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 11);
		}else if(facelike){
			facelike=false;
			CoinsKontroler.brojKoina+=300;
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 11);
		}else if(share){
			share=false;
			CoinsKontroler.brojKoina+=200;
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 11);
		}else if(followonvk){
			followonvk=false;
			CoinsKontroler.brojKoina+=300;
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 11);
		}else if(youtube){
			youtube=false;
			CoinsKontroler.brojKoina+=200;
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 11);
			
		}else if(followTW){
			followTW=false;
			CoinsKontroler.brojKoina+=300;
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 11);

		}
		PlayerPrefs.SetInt ("brojKoina", CoinsKontroler.brojKoina);
		yield return new WaitForSeconds (0.5f);
		PodesiDugmice ();
	}
	bool 	tweetTW;
	bool 	share, youtube;
	bool facelike,companylike,followonvk,followTW;
	public ZvuciSve kojiZvuk;
	/// <summary>
	/// Saves the "Tweet" key, adds 300 coins, saves the total and rebuilds, so the tweet row
	/// disappears. The argument is not read.
	/// </summary>
	public void Tvitnuo(string pom){
		PlayerPrefs.SetString("Tweet","aaa");
		tweetTW=true;
		if(tweetTW){
			tweetTW=false;
			CoinsKontroler.brojKoina+=300;
			
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 11);
			PlayerPrefs.SetInt("brojKoina",CoinsKontroler.brojKoina);
		}
		PodesiDugmice();
	}
	/// <summary>
	/// Same pattern as Tvitnuo with 200 coins and the "Share" key, which hides item 6.
	/// </summary>
	public void Sherovao(string pom){
		PlayerPrefs.SetString("Share","aaa");
		share=true;
		
		if(share){
			share=false;
			CoinsKontroler.brojKoina+=200;
			
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 11);
			PlayerPrefs.SetInt("brojKoina",CoinsKontroler.brojKoina);
		}
		PodesiDugmice();
	}
	/// <summary>
	/// Casts a 3D physics ray from HudCamera up to 30 units and returns the hit transform's name,
	/// or an empty string on a miss. Buttons therefore need 3D colliders and unique names matching
	/// KlikNa2DObjekat.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)	{
		RaycastHit hit;
		Ray ray=HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit,30)){
			return hit.transform.name;
		}
		return string.Empty;
	}
}
