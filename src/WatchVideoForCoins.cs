/*
 * Acts as a modal dialog. While active, it sets timeScale to 0 and marks a dialog as shown. On
 * disable it tells its parent through UgasioSeDijalog and restores normal time. Clicks are tested
 * only through the HUD camera. The X button closes the dialog, and WatchDugme asks Komunikacija to
 * play a video ad unless subscribedEkran is set, then closes.
 */
using UnityEngine;

public class WatchVideoForCoins : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;
	public bool subscribedEkran;
	public ZvuciSve kojiZvuk;

	private string pom=string.Empty;

	void OnEnable(){
		KontrolaDijaloga.DijalogPrikazan=true;
		// Update still runs with timeScale at 0, so input keeps working while the rest of the game
		// is paused.
		Time.timeScale=0f;
	}

	
	void OnDisable(){
		transform.parent.SendMessage("UgasioSeDijalog");
		Time.timeScale=1f;
	}


	void Start () {
	}


	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else{
				gameObject.SetActive(false);
			}
		}
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0)){
			string reza=RaycastFunct2DCamera(Input.mousePosition);
			
			// A click counts only when the release lands on the same HUD object as the press.
			if(rez2dKamera==reza){
				KlikNa2DObjekat(reza);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	
	void KlikNa2DObjekat(string imeObjekta){
		// The click sound plays for any matching press and release, including objects other than
		// the two buttons.
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta=="xDugmeWatchVideoForCoins"){
			gameObject.SetActive(false);
		}else if(imeObjekta=="WatchDugme"){
			if(subscribedEkran==false){
				if(GameObject.Find ("Komunikacija")!=null){
					GameObject.Find ("Komunikacija").SendMessage ("LogujDogadjaj", "Kovceg:PocinjeVideoReklamu");
					GameObject.Find ("Komunikacija").SendMessage ("LogujDogadjajFB", "Kovceg:PocinjeVideoReklamu");
				}
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame");
				}
			}
			gameObject.SetActive(false);
		}
	}

	
	void AnimacijaDugmeta(string arg,int on){
		if(on==0){
			// pom remembers the pressed name, so the release un-presses that same button even if
			// the pointer has moved off it.
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;      
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if( Physics.Raycast(ray, out hit,30f)){
			return hit.transform.name;
		}
		return string.Empty;
	}
}
