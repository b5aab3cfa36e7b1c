/*
 * Spreads four columns evenly across the HUD camera's width, 0.7 world units in from each edge,
 * keeping their y and z.
 */
using UnityEngine;

public class SrediKolone : MonoBehaviour {
	
	public Transform[] kolone;
	
	public Camera HUDCamera;
	
    void Start () {
		float brojOdIvice = HUDCamera.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		
		float brojOdDesneIvice = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x;
		float broj1 = brojOdIvice + 0.7f;
		float broj4 = brojOdDesneIvice - 0.7f;
		float broj2 = broj1 + (broj4-broj1)/3;
		// For example, edges at -5 and 5 give -4.3 and 4.3; a third of the 8.6 span is about 2.87,
		// so the inner columns land near -1.43 and 1.43.
		float broj3 = broj4 - (broj4-broj1)/3;
		kolone[0].position = new Vector3(broj1,kolone[0].position.y,kolone[0].position.z);
		kolone[1].position = new Vector3(broj2,kolone[1].position.y,kolone[1].position.z);
		kolone[2].position = new Vector3(broj3,kolone[2].position.y,kolone[2].position.z);
		kolone[3].position = new Vector3(broj4,kolone[3].position.y,kolone[3].position.z);
    }
}
