/*
 * Runs a game-over panel that freezes play by setting Time.timeScale to 0 on Start and on every
 * re-enable. Taps raycast from cam, and the hit transform is compared with each button in turn, so
 * the first match wins. Actions reach other scene objects by name through SendMessage: Zvuci for
 * click sounds, Komunikacija for ads, leaderboard and more apps, and OrtografskaKamera for the
 * sign-in dialog. The mute setting lives in PlayerPrefs under ZvukUgasen.
 */
using UnityEngine;
using ArabicSupport;

public class SkriptaZaGameOver : MonoBehaviour {
	
	public GameObject soundButton;
	public GameObject noSoundButton;
	
	public GameObject restartButton;
	public GameObject resumeButton;
	public GameObject CrownButton;
	public GameObject CancelButton;

	public Camera cam;
	public GameObject exit_menu;
	
	public GameObject MoreAppsButton;

	// Use this for initialization
	void Start () {
		Time.timeScale=0;
		
		if(Application.loadedLevel==0){
			// In scene 0, with the smaller-interface option on, x and y shrink to 89% (10 becomes
			// 8.9) and z is forced to 0.01.
			if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().smanjiInterfejsEkrane==true){
				gameObject.transform.localScale = new Vector3((float)(gameObject.transform.localScale.x*0.89),(float)(gameObject.transform.localScale.y*0.89),0.01f);
				
			}
		}
		SetujStanjeGoogleDugmeta();
	}
	
	void OnEnable(){
		if(Application.loadedLevel==0){
			podesiStanjaMuzika();
		}
		Time.timeScale=0;
		
		SetujStanjeGoogleDugmeta();
	}
	
	// Update is called once per frame
	void Update () {
		
			if(Input.GetKeyDown(KeyCode.Escape)){
				// Escape swaps this panel for the exit menu without resuming time.
				exit_menu.SetActive(true);
				this.gameObject.SetActive(false);
			}
		if(Input.GetMouseButtonDown(0)){	
			RaycastHit hit;
			Ray ray=cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit)){
				if(hit.transform == soundButton.transform){
					UpaliUgasiMuziku();
				}else  if(hit.transform == restartButton.transform){
					Restartuj();
				}else  if(hit.transform == resumeButton.transform){	
					Resume();
				}else  if(hit.transform == CrownButton.transform){	
					GameObject.Find("Komunikacija").SendMessage("ObustaviReklame","bilosta");
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
					// The leaderboard opens only when logovannagoogle is nonzero. Otherwise the
					// sign-in dialog is raised and this panel hides so the dialog shows alone.
					if(PlayerPrefs.GetInt("logovannagoogle",0)==0){
						GameObject.Find("OrtografskaKamera").SendMessage("podigniLogInDijalogZaGoogleSignIn");
						this.gameObject.SetActive(false);
					}else{
						GameObject.Find("Komunikacija").SendMessage("LeaderBoard_Unity");
					}
				}else  if(hit.transform == CancelButton.transform){	
					Resume();
				}else  if(hit.transform == MoreAppsButton.transform){
					GameObject.Find("Komunikacija").SendMessage("MoreApps", "bilosta");
				}
			}
		}
	
	}
	
	/// <summary>
	/// This is the only path here that sets timeScale back to 1. Restartuj reloads the scene
	/// instead.
	/// </summary>
	public void Resume(){
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
		this.gameObject.SetActive(false);
		Time.timeScale=1;
		GameObject.Find("Komunikacija").SendMessage("ObustaviReklame", "bilosta");
		
	}
	public void SetujStanjeGoogleDugmeta(){
		
	}
	
	public void podesiStanjaMuzika(){
		
		// The no-sound overlay is shown exactly when ZvukUgasen is 1, so the icon matches the
		// stored setting after re-enable.
		if(PlayerPrefs.GetInt("ZvukUgasen", 0)==0){
			noSoundButton.SetActive(false);
		}else{
			noSoundButton.SetActive(true);
		}
	}
	
	public void UpaliUgasiMuziku(){
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
		// This flips the stored flag between 0 and 1 and updates the overlay to match.
		if(PlayerPrefs.GetInt("ZvukUgasen", 0)==0){
			PlayerPrefs.SetInt("ZvukUgasen", 1);
			noSoundButton.SetActive(true);
		}else{
			PlayerPrefs.SetInt("ZvukUgasen", 0);
			noSoundButton.SetActive(false);
		}
	}
	
	public void Restartuj(){
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
		Application.LoadLevel(Application.loadedLevel);
	}	
	
	
}
