/*
 * Runs the bathroom step of the tutorial. On start it logs the step once, stores the soap and
 * shower rest positions, and plays a toilet sequence that locks the soap and shower for about 7.8
 * s. Dragging the soap over the avatar spawns foam under drzacPene; releasing with any foam marks
 * the avatar soaped and points to the shower. Dragging the shower while soaped reports washing,
 * and a release with no foam children left finishes the step and reveals the bedroom button.
 * Pressing that button deactivates this object, and OnDisable switches to SledeciEkran.
 */
using UnityEngine;
using System.Collections;


public class SobaKupatiloTutorijal : MonoBehaviour {

	public GameObject SledeciEkran;
	public GameObject dugmeZaSobu;
	public GameObject EkranZaSobu;


	public GameObject porukaBubbleSapun;
	public GameObject porukaBubbleTus;
	public GameObject rukaSapun;
	public GameObject rukaTus;
	private bool PoceoVrata;



	public GameObject dugmeSpavaca;
	public GameObject porukaBubbleSpavaca;
	public GameObject rukaSpavaca;
	/// <summary>
	/// True for the whole toilet sequence; while it is set, soap and shower presses and 3D clicks
	/// are ignored.
	/// </summary>
	bool piskiTrenutno;
	bool kakiTrenutno;


	public KontrolaAnimacijaAvatara kontrolaAnimacija;

	public Camera HudCamera;

	string rez2dKamera;
	string rez3dKamera;

	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;

	float Sirina;
	bool drziPristisnuto = false;
	bool PoceoTush;
	bool PoceoSapun;
	public Transform sapunTransform;
	public Transform tusTransform;
	public GameObject penaPrefab;
	public GameObject tushEfekat;
	public GameObject mehuriciParticlePrefab;
	Vector3 pocetnaPozSapun;
	Vector3 pocetnaPozTus;
	/// <summary>
	/// Counts the frames the soap spent inside the foam area during the current drag; reset on each
	/// new soap press.
	/// </summary>
	int brojacPena;
	public Transform drzacPene;
	public Transform ceoAvatar;
	/// <summary>
	/// Set when a soap drag leaves foam; cleared only when a shower pass finishes with no foam
	/// children left.
	/// </summary>
	bool nasapunjan = false;

	/// <summary>
	/// Limits the soap sound to one start per 0.1 s, re-enabled by MozeOpetZvukSapun.
	/// </summary>
	bool mozeZvukSapun = true;

	/// <summary>
	/// Timeline: the poo flag clears 3 s after start and the dirty flag is set 4 s later.
	/// PrikaziZaSapunjanje runs 0.8 s after that, so interaction unlocks about 7.8 s in.
	/// </summary>
	IEnumerator Pishanje() {
		piskiTrenutno = true;
		Debug.Log("piski");
		kontrolaAnimacija.PiskiTutorijal();
		yield return new WaitForSeconds(3);
		EnergyKontroler.kakiMuSe = false;
		yield return new WaitForSeconds(4);
		EnergyKontroler.prljavJe = true;
		kakiTrenutno = false;
		Invoke ("PrikaziZaSapunjanje", 0.8f);
	}

	void PrikaziZaSapunjanje () {
		porukaBubbleSapun.SetActive(true);
		rukaSapun.SetActive(true);
		piskiTrenutno = false;
	}

	void Start() {

		if (!PlayerPrefs.HasKey("tutkorak5")) {
			PlayerPrefs.SetString("tutkorak5","aa");

			if(GameObject.Find("Komunikacija")!=null)
				{
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "Tutorijal:Korak5PresaoUwc");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "Tutorijal:Korak5PresaoUwc");
				}


		}





		EnergyKontroler.pishkiMuSe = false;
		EkranZaSobu.SetActive(true);
		// Local positions are saved so each drag can snap the item back on release.
		pocetnaPozSapun = sapunTransform.localPosition;
		pocetnaPozTus = tusTransform.localPosition;
		ceoAvatar.localPosition = new Vector3(-0.0325f, 0.0005f, -0.1335f);
		kontrolaAnimacija.ZaustaviCekanje();

		StartCoroutine ("Pishanje");
	}

	/// <summary>
	/// Ends the step: plays sound 1, activates the next screen, and hides this room and the bedroom
	/// hint.
	/// </summary>
	void OnDisable () {
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);

		SledeciEkran.SetActive (true);
		EkranZaSobu.SetActive(false);

		rukaSpavaca.SetActive(false);
	
	}



	void Update() {

		if (Input.GetMouseButtonDown(0)) {

			PozicijaMisPocetna = Input.mousePosition;

			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			if (rez2dKamera == string.Empty) {

				// Soap and shower are grabbed by their 3D collider names, and only once the toilet
				// sequence has ended.
				if (rez3dKamera == "SapunCeo" && !piskiTrenutno) {
					
					
					rukaSapun.SetActive (false);
					PoceoSapun = true;
					brojacPena = 0;
					kontrolaAnimacija.PustiSapun ();


				}
				else if(rez3dKamera=="TushCeo" && !piskiTrenutno){
					PoceoTush = true;
					rukaTus.SetActive(false);
					tushEfekat.SetActive(true);
					kontrolaAnimacija.PustiTush();
					// Washing is reported only when the avatar already carries foam.
					if(nasapunjan){
						GameObject.Find ("KontrolaEnergijeTutorijal").SendMessage ("KrecePranje");
					}

				}
			} else {

				AnimateButton (rez2dKamera, true);
			}

		}

		if (PoceoSapun) {
			// Keeps the soap under the pointer, 0.22 units in front of the main camera.
			sapunTransform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.22f));
			Quaternion uglovi;
			// The target yaw depends on local x: between -0.008 and 0.008 it faces front, below
			// that it turns to -65, and otherwise it turns to 15. An x of exactly -0.008 gets 15.
			// Lerping by 0.1 each frame eases toward the target.
			if(sapunTransform.localPosition.x < 0.008f && sapunTransform.localPosition.x > -0.008f){
				uglovi = Quaternion.Euler(0, 0, 0);
			}else if(sapunTransform.localPosition.x < -0.008f){
				uglovi = Quaternion.Euler(0, -65, 0);
			}else{
				uglovi = Quaternion.Euler(0, 15, 0);
				
			}
			sapunTransform.rotation = Quaternion.Lerp(sapunTransform.rotation, uglovi,0.1f);
			
			
			// The foam area in local space is x in (-0.02, 0.02) and y in (-0.025, 0.05). Every
			// frame inside it spawns one foam instance, so a slow drag leaves many.
			if(sapunTransform.localPosition.x > -0.02f && sapunTransform.localPosition.x < 0.02f && sapunTransform.localPosition.y > -0.025f && sapunTransform.localPosition.y < 0.05f){
				brojacPena++;
				if(mozeZvukSapun){
					mozeZvukSapun = false;
					GameObject.Find ("ZvuciSve").SendMessage ("PrekiniPaPustiZvuk", 32);
					Invoke("MozeOpetZvukSapun", 0.1f);
				}
				// Foam is pushed 0.025–0.03 further in z than the soap, takes the soap's target
				// rotation and gets a random uniform scale of 0.016–0.02.
				GameObject pomPena = Instantiate(penaPrefab, new Vector3(sapunTransform.position.x,sapunTransform.position.y,sapunTransform.position.z + Random.Range(0.025f, 0.03f)), uglovi);
				pomPena.transform.parent = drzacPene;
				float random = Random.Range(0.016f, 0.02f);
				pomPena.transform.localScale = new Vector3(random, random, random);
			}
		}

		if (PoceoTush) {

			// The shower follows the pointer at depth 0.248. Its local height is then clamped to
			// 0.1–0.14 and its local depth fixed at 0.16.
			tusTransform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.248f));
			tusTransform.localPosition = new Vector3(tusTransform.localPosition.x, Mathf.Clamp(tusTransform.localPosition.y, 0.1f, 0.14f), 0.16f);
		}

		// This release block runs after the drag blocks, so on the release frame the soap may
		// still spawn foam before it is reset.
		if (Input.GetMouseButtonUp(0)) {
			PozicijaMisKrajnja = Input.mousePosition;

			string rezKrajnji2d = RaycastFunct2DCamera (Input.mousePosition);
			string rezKrajnji3d = RaycastFunct3DCamera (Input.mousePosition);

			drziPristisnuto = false;

			if (rez2dKamera == string.Empty) {

				if (PoceoSapun) {
					GameObject.Find ("ZvuciSve").SendMessage ("ZaustaviLoop", 32);
					PoceoSapun = false;
					sapunTransform.localPosition = pocetnaPozSapun;

					// A drag that never entered the foam area leaves brojacPena at 0, so the soap
					// hint returns instead of the shower hint.
					if (brojacPena > 0) {
						
						rukaTus.SetActive (true);
						nasapunjan = true;
						GameObject.Find ("KontrolaEnergijeTutorijal").SendMessage ("Nasapunjan");
					} else {
						rukaSapun.SetActive (true);
					}
					kontrolaAnimacija.PustiIdle ("zavrshio sapun");
				}
				else if (PoceoTush) {
					Debug.Log("zavrshi tus");
					PoceoTush = false;
					GameObject.Find ("ZvuciSve").SendMessage ("ZaustaviLoop", 31);
					tushEfekat.SetActive(false);
					tusTransform.localPosition = pocetnaPozTus;
					// Finishing needs both a prior soaping and no children under drzacPene;
					// nothing in this class removes foam children.
					if(nasapunjan && drzacPene.childCount == 0){


						if (!PlayerPrefs.HasKey("tutkorak6")) {
							PlayerPrefs.SetString("tutkorak6","aa");

							if(GameObject.Find("Komunikacija")!=null)
							{
							GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "Tutorijal:Korak6OpraoGa");
							GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "Tutorijal:Korak6OpraoGa");
							}


						}


						
						StartCoroutine("PrikaziZaSpavacu");
						nasapunjan = false;
						GameObject.Find ("KontrolaEnergijeTutorijal").SendMessage ("Opran");
					}
					else{
						// Otherwise the shower hint is hidden; PustiOpraoSiGa plays in either
						// case.
						rukaTus.SetActive(false);
					}
					kontrolaAnimacija.PustiOpraoSiGa();
				}
				else if (PoceoVrata) {
					PoceoVrata = false;
				}
				else{
					// A 3D click needs the same object at press and release, with no toilet
					// sequence running.
					if(rez3dKamera == rezKrajnji3d && !piskiTrenutno){
						KlikNa3DObjekat (rezKrajnji3d);
					}
				}


			} else {
				AnimateButton(rez2dKamera, false);
				if (rez2dKamera == rezKrajnji2d) {
					KlikNa2DObjekat (rezKrajnji2d);
				}
			}

		}
	}

	void MozeOpetZvukSapun(){
		mozeZvukSapun = true;
	}

	void AnimateButton(string ime, bool pritisnuto){
		if (ime.Contains ("Dugme")) {

			if (GameObject.Find (ime).GetComponent<Animator> () != null)
				GameObject.Find (ime).GetComponent<Animator> ().SetBool ("Kliknuo", pritisnuto);
		}

	}

	/// <summary>
	/// Hides the soap bubble and raises the tired flag, then after 1.8 s shows the bedroom button
	/// and 0.2 s later its bubble and hand.
	/// </summary>
	IEnumerator PrikaziZaSpavacu() {
		porukaBubbleSapun.SetActive(false);
		EnergyKontroler.umoranJe = true;
		yield return new WaitForSeconds(1.8f);
		dugmeSpavaca.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		porukaBubbleSpavaca.SetActive(true);
		rukaSpavaca.SetActive(true);
	
	

	}





	void KlikNa3DObjekat(string imeObjekta){
		
	}


	void KlikNa2DObjekat(string imeObjekta){
		
		// Deactivation triggers OnDisable, which performs the room change.
		if (imeObjekta == "SpavacaSobaDugme") {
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
	/// Same test through Camera.main; its result identifies the soap and shower.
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
