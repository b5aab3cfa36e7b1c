/*
 * Shows the current level number and closes back to the previous room on Escape or on a tap of
 * xDugme, using the same press/release ray test as the other screens.
 */
using UnityEngine;

public class LevelInfoEkran : MonoBehaviour {

    public Camera HudCamera;
   
    private string rez2dKamera;

    public TextMesh text1;
	public TextMesh text2;
	
	void OnEnable()
	{
		// Both meshes get the same string, LevelText plus a space and the level, so with level 7
		// it ends in " 7". It is rebuilt on every enable, so it follows level changes between
		// showings.
		text1.text = xmlParser.LevelText + " " + LevelKontroler.level.ToString();
		text2.text = xmlParser.LevelText + " " + LevelKontroler.level.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
		// There is no dialog check: unless a Chartboost overlay is open, Escape goes straight
		// back.
		if(Input.GetKeyUp(KeyCode.Escape))
        {
			
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
            {
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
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
            if (rez2dKamera == temp2dK )
            {
                KlikNa2DObjekat(temp2dK);
            }


        }
	}
	
	 private void KlikNa2DObjekat(string imeObjekta)
    {
		if(imeObjekta == "xDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
			
		}

       

    }
	
	 private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray2d = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray2d, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
