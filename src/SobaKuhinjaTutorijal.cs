/*
 * Runs the kitchen step of the tutorial. On start it logs the step once, places the avatar and,
 * after 0.5 s, shows a feed-me bubble and hand. Pressing a HUD object whose name contains "Hrana"
 * picks that food up. While it is held, the food follows the pointer, a waving sound plays on fast
 * movement, and Animator floats turn the avatar's head toward it. On release, food within 0.7
 * units of the mouth is eaten, energy is added and the bathroom hint appears; otherwise the food
 * goes back to where it was picked up. Pressing the bathroom button deactivates this object, and
 * OnDisable switches to SledeciEkran.
 */
using UnityEngine;
using System.Collections;


public class SobaKuhinjaTutorijal : MonoBehaviour {




	public GameObject SledeciEkran;
	public GameObject dugmeZaSobu;
	public GameObject EkranZaSobu;


	public GameObject porukaBubble;
	public GameObject rukaFeedMe;


	public GameObject dugmeKupatilo;
	public GameObject porukaBubbleKupatilo;
	public GameObject rukaKupatilo;

	public AudioSource zvukMahanjeHranom;

	public KontrolaAnimacijaAvatara kontrolaAnimacija;

	public Camera HudCamera;

	string rez2dKamera;
	string rez3dKamera;



	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;

	float Sirina;
	bool drziPristisnuto = false;
	bool poceoHrana;
	Vector3 pocetnaPozHrana;
	float razdaljinaOdUsta;
	public Transform pozicijaUsta;
	Transform hranaJedna;
	/// <summary>
	/// Speed threshold for the waving sound, in the units computed in Update.
	/// </summary>
	float granica = 1;
	public Animator avatarAnim;
	public Transform ceoAvatar;
	/// <summary>
	/// Stops the waving sound restarting every frame while the food stays fast; it clears only once
	/// speed falls below granica.
	/// </summary>
	bool prekoGranice;
	float brzinaKretanja;
	public UnityEngine.Audio.AudioMixer mixer;
	void Start() {


		if (!PlayerPrefs.HasKey("tutkorak3")) {
			PlayerPrefs.SetString("tutkorak3","aa");

			if(GameObject.Find("Komunikacija")!=null)
				{
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "Tutorijal:Korak3PresaoUKuhinju");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "Tutorijal:Korak3PresaoUKuhinju");

				}


		}




		EkranZaSobu.SetActive(true);
		ceoAvatar.localPosition = new Vector3(-0.015f, 0.007f, -0.1335f);
		dugmeZaSobu.SetActive(true);

		StartCoroutine("Pocetak");
		kontrolaAnimacija.ZaustaviCekanje();
		kontrolaAnimacija.PustiIdle("pocetak kuhinja");
	}

	/// <summary>
	/// Ends the step: hides this room, activates the next screen and hides the bathroom hint, with
	/// any exception swallowed.
	/// </summary>
	void OnDisable () {
		try {
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			EkranZaSobu.SetActive(false);
			SledeciEkran.SetActive (true);
			rukaKupatilo.SetActive(false);
		}
		catch(System.Exception e){

		}
	}



	IEnumerator Pocetak() {

		yield return new WaitForSeconds(0.5f);
		porukaBubble.SetActive(true);
		rukaFeedMe.SetActive(true);
	}







	void Update () {
		if (Input.GetMouseButtonDown(0)) {

			PozicijaMisPocetna = Input.mousePosition;

			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);


				if(rez2dKamera==string.Empty){

			} else {
					
					// Food is recognised by name on the HUD ray; any other HUD hit is treated as a
					// button.
					if(rez2dKamera.Contains("Hrana")){

						rukaFeedMe.SetActive(false);
						PoceoJeHranu();
						poceoHrana = true;

					}
					else
						AnimateButton (rez2dKamera, true);
				}


			} 

		// This block runs after the press handling, so hranaJedna is already set on the frame the
		// drag begins. It also runs before the release handling, so the final distance is measured
		// at the release position.
		if(poceoHrana){
			Vector3 poslednjaPoz = hranaJedna.position;
			hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
			// Speed is 0.05 times the distance per second. For example, moving 0.6 units in a 0.02
			// s frame gives 0.05 × 0.6 / 0.02 = 1.5, above granica 1, so the sound plays if it is
			// idle.
			brzinaKretanja = 0.05f * Vector3.Distance(hranaJedna.position, poslednjaPoz)/Time.deltaTime;
			if(!prekoGranice){
				if(brzinaKretanja > granica && !zvukMahanjeHranom.isPlaying){
					zvukMahanjeHranom.Play();
					prekoGranice = true;
				}

			}else{
				if(brzinaKretanja < granica){
					prekoGranice = false;
				}
			}

			Vector2 usta = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);

			// Input.mousePosition has z 0, so this point is taken at depth 0 rather than the
			// 10-unit depth used for the food; only its x and y are used.
			Vector3 posle = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 mis = new Vector2(posle.x, posle.y);
			float razX = mis.x - usta.x;
			float razY = mis.y - usta.y;

			razdaljinaOdUsta = Vector2.Distance(usta, mis);

			// Offsets are divided by 1.5, with the horizontal sign flipped. Food 0.75 right of the
			// mouth gives -0.5 horizontally.
			avatarAnim.SetFloat("PozicijaGlaveVodoravno", razX/-1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno", razY/1.5f);
		}

		if(Input.GetMouseButtonUp(0)){

			PozicijaMisKrajnja = Input.mousePosition;

			string rezKrajnji2d = RaycastFunct2DCamera (Input.mousePosition);
			string rezKrajnji3d = RaycastFunct3DCamera (Input.mousePosition);


			drziPristisnuto = false;

			// A release that ends a drag is never also treated as a button click.
			if(poceoHrana){


				poceoHrana = false;
				ZavrshioJeHranu();

			}else{
				if (rez2dKamera == string.Empty) {
					
					
				} else{
					AnimateButton(rez2dKamera, false);
					if (rez2dKamera == rezKrajnji2d) {
						KlikNa2DObjekat (rezKrajnji2d);
					}
				}
			}
		}
	}



	void AnimateButton(string ime, bool pritisnuto){
		if (ime.Contains ("Dugme")) {

			if (GameObject.Find (ime).GetComponent<Animator> () != null)
				GameObject.Find (ime).GetComponent<Animator> ().SetBool ("Kliknuo", pritisnuto);
		}

	}



	/// <summary>
	/// Stops the idle wait, sets BrojAnimacije, and remembers the held food and its world position
	/// so a miss can put it back.
	/// </summary>
	void PoceoJeHranu(){
		kontrolaAnimacija.ZaustaviCekanje();
		avatarAnim.SetInteger("BrojAnimacije", 58);
		Debug.Log("PoceoJeHranu");
		hranaJedna = GameObject.Find(rez2dKamera).transform;
		pocetnaPozHrana = hranaJedna.position;
	}

	void ZavrshioJeHranu(){
		Debug.Log("razdaljina je: "+ razdaljinaOdUsta);
		// The x/y distance from the last drag frame decides the outcome: 0.5 feeds the avatar,
		// while 0.8 puts the food back and shows the hint hand again.
		if(razdaljinaOdUsta < 0.7f){
			if (!PlayerPrefs.HasKey("tutkorak4")) {
				PlayerPrefs.SetString("tutkorak4","aa");

				if(GameObject.Find("Komunikacija")!=null)
				{
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "Tutorijal:Korak4NahranioGa");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "Tutorijal:Korak4NahranioGa");

				}


			}
			// Adds 100 through the tutorial energy object, then hides the eaten food so the HUD
			// ray can no longer pick it up.
			GameObject.Find("KontrolaEnergijeTutorijal").SendMessage("DodajEnergijuKuhinja", 100);
			kontrolaAnimacija.PojeoHranu();
			hranaJedna.gameObject.SetActive(false);
			StartCoroutine("PrikaziZaKupatilo");

		}else{
			kontrolaAnimacija.PustiIdle("hrana");
			hranaJedna.position = pocetnaPozHrana;
			Debug.Log("NijePojeoHranu");
			rukaFeedMe.SetActive(true);

		}
	}


	/// <summary>
	/// Clears hunger and raises the poo flag, then after 1.2 s reveals the bathroom button and 0.2
	/// s later its bubble and hand.
	/// </summary>
	IEnumerator PrikaziZaKupatilo() {
		porukaBubble.SetActive(false);
		EnergyKontroler.gladanJe = false;
		EnergyKontroler.kakiMuSe = true;
		yield return new WaitForSeconds(1.2f);
		dugmeKupatilo.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		porukaBubbleKupatilo.SetActive(true);
		rukaKupatilo.SetActive(true);
	



	}





	void KlikNa3DObjekat(string imeObjekta){
		
	}


	void KlikNa2DObjekat(string imeObjekta){
		
		// Deactivation triggers OnDisable, which performs the room change.
		if (imeObjekta == "KupatiloSobaDugme") {
			this.gameObject.SetActive(false);
		}
		
	}
	
	
	/// <summary>
	/// Returns the first collider name within 30 units on the HudCamera ray, or an empty string.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach){
		
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast(ray, out hit, 30f))   
		{
			return hit.transform.name;	
		}
		return string.Empty;
	}
	
	
	/// <summary>
	/// Same test through Camera.main.
	/// </summary>
	private string RaycastFunct3DCamera(Vector3 tach){
		
		RaycastHit hit;
		
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast(ray, out hit, 30f))   
		{
			return hit.transform.name;	
		}
		return string.Empty;
	}
	
}
