/*
 * Shows a confirmation dialog that pauses the game while visible. The check button loads the scene
 * whose build index is stored in PlayerPrefs under pustiponovo. The x button or Escape resumes
 * play.
 */
using UnityEngine;
using ArabicSupport;

public class dugme_a_b_meni_skripta : MonoBehaviour {
	
	public GameObject checkButton;
	public GameObject xButton;

	public Camera cam;
	public TextMesh tekst_labela;

	// Use this for initialization
	void Start () {
		Time.timeScale=0;
		// A sorting order of 15 draws the label above sprites with lower orders in the same layer.
		tekst_labela.transform.GetComponent<Renderer>().sortingOrder = 15;
		if(Application.loadedLevel==0){
			// In scene 0, with the smaller-interface option on, the dialog shrinks to 89% in x and
			// y.
			if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().smanjiInterfejsEkrane==true){
				gameObject.transform.localScale = new Vector3((float)(gameObject.transform.localScale.x*0.89),(float)(gameObject.transform.localScale.y*0.89),0.01f);
			}
		}
	}
	
	void OnEnable(){
		Time.timeScale=0;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Resume();
		}
		if(Input.GetMouseButtonDown(0)){	
			RaycastHit hit;
			Ray ray=cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit)){
				if(hit.transform == checkButton.transform){
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
					// PlayerPrefs.GetInt returns 0 when the key is missing, so this then loads
					// scene 0.
					Application.LoadLevel(PlayerPrefs.GetInt("pustiponovo"));
					this.gameObject.SetActive(false);
				}else  if(hit.transform == xButton.transform){	
					Resume();
				}
			}
		}
	}
	
	public void Resume(){
		Time.timeScale=1;
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
		this.gameObject.SetActive(false);
	}

	public void Restartuj(){
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
		Application.LoadLevel(Application.loadedLevel);
	}
}
