/*
 * Asks the Komunikacija object once per app run whether an update exists, and slides a dialog down
 * when the answer arrives through ImaUpdate. Taps are raycast through HudCamera, and a press and
 * release on the same object name count as a click, which can close the dialog or send the user to
 * rate the game.
 */
using UnityEngine;

public class SoftwareCheck : MonoBehaviour {

	public Camera HudCamera;
	
	private string rez2dKamera;

	public Animator dijalogSlideAnim;

	/// <summary>
	/// Static, so only the first instance to start in the process sends the check; later ones skip
	/// it.
	/// </summary>
	public static bool proverioSad=false;

	void Start () {
		if(!proverioSad)
		{
			proverioSad=true;
						ProveriVerziju();
		}
	}
	
	private void ProveriVerziju()
	{
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("ProveriUpdate");
		}
	}
	
	//preko komunikacije se pita da li ima update i poziva se ova funkcija
	public void ImaUpdate()
	{
	// Reached by message and only lowers the dialog; closing it is left to the click handlers.
	dijalogSlideAnim.SetBool("DijalogSpusten",true);
		
	}
    // Update is called once per frame
    void Update () 
    {   
            if(Input.GetMouseButtonDown(0))
            {
                    rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
            }
            else if(Input.GetMouseButtonUp(0))
            {
                    string rez2=RaycastFunct2DCamera(Input.mousePosition);

                    // Two misses both give an empty string and so also match, but KlikNa2DObjekat
                    // ignores that name.
                    if(rez2dKamera==rez2)
                    {
				KlikNa2DObjekat(rez2);
                    }
            }

            

	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
			if(imeObjekta=="xDugmeUpdate")
			{
				dijalogSlideAnim.SetBool("DijalogSpusten",false);
			}
			else if(imeObjekta=="DugmeUpdateGame")
			{
				// Without a Komunikacija object the store page is opened directly; either way the
				// dialog is then raised.
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","Rate");
				}
				else
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
				}
				dijalogSlideAnim.SetBool("DijalogSpusten",false);
			}
	}
	
	//GUI2d
	
	private string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;
        
		
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.710f);
		if (Physics.Raycast (ray,out hit, 30.0f))
		{
				return hit.transform.name;
				
						
		}
		return string.Empty;
	}
	
	//3Dobjekti
	private string RaycastFunct3DCamera(Vector3 tach) {
        
     
		RaycastHit hit; 
		// Same lookup as the HUD version, but casts from Camera.main.
		Ray ray = Camera.main.ScreenPointToRay (tach+Vector3.forward*4.710f);
		if (Physics.Raycast (ray,out hit, 30.0f))
		{	
				return hit.transform.name;
				
						
		}
		return string.Empty; 
	
	}
}
