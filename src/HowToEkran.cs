/*
 * Drives a help screen. Each frame it reads Escape and mouse input and casts a ray from the HUD
 * camera to find the named object under the pointer. It then sends string messages to scene
 * objects found by name. A tap counts only when press and release hit the same non-empty object
 * name, which is held between frames in rez2dKamera.
 */
using UnityEngine;

public class HowToEkran : MonoBehaviour {

    public Camera HudCamera;
    private string rez2dKamera;

    void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape first dismisses an open Chartboost overlay, does nothing while a dialog is shown,
		// and otherwise opens settings.
		if(Input.GetKeyUp(KeyCode.Escape))
        {
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else if(KontrolaDijaloga.DijalogPrikazan == true)
            {
                 Debug.Log("nista");
            }
            
            else
            {
                     GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
                  
            }
            
			
		}
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
             
        }
        else
        if (Input.GetMouseButtonUp(0))
        {

            string temp2dK = RaycastFunct2DCamera(Input.mousePosition);
            // An empty string on both press and release means two misses, so tapping empty space
            // does nothing.
            if (rez2dKamera != string.Empty && rez2dKamera == temp2dK)
            {
                KlikNa2DObjekat(temp2dK);
            }


        }
	}
    private void KlikNa2DObjekat(string imeObjekta)
    {
		// The click sound plays on every confirmed tap, before the name is checked.
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
		
		
		if(imeObjekta == "xDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
		}
		else if(imeObjekta == "PlayGamesDugme" && SpavacaSoba.spavaAvatar == false)
		{
			
		}
		else if(imeObjekta == "PlayPianoDugme" && SpavacaSoba.spavaAvatar == false)
		{
			
		}
		else if(imeObjekta == "ListenDugme" && SpavacaSoba.spavaAvatar == false)
		{
			
		}
		else if(imeObjekta == "TutorijalDugme" )
		{
			Komunikacija.moguNotifikacije = false;
			Application.LoadLevel(12);
		}
		
    }
	private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Casts up to 30 units through the pointer and returns the hit transform's name, or an
        // empty string on a miss; only 3D colliders are hit.
        Ray ray2d = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray2d, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
  
}
