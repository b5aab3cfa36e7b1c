/*
 * Runs the first rating dialog: a mood prompt with sad, normal and happy buttons plus a close
 * button. A press animates buttons whose names contain Dugme, and a release over the same object
 * handles the click. Sad, Normal and close play a sound and hide the dialog, while Happy asks the
 * flow controller to open the second rating dialog.
 */
using UnityEngine;

public class Rate1Dijalog : MonoBehaviour {
	public Camera HudCamera;
	string rez2dKamera;

	void Start () {
	
	}


	void OnDisable () {
		// Every way of hiding, Escape included, reports back to the parent through
		// UgasioSeDijalog.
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
			// No time limit applies; any release over the pressed object is a click.
			if (rez2dKamera == zavrsniRayc ) {
				KlikNa2DObjekat (zavrsniRayc);	
			}
		}
	}

	void AnimateButton(string ime,bool pritisnuto){
		// Animator bool Kliknuo is set on press and cleared on release for the name recorded at
		// the press.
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
		}else if(imeObjekta=="SadDugme"){
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk",1);
			this.gameObject.SetActive (false);
		}else if(imeObjekta=="NormalDugme"){
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk",1);
			this.gameObject.SetActive (false);
		}else if(imeObjekta=="HappyDugme"){
			// Unlike the other three branches, this one does not hide the dialog itself.
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk",1);
			//otvaramo novi
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRate2Dijalog");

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
