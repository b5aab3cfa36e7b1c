/*
 * Handles the pause menu's buttons and Escape, acting only when press and release hit the same
 * named object. Resume, Restart and Exit all set Time.timeScale back to 1, since that value is
 * global and persists across scene loads. Resume also shows the HUD and hides this menu. HowTo
 * swaps sveMaster for sveMasterTut.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	public AudioSource KlikZvuk;
	private string rez;
	public GameObject HUD, sveMaster, sveMasterTut;

	public GameObject loader;

	void Start () {
	}
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			// When Komunikacija's flag is set, Escape is forwarded to that object instead, and the
			// menu stays open.
			if(!Komunikacija.Chartboost){
			Time.timeScale=1;
			HUD.SetActive(true);
			gameObject.SetActive(false);
			}else{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}

		if(Input.GetMouseButtonDown(0)){
			rez=RaycastFunct(Input.mousePosition); //vraca ime 
			if(rez!=string.Empty){
				AnimateButton(rez, true);
			}		
		}
		else if(Input.GetMouseButtonUp(0) && rez!=string.Empty){
			// rez starts null, so a release with no earlier press still gets here; AnimateButton's
			// null check and the failed name match then make it do nothing.
			AnimateButton(rez,false);
			string posle=RaycastFunct(Input.mousePosition);
			if(rez==posle){
				if(posle=="RestartDugme"){
					KlikZvuk.Play();
					Time.timeScale=1;
					Application.LoadLevel(Application.loadedLevel);
				}else if(posle=="ExitDugme"){
					KlikZvuk.Play();
					Time.timeScale=1;
					loader.SetActive(true);
				}else if(posle=="ResumeDugme" || posle=="Resume2Dugme"){
					KlikZvuk.Play();
					Time.timeScale=1;
					HUD.SetActive(true);
					gameObject.SetActive(false);
				}
				else if(posle=="HowToDugme"){
					KlikZvuk.Play();
					sveMasterTut.SetActive(true);
					sveMaster.SetActive(false);
				}
				
			}
			
		}
	}
	void AnimateButton(string ime, bool pritisnuto){
		Debug.Log(ime);
		if(ime!=null && ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>()!=null){
			GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
		}
	}
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray, out hit, 30 )){
          return hit.transform.name;
       }
       return string.Empty;
	}
}
