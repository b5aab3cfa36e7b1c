/*
 * Runs the living-room step of the tutorial. On start it records the step once in PlayerPrefs,
 * clears the EnergyKontroler need flags and, after 0.5 s, shows a speech bubble and a pointing
 * hand. Each mouse press is classified by two raycasts: one through HudCamera for buttons and one
 * through the main camera for the avatar's colliders. Holding on the belly or head collider for
 * 0.1 s starts tickling through kontrolaAnimacija, and releasing ends it. Once
 * ZavrsiStomakGolicanje is called, the kitchen button, bubble and hand appear; pressing that
 * button deactivates this object, and OnDisable swaps in SledeciEkran.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class SobaDnevnaTutorijal : MonoBehaviour {

	public GameObject SledeciEkran;
	public GameObject dugmeZaSobu;
	public GameObject EkranZaSobu;
	/// <summary>
	/// Static so other scripts can read it; set while tickling and cleared on release or when the
	/// step finishes.
	/// </summary>
	public static bool mazisGa = false;

	public GameObject porukaBubble;
	public GameObject rukaPetMe;

	public GameObject dugmeKuhinja;
	public GameObject porukaBubbleKuhinja;
	public GameObject rukaKuhinja;
	private bool zavrshioSaDnevnu = false;


	public KontrolaAnimacijaAvatara kontrolaAnimacija;

	public Camera HudCamera;

	string rez2dKamera;
	string rez3dKamera;


	bool PoceoStomak;
	bool PoceoSwipe;
	bool PoceoGlava;

	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;

	float Sirina;
	bool drziPristisnuto = false;
	bool zavrsio = false;

	void Start() {

		// The PlayerPrefs key is a once-only marker, so the analytics events go out only the first
		// time this step starts on a device.
		if (!PlayerPrefs.HasKey("tutkorak1")) {
			PlayerPrefs.SetString("tutkorak1","aa");

			if(GameObject.Find("Komunikacija")!=null)
				{
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "Tutorijal:Korak1PoceoTutorijal");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "Tutorijal:Korak1PoceoTutorijal");

				}


		}	


		// All need flags are cleared so no other need competes with the petting request.
		EnergyKontroler.pishkiMuSe = false;
		EnergyKontroler.kakiMuSe = false;
		EnergyKontroler.umoranJe = false;	
		EnergyKontroler.gladanJe = false;
		EnergyKontroler.smorenJe = false;


		dugmeZaSobu.SetActive(true);

		EkranZaSobu.SetActive(true);

		StartCoroutine("Pocetak");
	}

	/// <summary>
	/// Deactivating this object is how the step ends: the handler hides this room, activates the
	/// next screen and hides the kitchen hint. Any exception, for example when no ZvuciSve object
	/// is found, is swallowed, and the remaining lines of the block are skipped.
	/// </summary>
	void OnDisable () {
		try {
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			EkranZaSobu.SetActive(false);
			SledeciEkran.SetActive (true);
			rukaKuhinja.SetActive(false);
		}
		catch(System.Exception e){

		}
	}



	IEnumerator Pocetak() {

		yield return new WaitForSeconds(0.5f);
		porukaBubble.SetActive(true);
		rukaPetMe.SetActive(true);
	}



	void Update () {
		if (Input.GetMouseButtonDown(0)) {

			PozicijaMisPocetna = Input.mousePosition;

			// The HUD result is checked first, so a button hit takes priority over whatever lies
			// under it in the 3D scene.
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			Debug.Log("dole klik: 2d: "+rez2dKamera+" 3d: "+rez3dKamera);

			if(rez2dKamera==string.Empty){
				// The coroutine decides after 0.1 s whether this press is a hold.
				if (rez3dKamera == "StomakColl") {
					StartCoroutine ("ProveriSwipeStomaka");
						drziPristisnuto = true;
				} else if(rez3dKamera=="GlavaColl"){
						drziPristisnuto = true;
						StartCoroutine ("ProveriSwipeStomaka");
						PoceoGlava = true;
				} 
					
				} else {
				AnimateButton (rez2dKamera, true);
			}

			

		} else if (Input.GetMouseButtonUp(0)) {
			PozicijaMisKrajnja = Input.mousePosition;

			string rezKrajnji2d = RaycastFunct2DCamera (Input.mousePosition);
			string rezKrajnji3d = RaycastFunct3DCamera (Input.mousePosition);

			Debug.Log("gore klik: 2d: "+rezKrajnji2d+" 3d: "+rezKrajnji3d);

			drziPristisnuto = false;

			// Uses the press-time HUD hit, so a press that began on a button is handled as a
			// button even if released over the avatar.
			if(rez2dKamera==string.Empty){
				if (PoceoStomak) {
					KrajMazenja ();
				} else {

					// A 3D click counts only when press and release hit the same object name.
					if(rez3dKamera==rezKrajnji3d){
						KlikNa3DObjekat (rezKrajnji3d);
					}
				
				}
					
			}else{
				AnimateButton(rez2dKamera, false);
				// A button fires only if released on the same button, so sliding off cancels it.
				if(rez2dKamera==rezKrajnji2d){
					KlikNa2DObjekat (rezKrajnji2d);
				}
			}

		}
	}



	/// <summary>
	/// Only names containing "Dugme" get the pressed animation, and the object is looked up again
	/// by name, so it must be active and uniquely named.
	/// </summary>
	void AnimateButton(string ime, bool pritisnuto){
		if (ime.Contains ("Dugme")) {
			
			if(GameObject.Find(ime).GetComponent<Animator>() != null){
				GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
			}
		}

	}

	bool IspitivanjeSvajpa(){
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/2) {
			return true;
		} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/2) {
			return true;
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/2) {
			return true;
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/2) {
			return true;
		}
		return false;
	}


	void KlikNa3DObjekat(string imeObjekta){

	}


	void KlikNa2DObjekat(string imeObjekta){

		// Deactivating this object triggers OnDisable, which performs the room change.
		if (imeObjekta == "KuhinjaSobaDugme") {
			this.gameObject.SetActive(false);
		}

	}



	/// <summary>
	/// Switches the need flags from bored to hungry, then reveals the kitchen button and, 0.2 s
	/// later, the kitchen bubble and hand in place of the petting bubble.
	/// </summary>
	IEnumerator PrikaziZaKuhinju() {
		EnergyKontroler.smorenJe = false;
		EnergyKontroler.gladanJe = true;
		yield return new WaitForSeconds(0.2f);
		dugmeKuhinja.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		porukaBubble.SetActive(false);
		porukaBubbleKuhinja.SetActive(true);
		rukaKuhinja.SetActive(true);



	}


	/// <summary>
	/// Example: a press on StomakColl released after 0.05 s has already cleared drziPristisnuto, so
	/// nothing starts. One held past 0.1 s starts tickling and clears PoceoGlava.
	/// </summary>
	IEnumerator ProveriSwipeStomaka(){
		yield return new WaitForSeconds (0.1f);
		if (drziPristisnuto) {
			Debug.Log("golicanje");
			PoceoStomak = true;
			PoceoGlava = false;
			PoceoStomakGolicanje ();

		}
	}


	/// <summary>
	/// zavrsio is reset here so that a new stroke can complete the step again through
	/// ZavrsiStomakGolicanje.
	/// </summary>
	void PoceoStomakGolicanje(){
		zavrsio = false;
		rukaPetMe.SetActive(false);
			mazisGa = true;

			Debug.Log("Poceo stomak PREDE");
			PoceoStomak = true;
			kontrolaAnimacija.PoceoGolicanje ();
		
	}
	public void KrajMazenja() {

			mazisGa = false;
			Debug.Log("Zavrshio stomak PREDE");
			PoceoStomak = false;
				kontrolaAnimacija.ZavrshioGolicanje ();
		
	}
		

	/// <summary>
	/// The zavrsio guard means repeated calls during one stroke start PrikaziZaKuhinju only once.
	/// </summary>
	public void ZavrsiStomakGolicanje () {


		if (!PlayerPrefs.HasKey("tutkorak2")) {
			PlayerPrefs.SetString("tutkorak2","aa");
			if(GameObject.Find("Komunikacija")!=null){
				
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "Tutorijal:Korak2MazioGa");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "Tutorijal:Korak2MazioGa");
				
			}
		}



			if(!zavrsio){
		zavrsio = true;
			mazisGa = false;
			StartCoroutine("PrikaziZaKuhinju");
			}
	}
		

	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the HudCamera ray through
	/// the screen point, or an empty string when nothing is hit.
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
	/// Same test as the HUD version, through Camera.main.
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
