/*
 * Runs the pause menu. It sets Time.timeScale to 0 on Start and dispatches taps by raycasting from
 * cam and comparing the hit transform with each button field in order. Resume, Cancel and Escape
 * all restore time and hide the panel. Restart reloads the current scene. The Crown,
 * restore-purchase and remove-ads buttons first stop ads through the Komunikacija object and then
 * send their request there by name. Kupljeno hides the remove-ads group after a purchase.
 */
using UnityEngine;
using ArabicSupport;

public class SkriptaZaPauzu : MonoBehaviour {

	public GameObject soundButton;
	public GameObject noSoundButton;
	
	public GameObject restartButton;
	public GameObject resumeButton;
	public GameObject CrownButton;
	public GameObject CancelButton;
	
	public GameObject RestorePurchaseButton;
	public GameObject RemoveAdsButton;
	
	public Camera cam;

	public GameObject MoreAppsButton;
	public GameObject RemoveAdsEn;
	public GameObject RemoveAdsRu;
	public GameObject RestoreEn;
	public GameObject RestoreRu;
	
	public GameObject RemoveAdsRoditelj;

	// Use this for initialization
	void Start () {
		Time.timeScale=0;
		
		if(Application.loadedLevel==0){
			// In scene 0, with the smaller-interface option on, the panel shrinks to 89% in x and
			// y, and z is set to 0.01.
			if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().smanjiInterfejsEkrane==true){
				gameObject.transform.localScale = new Vector3((float)(gameObject.transform.localScale.x*0.89),(float)(gameObject.transform.localScale.y*0.89),0.01f);
				
			}
		}
		SetujStanjeGoogleDugmeta();

	}
	
	/// <summary>
	/// Deactivating the parent hides every remove-ads control under it at once.
	/// </summary>
	public void Kupljeno(){
		RemoveAdsRoditelj.SetActive(false);
	}
	
	void OnEnable(){
	}
	
	// Update is called once per frame
	void Update () {
		
			// GetKey fires on every frame the key is held. Repeats stop because Resume deactivates
			// this object, and Update then no longer runs.
			if(Input.GetKey(KeyCode.Escape)){
				Resume();
			}
		if(Input.GetMouseButtonDown(0)){	
			RaycastHit hit;
			Ray ray=cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit)){
				if(hit.transform == restartButton.transform){
					Restartuj();
				}else  if(hit.transform == resumeButton.transform){	
					Resume();
				}else  if(hit.transform == CrownButton.transform){	
					GameObject.Find("Komunikacija").SendMessage("ObustaviReklame","bilosta");
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
					// With no stored Google login, the camera raises the sign-in dialog and the
					// pause panel hides. Otherwise the leaderboard is requested directly.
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
				}else  if(hit.transform == RestorePurchaseButton.transform){
					// The click sound plays and ads stop before the restore request goes out.
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
					GameObject.Find("Komunikacija").SendMessage("ObustaviReklame", "bilosta");
					GameObject.Find("Komunikacija").SendMessage("RestorePurchase", "bilosta");
				}else  if(hit.transform == RemoveAdsButton.transform){
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
					GameObject.Find("Komunikacija").SendMessage("ObustaviReklame", "bilosta");
					GameObject.Find("Komunikacija").SendMessage("RemoveAds", "bilosta");
				}
			}
		}
	
	}
	
	public void Resume(){
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
		// Time resumes before the panel deactivates, so the game runs again once the menu is gone.
		Time.timeScale=1;
		this.gameObject.SetActive(false);
		GameObject.Find("Komunikacija").SendMessage("ObustaviReklame", "bilosta");
		
	}
	public void SetujStanjeGoogleDugmeta(){
		
	}
	
	public void podesiStanjaMuzika(){
	}
	
	public void UpaliUgasiMuziku(){
	}

	public void Restartuj(){
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
		Application.LoadLevel(Application.loadedLevel);
	}
}
