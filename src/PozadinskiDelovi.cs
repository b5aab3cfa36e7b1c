/*
 * When this piece is no longer seen by any camera and sits below the main camera, it asks its
 * parent to run IdiGore.
 */
using UnityEngine;

public class PozadinskiDelovi : MonoBehaviour {
	void OnBecameInvisible(){
		if(transform.position.y<Camera.main.transform.position.y){
			transform.parent.SendMessage("IdiGore");
		}
	}
}
