/*
 * Spreads the four energy buttons evenly across the HUD camera's width once in Start. Each button
 * sits at the center of one quarter of the screen and keeps its own y and z.
 */
using UnityEngine;
using UnityEngine.UI;


public class DugmiciUTutorijal : MonoBehaviour {

	public Camera HUDCamera;

	public Transform[] dugmiciEnergija;
	// Use this for initialization
	void Start () {
		
		
		// These convert the screen's right and left edges to world x. The array needs at least
		// four entries.
		float sirinaEkranaUMetrima = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0,0)).x;
		float sirinaEkranaUMetrimaMinus = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		
		
		
		float offsetOdKojegPocinje = 0f;
		// A quarter of the width is the step between buttons, and an eighth centers the first one.
		// With edges at -4 and 4, the step is 2 and the buttons land at -3, -1, 1 and 3.
		float wrapAroundSpace = ((sirinaEkranaUMetrima - sirinaEkranaUMetrimaMinus) / 4f);
		float pocetaciKraja = ((sirinaEkranaUMetrima - sirinaEkranaUMetrimaMinus) / 8f);
		
		dugmiciEnergija[0].position = new Vector3(sirinaEkranaUMetrimaMinus+pocetaciKraja+offsetOdKojegPocinje, dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z);
		dugmiciEnergija[1].position = new Vector3((sirinaEkranaUMetrimaMinus + pocetaciKraja+wrapAroundSpace+offsetOdKojegPocinje), dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);
		dugmiciEnergija[2].position = new Vector3((sirinaEkranaUMetrimaMinus + pocetaciKraja+wrapAroundSpace * 2f+offsetOdKojegPocinje), dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);
		dugmiciEnergija[3].position = new Vector3((sirinaEkranaUMetrimaMinus + pocetaciKraja+wrapAroundSpace * 3f + offsetOdKojegPocinje), dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);
		
		
	}
	
	
	
}
