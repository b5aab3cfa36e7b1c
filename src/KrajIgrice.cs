/*
 * Drives an end-of-round screen used by several mini games. Start marks a mini game as played,
 * logs the event, raises two static death counters and on some counts asks for ads. It also shows
 * the double-coins button unless Komunikacija.kupljenDoubleCoins is set, and ProveriDouble
 * re-checks this every second, as does the app-pause handler. When double coins are owned on a
 * non-loss screen, AnimacijaCoins credits the shown coins again. Update turns taps into button
 * actions.
 */
using UnityEngine;
using System.Collections;

public class KrajIgrice : MonoBehaviour {
	/// <summary>
	/// Static, so the count survives scene reloads; it starts at 1 and is raised in Start before
	/// the ad check.
	/// </summary>
	public static int BrojSmrti=1;
	public bool izgubioEkran=false;
	public AudioSource KlikZvuk;
	private string rez=string.Empty;
	public int KojaIgrica=0;
	public static int brojSmrtiMiniIgrice=0;
	public GameObject doubleDugme;
	public TextMesh coinsWon;

	public GameObject puta2, loader;
	/// <summary>
	/// Credits the coinsWon amount n a second time and counts the label up from n to 2n. Each step
	/// takes 1/n s, or 0.2 s when n is 0 or 1; n=4 waits 0.25 s each and shows 5, 6, 7, 8.
	/// int.Parse throws if the label is not a plain integer.
	/// </summary>
	IEnumerator AnimacijaCoins(){
		yield return new WaitForSeconds(0.5F);
		int pomocni=0;
		puta2.SetActive(true);
		string pom=coinsWon.text;
		int pom2=int.Parse(pom);
		CoinsKontroler.brojKoina+=pom2;
		PlayerPrefs.SetInt("brojKoina", CoinsKontroler.brojKoina);
		Debug.Log("brojNovcica: "+pom2);
		float cekanje=0;
		if(pom2>1){
			cekanje=1F/pom2;
		}else{
			cekanje=0.2F;
		}
		pomocni=pom2;
		for(int i=0; i<pom2; i++){
			yield return new WaitForSeconds(cekanje);
			pomocni++;
			coinsWon.text=pomocni.ToString();
		}
		yield return null;
	}

	/// <summary>
	/// Used only for the log line, so KojaIgrica must lie in 0..6.
	/// </summary>
	string[] naziviLeaderboardova=new string[]{"leaderboard.flappy.pinoccio", "leaderboard.pinocchiofood.drop", "leaderboard.pinocchio.fox", "leaderboard.pinoccio.spikes", "leaderboard.jumping.pinoccio", "ne koristi se master", "leaderboard.collect.pinocchio"};

	private void ProveriDouble(){
		if(Komunikacija.kupljenDoubleCoins){
			doubleDugme.SetActive(false);
		}else{
			doubleDugme.SetActive(true);
		}
	}

	void Start () {
		InvokeRepeating("ProveriDouble", 1, 1);
		if(Komunikacija.kupljenDoubleCoins){
			doubleDugme.SetActive(false);
			if(!izgubioEkran){
				StartCoroutine("AnimacijaCoins");
			}
		}else{
			doubleDugme.SetActive(true);
		}
		EnergyKontroler.odigraoMiniIgricu=true;
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "KrajIgrice:"+Application.loadedLevelName);
			GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "KrajIgrice:"+Application.loadedLevelName);
		}
		BrojSmrti++;
		brojSmrtiMiniIgrice++;
		// Ads show on every even count for games with KojaIgrica other than 0, so counts 2, 4 and
		// 6 qualify. Game 0 gets them on multiples of 3, so counts 3, 6 and 9.
		if(BrojSmrti%2==0 && KojaIgrica!=0){
			StartCoroutine("PustiReklame");
		}else if(BrojSmrti%3==0 && KojaIgrica==0){
			StartCoroutine("PustiReklame");
		}
	}
	IEnumerator PustiReklame(){
		Debug.Log("prikazuje reklame");
		yield return new WaitForSeconds(0.5F);
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("Reklame", "KrajMiniIgrice");
		}
	}
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			
			if(!Komunikacija.Chartboost){
			loader.SetActive(true);
			}else{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}

		// The name is kept from finger down. On release the button is un-pressed and acts only if
		// the release hits the same object, so sliding off cancels the press.
		if(Input.GetMouseButtonDown(0)){
			rez=RaycastFunct(Input.mousePosition); //vraca ime 
			if(rez!=string.Empty){
				AnimateButton(rez, true);
			}		
		}
		else if(Input.GetMouseButtonUp(0) && rez!=string.Empty){
			AnimateButton(rez,false);
			string posle=RaycastFunct(Input.mousePosition);
			if(rez==posle){
				if(posle=="LeaderboardDugme"){
					KlikZvuk.Play();
					Debug.Log("Otvori leaderboard za ovu igicu "+naziviLeaderboardova[KojaIgrica]);
					GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(KojaIgrica);

				}else if(posle=="RestartDugme"){
					KlikZvuk.Play();
					Application.LoadLevel(Application.loadedLevel);
				}else if(posle=="QuitDugme"){
					Time.timeScale=1;
					KlikZvuk.Play();
					loader.SetActive(true);
				}else if(posle=="DoubleCoinsDugme"){
					KlikZvuk.Play();
					if(GameObject.Find("Komunikacija")!=null){
						GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu", "double");
					}
				}
				
			}
			
		}
	}
	void OnApplicationPause(bool paused){
		if(Komunikacija.kupljenDoubleCoins){
			doubleDugme.SetActive(false);
		}else{
			doubleDugme.SetActive(true);
		}
	}
	/// <summary>
	/// Only names containing Dugme whose object has an Animator get the Kliknuo flag.
	/// </summary>
	void AnimateButton(string ime, bool pritisnuto){
		if(ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>()!=null){
			GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
		}
	}
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray, out hit, 30 )){
          return hit.transform.name;
       }
       return string.Empty;
	}
}
