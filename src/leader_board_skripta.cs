/*
 * Shows a sign-in prompt in front of the leaderboard and pauses time while shown. X or Escape
 * resumes, and if the game has ended it brings back the game-over panel. The Google button flags
 * that the leaderboard should open after login, asks Komunikacija to sign in, and then returns to
 * either the game-over panel or the pause menu. Scene 1 reads the game state from GlavnaSkripta;
 * other scenes read it from GlavnaSkriptaStariDizajn.
 */
using UnityEngine;
using ArabicSupport;

public class leader_board_skripta : MonoBehaviour {
	
	public GameObject xButton;
	public GameObject GoogleButton;

	public TextMesh labela;
	public TextMesh SigninText;

	public Camera cam;
	public GameObject GameOverMeni;

	void Start () {
		Time.timeScale=0;
		labela.transform.GetComponent<Renderer>().sortingOrder = 15;
		SigninText.transform.GetComponent<Renderer>().sortingOrder = 15;
		
		if(Application.loadedLevel==0){
			if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().smanjiInterfejsEkrane==true){
				gameObject.transform.localScale = new Vector3((float)(gameObject.transform.localScale.x*0.89),(float)(gameObject.transform.localScale.y*0.89),0.01f);
			}
		}
	}
	
	void OnEnable(){
		Time.timeScale=0;
	}
	
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Resume();
		}
		if(Input.GetMouseButtonDown(0)){	
			RaycastHit hit;
			Ray ray=cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit)){
				if(hit.transform == xButton.transform){
					Resume();
				}else  if(hit.transform == GoogleButton.transform){
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
					// The flag is set before the sign-in request, so it is already in place when
					// sign-in is started.
					GameObject.Find("Komunikacija").GetComponent<SkriptaZaKomunikaciju>().podigniLeaderBoardNakonLogIn_a=true;
					GameObject.Find("Komunikacija").SendMessage("UlogujSeNaGoogle");
					
					// Each scene reads krajIgre from its own camera component, so the branch has
					// to match the loaded scene.
					if(Application.loadedLevel==1){
						if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkripta>().krajIgre==true){
							GameOverMeni.SetActive(true);
						}else{
							GameObject.Find("OrtografskaKamera").SendMessage("podigniPauzu");
						}
					}else{
						if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().krajIgre==true){
							GameOverMeni.SetActive(true);
						}else{
							GameObject.Find("OrtografskaKamera").SendMessage("podigniPauzu");
						}
					}
					this.gameObject.SetActive(false);
				}
			}
		}
	}
	
	public void Resume(){
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
		Time.timeScale=1;
		// Resume tests scene 0 where the Google branch tests scene 1, but both pick the same
		// component per scene. If the game has not ended, play simply continues.
		if(Application.loadedLevel==0){
			if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().krajIgre==true){
				GameOverMeni.SetActive(true);
			}
		}else{
			if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkripta>().krajIgre==true){
				GameOverMeni.SetActive(true);
			}
		}
		this.gameObject.SetActive(false);
	}
}
