/*
 * Snaps this object to the right screen edge as seen by the HUD camera, keeping its y and z.
 */
using UnityEngine;

public class DugmiciDesno : MonoBehaviour {
	public Camera HUDCamera; //HUD kamera
	// Use this for initialization
	void Start () {
		float x_desnaIvica = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x;

		transform.position = new Vector3(x_desnaIvica,transform.position.y,transform.position.z);
	}
}
