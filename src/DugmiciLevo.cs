using UnityEngine;

public class DugmiciLevo : MonoBehaviour {
	public Camera HUDCamera; //HUD kamera
	// Use this for initialization
	void Start () {
		// Pins this object's x to the left screen edge in HUD camera world space.
		float x_levaIvica = HUDCamera.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		
		transform.position = new Vector3(x_levaIvica,transform.position.y,transform.position.z);
	}
	

}
