/*
 * Any collider entering this trigger tells Kontrola, through KrajJedne, that the round is over.
 */
using UnityEngine;

public class SkriptaOpet : MonoBehaviour {
	void Start () {
	
	}

	void OnTriggerEnter(Collider other){
		GameObject.Find("Kontrola").SendMessage("KrajJedne");
	}
}
