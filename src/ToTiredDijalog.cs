/*
 * Runs a dialog that shows the saved count of potion 0. Tapping PotionDugme spends one potion and
 * tells EnergyKontroler. With no potions left, the tap sends the player to fridge 6 instead.
 * Escape and xDugme close the dialog.
 */
using UnityEngine;

public class ToTiredDijalog : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;
	public TextMesh brojPotionaText;
	int[] kolicinaNamirnicaPotions=new int[4];

	void OnEnable () {
		kolicinaNamirnicaPotions =PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
		brojPotionaText.text=kolicinaNamirnicaPotions[0].ToString();
	}
	/// <summary>
	/// Every close tells the parent UgasioSeDijalog. The potion counts are saved only when
	/// GPlaySkripta.mozeDisable is true, so a spent potion is persisted here rather than when it is
	/// drunk.
	/// </summary>
	void OnDisable () {
		transform.parent.SendMessage("UgasioSeDijalog");
		if(GPlaySkripta.mozeDisable){
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions",kolicinaNamirnicaPotions);
		}
	}
void Update () {
	 if (Input.GetKeyUp(KeyCode.Escape))
		{gameObject.SetActive(false);
		
		}
			if (Input.GetMouseButtonDown(0)) { 
			
		rez2dKamera= RaycastFunct2DCamera (Input.mousePosition);
		
	// A press sets the Animator bool Kliknuo on a pressed object whose name contains "Dugme". The
	// release clears it on that same object, even if the pointer has moved off it.
	AnimateButton(rez2dKamera,true);
			
			}
			else if (Input.GetMouseButtonUp (0)) { 
				string rez3 = RaycastFunct2DCamera (Input.mousePosition);
				
				AnimateButton(rez2dKamera,false);
				if(rez2dKamera==rez3){
					
					KlikNa2DObjekat (rez3);
					
				}
					
			}
				
	}
	
	
	void AnimateButton(string ime, bool pritisnuto){
		
		if(ime.Contains("Dugme")){if(GameObject.Find(ime).GetComponent<Animator>()!=null)GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo",pritisnuto);
			
			
			
		}
		
		
		
	}
	void KlikNa2DObjekat(string imeObjekta){
		
	
		
		if(imeObjekta=="xDugme"){
			
			
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);

			gameObject.SetActive(false);
			
			
		}else if(imeObjekta=="PotionDugme"){
			
			Debug.Log("popij potion");
			// Drinking spends one potion from the in-memory count and closes the dialog, which
			// triggers the save in OnDisable.
			if(kolicinaNamirnicaPotions[0]>0){
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",7);
				Debug.Log("popij");
				kolicinaNamirnicaPotions[0]--;
				GameObject.Find("EnergyKontroler").SendMessage("PopioPotionEnergijaSpavanje");
				gameObject.SetActive(false);
				
			}else{
				
				
				
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",5);
				
				int sobaJe=6;
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider",sobaJe);
				
				gameObject.SetActive(false);
			}
			
			
			
		}
		
	
		
		
	}
	
	
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+(Vector3.forward*4.71f ));
		if (Physics.Raycast(ray,out hit,30f)){
			
			return hit.transform.name;
		}else {
			
			return string.Empty;
		}	
		
	}
}
