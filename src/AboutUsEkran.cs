/*
 * Runs an About screen that scrolls vertically by dragging and treats short taps as button
 * presses. Each frame Update reads the pointer: a press records the object under it, the slider's
 * position and the pointer's world point; holding drags the slider within its limits; a release
 * fires KlikNa2DObjekat only for a quick tap on the object that was pressed. Buttons open external
 * pages, ask the Komunikacija object for a mail action, or return to settings through the flow
 * controller found by name.
 */
using UnityEngine;

public class AboutUsEkran : MonoBehaviour {
	public Transform sliderHolder;
	Vector3 pocetnaSlider;
	/// <summary>
	/// Upper clamp for the slider's local y; the lower one, granicaDole, is never assigned and so
	/// stays 0.
	/// </summary>
	float granicaGore = 35.5f;
	float granicaDole;

	Vector3 pocetnaMis;
	float vremeKlika;

	public Camera HudCamera;
	string rez2dKamera;

	public TextMesh naslov1;
	public TextMesh naslov2;

	/// <summary>
	/// Flattens the first title onto one line and copies it into the second title. naslov1 keeps
	/// the flattened text, so later enables find no newlines left to replace.
	/// </summary>
	void OnEnable(){
		string pomNaslov1 = naslov1.text;
		pomNaslov1 = pomNaslov1.Replace ('\n', ' '); 
		naslov1.text = pomNaslov1;
		naslov2.text = pomNaslov1;
	}

	void Update () {
		
		// Escape first dismisses the ad overlay when a static flag on Komunikacija is set; only
		// otherwise does it go back to settings.
		if(Input.GetKeyUp(KeyCode.Escape)) {
			if (Komunikacija.Chartboost) {
				GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
			} else {
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliSettings");
			}
		}
			
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			vremeKlika = Time.time;
		} else if (Input.GetMouseButton (0)) {
			// The offset is measured from the press point, not from the previous frame, so the
			// slider tracks the pointer. With the slider at 10 and the pointer risen 3 units the
			// result is 13, and any value is held within 0 to 35.5.
			float pomAzuriraj = (HudCamera.ScreenToWorldPoint (Input.mousePosition).y - pocetnaMis.y);
			float pomAzuriranjeSlidera = Mathf.Clamp (pocetnaSlider.y + pomAzuriraj, granicaDole, granicaGore);
			sliderHolder.localPosition = new Vector3 (sliderHolder.localPosition.x, pomAzuriranjeSlidera, sliderHolder.localPosition.z);
		} else if (Input.GetMouseButtonUp (0)) {
			string zavrsniRayc = RaycastFunct2DCamera (Input.mousePosition);
			// A release counts as a tap only if it lands on the same object name as the press
			// within 0.14 s, so drags that scroll the list never trigger buttons.
			if (rez2dKamera == zavrsniRayc && (Time.time - vremeKlika) < 0.14f) {
				KlikNa2DObjekat (zavrsniRayc);	
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta=="xAboutDugme"){
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk",1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
		}else if(imeObjekta=="DugmeAdMob"){
			Application.OpenURL("https://support.google.com/adwordspolicy/answer/6008942?rd=1");
		}else if(imeObjekta=="DugmeFAN"){
			Application.OpenURL("https://www.facebook.com/policy.php");
		}else if(imeObjekta=="DugmeChartboost"){
			Application.OpenURL("https://help.chartboost.com/legal/privacy");
		}else if(imeObjekta=="DugmeMoPub"){
			Application.OpenURL("http://www.mopub.com/legal/privacy/");
		}else if(imeObjekta=="DugmeMobileCore"){
			Application.OpenURL("https://www.mobilecore.com/privacy-policy/");
		}else if(imeObjekta=="DugmeFlurry"){
			Application.OpenURL("http://www.flurry.com/privacy-policy.html");
		}else if(imeObjekta=="DugmeVServ"){
			Application.OpenURL("http://www.vserv.com/privacy-policy/");
		}else if(imeObjekta=="DugmeUnityAds"){
			Application.OpenURL("http://unity3d.com/legal/privacy-policy");
		}else if(imeObjekta=="DugmeAdColony"){
			Application.OpenURL("http://www.adcolony.com/privacy-policy/");
		}else if(imeObjekta=="DugmeApLovin"){
			Application.OpenURL("https://www.applovin.com/privacy");
		}else if(imeObjekta=="DugmeMailUs"){
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","MailUS");
			}
		}
	}

	/// <summary>
	/// Casts from the HUD camera through the screen point for up to 30 units and returns the hit
	/// transform's name. A miss gives an empty string, which matches no button.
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
