/*
 * Shows a dialog that offers a locked item at a raised price and handles its close and buy
 * buttons. The public static fields must describe the item before the dialog is enabled, because
 * OnEnable reads them to compute and show the price. Buying checks coins through kontrolaNovcica
 * and then either forwards the purchase to the matching room's dress object or opens the
 * not-enough-coins dialog. Any hiding of the object, whatever the path, notifies the parent from
 * OnDisable.
 */
using UnityEngine;

public class LockedUntilDijalog : MonoBehaviour {

	public Camera HudCamera;
	string rez2dKamera;

	/// <summary>
	/// Static, so these keep the last item written by any caller until they are overwritten.
	/// </summary>
	public static tipItemaKojiSeKupuje tipKupovine;
	public static int redBrojItema;
	public static int originalnaCenaItema;
	public static int levelItema;

	public TextMesh aktuelnaCenaText;
	int aktuelnaCena;

	public CoinsKontroler kontrolaNovcica;


	public GameObject dnevnaDress;
	public GameObject kuhinjaDress;
	public GameObject kupatiloDress;
	public GameObject spavacaDress;
	public GameObject outfitDress;

	int povecanjeCene = 2000;

	void OnEnable(){
		// The shown price is the original plus povecanjeCene: an item at 500 shows 2500.
		aktuelnaCena = originalnaCenaItema + povecanjeCene;
		aktuelnaCenaText.text = aktuelnaCena.ToString ();
	}

	void OnDisable () {
		// Runs on every close path (Escape, close button, buy), so the parent always hears that
		// the dialog ended.
		transform.parent.SendMessage("UgasioSeDijalog");
	}


	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			this.gameObject.SetActive (false);
		}
		
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimateButton (rez2dKamera, true);

		} else if (Input.GetMouseButtonUp (0)) {
			
			string zavrsniRayc = RaycastFunct2DCamera (Input.mousePosition);
			AnimateButton (rez2dKamera, false);
			// Unlike the scrolling screens there is no time limit: any release over the pressed
			// object counts as a click.
			if (rez2dKamera == zavrsniRayc ) {
				KlikNa2DObjekat (zavrsniRayc);	
			}
		}
	}

	void AnimateButton(string ime,bool pritisnuto){
		// Only names containing Dugme are animated; the empty name from a missed raycast skips
		// this.
		if (ime.Contains ("Dugme")) {
			if (GameObject.Find (ime).GetComponent<Animator> () != null) {
				GameObject.Find (ime).GetComponent<Animator> ().SetBool ("Kliknuo", pritisnuto);
			}

		}	
	}

	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "xDugme") {
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk",1);
			this.gameObject.SetActive (false);
		}else if(imeObjekta=="BuyNowDugme"){
			Debug.Log ("kupi skuplje");
			if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina (aktuelnaCena)) {
				KupioItem ();
			} else {
				GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk",1);
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliNotEnoughCoinsDijalog");
			}
			// The dialog closes whether or not the purchase went through.
			this.gameObject.SetActive (false);
		}
	}

	void KupioItem(){

		// Wall, floor and similar types of each room go to that room's dress object; any type not
		// listed falls through to outfitDress.
		if (tipKupovine == tipItemaKojiSeKupuje.dnevnaZid || tipKupovine == tipItemaKojiSeKupuje.dnevnaPod || tipKupovine == tipItemaKojiSeKupuje.dnevnaTepih) {
			dnevnaDress.SendMessage ("KupioJeEksterno");
		} else if (tipKupovine == tipItemaKojiSeKupuje.kuhinjaZid || tipKupovine == tipItemaKojiSeKupuje.kuhinjaStoljnjak || tipKupovine == tipItemaKojiSeKupuje.kuhinjaFrizider) {
			kuhinjaDress.SendMessage ("KupioJeEksterno");
		} else if (tipKupovine == tipItemaKojiSeKupuje.kupatiloZid || tipKupovine == tipItemaKojiSeKupuje.kupatiloPlocice || tipKupovine == tipItemaKojiSeKupuje.kupatiloTepih || tipKupovine == tipItemaKojiSeKupuje.kupatiloVrata) {
			kupatiloDress.SendMessage ("KupioJeEksterno");
		} else if (tipKupovine == tipItemaKojiSeKupuje.spavacaZid || tipKupovine == tipItemaKojiSeKupuje.spavacaPosteljina || tipKupovine == tipItemaKojiSeKupuje.spavacaLampa) {
			spavacaDress.SendMessage ("KupioJeEksterno");
		} else {
			outfitDress.SendMessage ("KupioJeEksterno");
		}
	}

	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hitt;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hitt, 30)) {
			return hitt.transform.name;
		}
		return string.Empty;
	}
}
