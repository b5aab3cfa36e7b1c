/*
 * Runs a round game in which the Levo transform slides right and the Desno transform slides left,
 * and a tap on the left or right half of the screen makes that side's active part jump. Update
 * moves both sides and routes taps, and the first tap of a round starts ProveriSkok, which scores
 * a point if the two active parts have crossed. KrajJedne, sent by other objects, schedules Nova.
 * Nova clears the per-side tap counters and randomly picks a layout through PustiLevoVeliki or
 * PustiDesnoVeliki. Poginuo sets Kraj, which stops input and new rounds, then saves coins and the
 * high score and shows the end screen.
 */
using UnityEngine;
using System.Collections;

public class KontrolaWatchOut : MonoBehaviour {
	/// <summary>
	/// Each frame a moving side advances Brzina*deltaTime*Mnozi units, so at the start that is
	/// 0.06*50 = 3 units per second.
	/// </summary>
	private float Brzina=0.06f;
	private float Mnozi=50;
	public AudioSource SkupioCoinZvuk, GameOver, Jump;
	public SpriteRenderer Belo;
	public SpriteRenderer Sivo;
	public SpriteRenderer Belo2;
	public SpriteRenderer Sivo2;
	public GameObject PrvaPozadina, DrugaPozadina;
	public Color[] Boje;
	public TextMesh Brojka;
	public TextMesh BrojkaCoins;
	public TextMesh BrojkaCoinsFinal;
	/// <summary>
	/// Points this run; Poginuo credits the same number as coins, and it sets the delay in Nova and
	/// the speed step in ProveriSkok.
	/// </summary>
	private int broj=0;
	public Transform Levo;
	public Transform Desno;
	public GameObject[] Delovi;
	/// <summary>
	/// Taps used this round on each side, each capped at 1 by Update; both are cleared in Nova and
	/// PocniOpet.
	/// </summary>
	private int BrojKlikaLevo=0;
	private int BrojKlikaDesno=0;
	/// <summary>
	/// True after PustiLevoVeliki (Delovi[0] and Delovi[3] active), false after PustiDesnoVeliki
	/// (Delovi[1] and Delovi[2]); it picks which parts taps animate and which side keeps moving
	/// after death.
	/// </summary>
	private bool LevoVeliki=false;
	private bool Kraj=false;
	public GameObject KrajEkran;
	public TextMesh ScoreText;
	public TextMesh HighscoreText;
	/// <summary>
	/// PocniOpet does not reset it, so the colour sequence carries on across restarts.
	/// </summary>
	private int BojaPoRedu=0;
	bool prva=true;
	private string rez;
	private bool Pauza=false;
	public GameObject PauzaEkran;
	public GameObject HUD;
	public GameObject novcic;
	public GameObject Levo1, Levo2, Desno1, Desno2, zvezdice;
	public Transform coinHUDicon;

	void Start () {
		// PovecajWatchOut is sent only when an Achievements object exists in the scene.
		if(GameObject.Find("Achievements")!=null){
			GameObject.Find("Achievements").SendMessage("PovecajWatchOut");
		}
		// Random.Range with ints excludes 100, so 0..49 against 50..99 gives each layout an even
		// chance.
		if(Random.Range(0, 100)<50){
			PustiLevoVeliki();
		}else{
			PustiDesnoVeliki();
		}
	}


	/// <summary>
	/// Each call, every 5 points, moves to the next colour, so Boje[0] comes back only after the
	/// last one.
	/// </summary>
	public void PromeniBoju(){
		BojaPoRedu++;
		Belo.color=Boje[BojaPoRedu%Boje.Length];
	}


	/// <summary>
	/// TriggerMali sends this on contact. Points map one to one to coins: broj goes to the score
	/// label, the final-coins label and the static coin total, which is written to PlayerPrefs at
	/// once.
	/// </summary>
	public void Poginuo(){
		HUD.SetActive(false);
		Debug.Log("Kraj");
		GameOver.Play();
		Kraj=true;
		ScoreText.text=broj.ToString();
		BrojkaCoinsFinal.text=broj.ToString();
		CoinsKontroler.brojKoina+=broj;
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("OsvojioNovcice", broj);
		}
		PlayerPrefs.SetInt("brojKoina", CoinsKontroler.brojKoina);
		// A stored best is replaced only by a strictly higher score, and a first run stores its
		// score outright; in every branch the best value is what gets sent as ScoreZaWatchOut.
		// Example: with 12 stored and broj 9, the label shows and sends 12.
		if(PlayerPrefs.HasKey("HighScoreWatch")){
			if(PlayerPrefs.GetInt("HighScoreWatch")<broj){
				HighscoreText.text=broj.ToString();
				PlayerPrefs.SetInt("HighScoreWatch", broj);
				//submit
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("ScoreZaWatchOut", broj, SendMessageOptions.DontRequireReceiver);
				}
			}else{
				HighscoreText.text=PlayerPrefs.GetInt("HighScoreWatch").ToString();
				//submit
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("ScoreZaWatchOut", PlayerPrefs.GetInt("HighScoreWatch"), SendMessageOptions.DontRequireReceiver);
				}
			}
		}else{
			HighscoreText.text=broj.ToString();
			PlayerPrefs.SetInt("HighScoreWatch", broj);
			//submit
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("ScoreZaWatchOut", broj, SendMessageOptions.DontRequireReceiver);
			}
		}

		// Poginuo leaves Time.timeScale alone, so the scaled one-second wait in UpaliZadnji still
		// elapses before the end screen appears.
		StartCoroutine("UpaliZadnji");
	}
	IEnumerator UpaliZadnji(){
		yield return new WaitForSeconds(1);
		KrajEkran.SetActive(true);
	}

	/// <summary>
	/// Half a second after a round's first tap, this compares the x of whichever left part (Levo1
	/// or Levo2) and right part (Desno1 or Desno2) is active. A point needs the left one to lie
	/// right of the right one, meaning the two have passed each other.
	/// </summary>
	IEnumerator ProveriSkok(){
		yield return new WaitForSeconds(0.5F);
		if(!Kraj){
			bool poen=false;
				if(Levo1.activeInHierarchy){
					if(Desno1.activeInHierarchy){
						if(Levo1.transform.position.x>Desno1.transform.position.x){
							poen=true;
						}
					}else{
						if(Levo1.transform.position.x>Desno2.transform.position.x){ 
							poen=true;
						}
					}
				}else{
					if(Desno1.activeInHierarchy){
						if(Levo2.transform.position.x>Desno1.transform.position.x){
							 poen=true;
						}
					}else{
						if(Levo2.transform.position.x>Desno2.transform.position.x){
							 poen=true;
						}
					}
				}
				if(poen){
						// Toggling the coin off and on restarts it. Stopping Novcic first keeps an
						// earlier pending run from hiding the new coin early.
						novcic.SetActive(false);
						novcic.SetActive(true);
						StopCoroutine("Novcic");
						StartCoroutine("Novcic");
					broj++;
					if(broj%5==0){
						PromeniBoju();
					}
					//BRZINA !!!!
					if(broj<10){
						Brzina+=0.002F;
					}else if(broj<20){
						Brzina+=0.001F;
					}else{
						Brzina+=0.0005F;
					}
					Brojka.text=broj.ToString();
					BrojkaCoins.text=broj.ToString();
				}
			yield return new WaitForSeconds(0.5F);
		}
	}

	/// <summary>
	/// Fires half a second after a point, spawning the star effect at the coin's first child aimed
	/// at the HUD coin icon, then hiding the coin.
	/// </summary>
	IEnumerator Novcic(){
		yield return new WaitForSeconds(0.5F);
		SkupioCoinZvuk.Play();
		GameObject z=Instantiate(zvezdice);
		z.transform.position=novcic.transform.GetChild(0).transform.position;
		z.GetComponent<KretanjeZvezdica>().target=coinHUDicon.transform.position;
		novcic.SetActive(false);
	}
	void OnApplicationPause(bool paused){
		if(paused){
			if(!Kraj){
				if(!PauzaEkran.activeInHierarchy){
					Debug.Log("pauza");
					Pauza=true;
					Time.timeScale=0;
					PauzaEkran.SetActive(true);
					HUD.SetActive(false);
				}
			}
		}
	}
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(!Kraj){
				if(!PauzaEkran.activeInHierarchy){
					Debug.Log("pauza");
					Pauza=true;
					Time.timeScale=0;
					PauzaEkran.SetActive(true);
					HUD.SetActive(false);
				}
			}
		}
		if(Input.GetMouseButtonDown(0)){
			// Once both sides have jumped this round, every tap is ignored, the pause button
			// included, until Nova clears the counters.
			if(BrojKlikaLevo==1 && BrojKlikaDesno==1){

			}else{
				if(!Kraj){
					if(!PauzaEkran.activeInHierarchy){
						rez=RaycastFunct(Input.mousePosition); //vraca ime 
						if(rez=="PauzaDugme"){
							Debug.Log("pauza");
							Pauza=true;
							Time.timeScale=0;
							PauzaEkran.SetActive(true);
							HUD.SetActive(false);
						}else if(Camera.main.ScreenToWorldPoint(Input.mousePosition).x<0){
							if(BrojKlikaLevo==0){
								Jump.Play();
								KlikLevo();
								BrojKlikaLevo++;
								if(BrojKlikaDesno+BrojKlikaLevo==1){ //da pocne samo posle prvog toucha
									StartCoroutine("ProveriSkok");
								}
							}
						}else{
							if(BrojKlikaDesno==0){
								Jump.Play();
								KlikDesno();
								BrojKlikaDesno++;
								if(BrojKlikaDesno+BrojKlikaLevo==1){ //da pocne samo posle prvog toucha
									StartCoroutine("ProveriSkok");
								}
							}
						}
					}
				}
			}
		}
		// Nothing moves while the pause screen is up. The far targets of plus and minus 1000 make
		// MoveTowards act as a constant-speed slide.
		if(!PauzaEkran.activeInHierarchy){
			if(!Kraj){
				Levo.transform.position=Vector3.MoveTowards(Levo.transform.position, new Vector3(1000, Levo.transform.position.y, 0), Brzina*Time.deltaTime*Mnozi);
				Desno.transform.position=Vector3.MoveTowards(Desno.transform.position, new Vector3(-1000, Desno.transform.position.y, 0), Brzina*Time.deltaTime*Mnozi);
			}else{
				// After death only one side keeps sliding: Levo when LevoVeliki is true, otherwise
				// Desno.
				if(LevoVeliki){
					Levo.transform.position=Vector3.MoveTowards(Levo.transform.position, new Vector3(1000, Levo.transform.position.y, 0), Brzina*Time.deltaTime*Mnozi);
				}else{
					Desno.transform.position=Vector3.MoveTowards(Desno.transform.position, new Vector3(-1000, Desno.transform.position.y, 0), Brzina*Time.deltaTime*Mnozi);
				}
			}
		}
	}
	public void PocniOpet(){
		// Kraj must be cleared first because VratiPozicije does nothing while it is set; Brzina is
		// not reset here.
		Kraj=false;
		VratiPozicije();
		broj=0;
		Brojka.text="0";
		BrojKlikaLevo=0;
		BrojKlikaDesno=0;
	}
	public void KlikLevo(){
		Debug.Log("KlikLevo");
		if(LevoVeliki){
			Delovi[0].GetComponent<Animation>().Play("Skok");
		}else{
			 Delovi[1].GetComponent<Animation>().Play("Skok");
		}
	}
	public void KrajJedne(){
		if(!Kraj){
			StartCoroutine("Nova");
		}
	}

	/// <summary>
	/// The wait before the next round shrinks with score: under 5 points it is 0.5 s, under 10 it
	/// is 0.4 s, under 20 it is 0.3 s, and otherwise 0.2 s, so broj 12 waits 0.3 s. Kraj is checked
	/// again afterwards because death can come during the wait.
	/// </summary>
	IEnumerator Nova(){
		if(broj<5){
			yield return new WaitForSeconds(0.5F);
		}else if(broj<10){
			yield return new WaitForSeconds(0.4F);
		}else if(broj<20){
			yield return new WaitForSeconds(0.3F);
		}else{
			yield return new WaitForSeconds(0.2F);
		}
		if(!Kraj){
			BrojKlikaLevo=0;
			BrojKlikaDesno=0;
			if(Random.Range(0, 100)<50){
				PustiLevoVeliki();
			}else{
				PustiDesnoVeliki();
			}
		}
	}

	/// <summary>
	/// Animates the active right part, Delovi[3] under LevoVeliki and Delovi[2] otherwise, matching
	/// the sets that PustiLevoVeliki and PustiDesnoVeliki switch on.
	/// </summary>
	public void KlikDesno(){
		if(LevoVeliki){
			Delovi[3].GetComponent<Animation>().Play("Skok");
		}else{
			Delovi[2].GetComponent<Animation>().Play("Skok");
		}
	}

	/// <summary>
	/// Skipped once Kraj is set, so the positions at death are kept.
	/// </summary>
	public void VratiPozicije(){
		if(!Kraj){
			Delovi[0].transform.localPosition=new Vector3(-2.55F, 0, 0);
			Delovi[1].transform.localPosition=new Vector3(-2.55F, 0, 0);
			Delovi[2].transform.localPosition=new Vector3(2.55F, 0, 0);
			Delovi[3].transform.localPosition=new Vector3(2.55F, 0, 0);
			Levo.transform.localPosition=new Vector3(-10, 1.01F, 0);
			Desno.transform.localPosition=new Vector3(-10, 1.01F, 0);
		}
	}

	/// <summary>
	/// Resets positions before swapping the active pair, so each round starts from the same layout.
	/// </summary>
	public void PustiDesnoVeliki(){
		LevoVeliki=false;
		VratiPozicije();
		Delovi[0].SetActive(false);
		Delovi[1].SetActive(true);
		Delovi[2].SetActive(true);
		Delovi[3].SetActive(false);
	}

	public void PustiLevoVeliki(){
		LevoVeliki=true;
		VratiPozicije();
		Delovi[0].SetActive(true);
		Delovi[1].SetActive(false);
		Delovi[2].SetActive(false);
		Delovi[3].SetActive(true);
	}
	/// <summary>
	/// Returns the name of the first collider within 30 units along the camera ray under the screen
	/// point, or an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray, out hit, 30 )){
          return hit.transform.name;
       }
       return string.Empty;
	}

}
