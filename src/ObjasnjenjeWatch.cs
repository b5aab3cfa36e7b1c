/*
 * Steps a tutorial on each release: middle hint, right hint, left hint, tap hint, then it enables
 * Kontrola, disables itself and saves tutWatch.
 */
using UnityEngine;

public class ObjasnjenjeWatch : MonoBehaviour {
	public GameObject Levo, Desno, Sredina, Kontrola, Tap;
	private int stanje=0;
	void Start () {
		Physics.gravity=new Vector3(0, -20, 0);
		// A saved tutWatch key jumps straight to the tap hint, so one release starts play.
		if(PlayerPrefs.HasKey("tutWatch")){
			Sredina.SetActive(false);
			Tap.SetActive(true);
			stanje=3;
		}
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)){
			if(stanje==0){
				Sredina.SetActive(false);
				Desno.SetActive(true);
			}else if(stanje==1){
				Desno.SetActive(false);
				Levo.SetActive(true);
			}else if(stanje==2){
				Levo.SetActive(false);
				Tap.SetActive(true);
			}else if(stanje==3){
				Tap.SetActive(false);

				Kontrola.SetActive(true);
				gameObject.SetActive(false);
				PlayerPrefs.SetString("tutWatch","aa");
			}
			stanje++;
		}
	}
}
