/*
 * Runs the legal screen. Back and the x button return to settings, though Back first dismisses a
 * Chartboost ad if one is showing, and the other buttons request mail, open the privacy page or
 * show the credits. A click counts when the collider name under the HUD camera matches at press
 * and at release.
 */
using UnityEngine;

public class LegalEkranSkripta : MonoBehaviour {
	public Camera HudCamera;
	string rez2dKamera = "";
	public TextMesh naslov1;
	public TextMesh naslov2;

	void OnEnable()
	{
		// Line breaks in the first title become spaces, and the result is copied to the second
		// title, so both read as one line.
		string tekst = naslov1.text;
		tekst = tekst.Replace('\n',' ');
		naslov1.text = tekst;
		naslov2.text = tekst;
	}

	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape)) //back
		{
			if (Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
			}
		}


		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera =RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rezKameraUp = RaycastFunct2DCamera(Input.mousePosition);
			// Two empty results also match, but KlikNa2DObjekat does nothing for names it doesn't
			// know.
			if (rez2dKamera == rezKameraUp)
			{
				KlikNa2DObjekat(rezKameraUp);
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta) {
		if (imeObjekta == "xLegalDugme") {
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");

			return;
		} else if (imeObjekta == "ContactDugme") {
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			// The Komunikacija object is checked first, so the mail request is skipped when it is
			// absent.
			if (GameObject.Find("Komunikacija") != null) {
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "MailUS");
			}
			return;
		} else if (imeObjekta == "PrivacyDugme") {
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			Application.OpenURL("http://studio.example/privacy-policy/");
			return;
		} else if (imeObjekta == "CreditsDugme") {
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliCreditsEkran");
			return;
		}

	}

	string RaycastFunct2DCamera(Vector3 tach) //ako ima kolajdera na kameri za 2D
	{
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f); //4.71 je udaljenost od kamere u CameraPosition2D objektu
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
