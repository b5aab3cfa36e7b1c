/*
 * Pause menu for a game run by the object named kobeGlavni. Escape and both Resume buttons restore
 * Time.timeScale, show the HUD and send Odpauziraj. Restart and Exit instead start coroutines that
 * clear Pudla.Mrtav a frame later, then reload the scene or show the loader.
 */
using UnityEngine;
using System.Collections;

public class PauzaJump : MonoBehaviour {
	/// <summary>
	/// Starting empty makes a release with no earlier press skip the action branch.
	/// </summary>
	private string rez = string.Empty;
	public GameObject HUD;
	private bool poceoUcitavanje;

	public GameObject loader;

	void Start () {
	}
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			Time.timeScale=1;
			HUD.SetActive(true);
			GameObject.Find("kobeGlavni").SendMessage("Odpauziraj");
		}
		if(Input.GetMouseButtonDown(0)){
			rez=RaycastFunct(Input.mousePosition); //vraca ime 
			if(rez!=string.Empty){
				AnimateButton(rez, true);
			}		
		}
		else if(Input.GetMouseButtonUp(0) && rez!=string.Empty){
			AnimateButton(rez,false);
			string posle=RaycastFunct(Input.mousePosition);
			if(rez==posle){
				if(posle=="RestartDugme"){
					Time.timeScale=1;
					StartCoroutine("UcitajPrvi");
				}else if(posle=="ExitDugme"){
					Time.timeScale=1;
					StartCoroutine("UcitajDrugi");
				}else if(posle=="ResumeDugme" || posle=="Resume2Dugme"){
					Time.timeScale=1;
					HUD.SetActive(true);
					GameObject.Find("kobeGlavni").SendMessage("Odpauziraj");
				}
			}
			
		}
	}

	/// <summary>
	/// Waits one frame with time running again before acting. Pudla.Mrtav is static, so it would
	/// survive the reload unless cleared here.
	/// </summary>
	IEnumerator UcitajPrvi(){
		poceoUcitavanje=true;
		yield return null;
		Pudla.Mrtav=false;
		Application.LoadLevel(Application.loadedLevel);
	}
	IEnumerator UcitajDrugi(){
		poceoUcitavanje=true;
		yield return null;
		Pudla.Mrtav=false;
		loader.SetActive(true);
	}
	void AnimateButton(string ime, bool pritisnuto){
		if(ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>()!=null){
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
