/*
 * Handles taps on the pause screen. A press on an object whose name contains "Dugme" sets its
 * Animator flag, and the release clears it and acts only when the release hits the same name:
 * resume, restart or quit.
 */
using UnityEngine;

public class pauzaEkranbubble : MonoBehaviour 
{
	string rez = string.Empty;
	public GameObject loader;
	void Start () {
	
	}
	
	void Update () 
	{
		if (Input.GetMouseButtonDown(0))
		{	
			// The name hit on press is kept in rez so the release can be compared against it.
			rez=RaycastFunct(Input.mousePosition);
			
			if(rez.Contains("Dugme")){
					AnimateButton(rez,true);
			}
		}
		else if(Input.GetMouseButtonUp(0) && rez.Contains("Dugme"))
			{
				AnimateButton(rez,false);
				
				string rezUp=RaycastFunct(Input.mousePosition);
				
				if(rez==rezUp)
				{
					if(rez.Contains("ResumeDugme"))
					{
						// Needs a kontrolerEkrana on the parent object.
						transform.parent.GetComponent<kontrolerEkrana>().UgasiPauzu();
					}
					else if(rez.Contains("RestartDugme"))
					{
						// timeScale is still 0 here; kontrolerEkrana.Start sets it back to 1 in
						// the reloaded scene.
						Application.LoadLevel(Application.loadedLevel);
					}
					else if(rez.Contains("QuitDugme"))
					{
						// Pause left timeScale at 0, and it would carry into the next scene.
						Time.timeScale=1;
						loader.SetActive(true);
						
					}
				}
				
			}
	}
	
	void AnimateButton(string ime, bool pritisnuto){
			
		if(ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>()!=null){
			GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo",pritisnuto);
		}
	}


	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		// A miss within 30 units returns an empty string, so no Contains check matches.
		Ray ray=Camera.main.ScreenPointToRay(tach+(Vector3.forward*4.71f));
		if (Physics.Raycast(ray, out hit,30f))
		{	
			return hit.transform.name;
		}
		return string.Empty;
	}
}
