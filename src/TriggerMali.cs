/*
 * On contact with a collider whose name contains Veliki, shows Efekat, sends Poginuo to Kontrola,
 * plays the effect here and deactivates itself so it fires once.
 */
using UnityEngine;

public class TriggerMali : MonoBehaviour {
	public GameObject Efekat, Sprajt;
	void OnTriggerEnter(Collider other){
		if(other.name.Contains("Veliki")){
			Efekat.SetActive(true);
			GameObject.Find("Kontrola").SendMessage("Poginuo");
			GameObject.Find("PustiEfekat").SendMessage("PustiEff", transform.position);
			gameObject.SetActive(false);
		}
	}
}
