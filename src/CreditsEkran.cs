/*
 * Drives a scrollable credits screen with the same drag-and-tap handling as the About screen: a
 * press records the pointer and slider, holding drags the slider within its limits, and a quick
 * release on the pressed object counts as a click. Its one button and the Escape key both return
 * to the About screen.
 */
using UnityEngine;

public class CreditsEkran : MonoBehaviour {
	public Transform sliderHolder;
	Vector3 pocetnaSlider;
	/// <summary>
	/// The lower limit stays 0; the upper one is the About screen's, which this screen returns to.
	/// </summary>
	float granicaDole;
	float granicaGore = 35.5f;

	Vector3 pocetnaMis;
	float vremeKlika;

	public Camera HudCamera;
	string rez2dKamera;
	
	void Update () {

		// As on the other screens, Escape first dismisses the ad overlay flagged on Komunikacija;
		// only otherwise does it go back to About.
		if(Input.GetKeyUp(KeyCode.Escape)) {
			if (Komunikacija.Chartboost) {
				GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
			} else {
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliAboutUsEkran");
			}
		}
		
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			vremeKlika = Time.time;
		} else if (Input.GetMouseButton (0)) {
			float pomAzuriraj = (HudCamera.ScreenToWorldPoint (Input.mousePosition).y - pocetnaMis.y);
			// The offset is taken from the press point, so a pointer risen 2 units from a slider
			// at 5 gives 7, held within 0 to 35.5.
			float pomAzuriranjeSlidera = Mathf.Clamp (pocetnaSlider.y + pomAzuriraj, granicaDole, granicaGore);
			sliderHolder.localPosition = new Vector3 (sliderHolder.localPosition.x, pomAzuriranjeSlidera, sliderHolder.localPosition.z);
		} else if (Input.GetMouseButtonUp (0)) {
			string zavrsniRayc = RaycastFunct2DCamera (Input.mousePosition);
			// Same rule as About: the same object and under 0.14 s, so a scrolling drag that ends
			// on the close button does not count as a click.
			if (rez2dKamera == zavrsniRayc && (Time.time - vremeKlika) < 0.14f) {
				KlikNa2DObjekat (zavrsniRayc);	
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta=="xAboutDugme"){
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk",1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliAboutUsEkran");
		}
	}

	/// <summary>
	/// Returns the name of whatever the HUD camera ray hits within 30 units, or an empty string on
	/// a miss.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hitt;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hitt, 30)) {
			return hitt.transform.name;
		}
		return string.Empty;
	}
}
