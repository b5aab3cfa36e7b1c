/*
 * Moves the first child to the given point and switches it on; TriggerMali sends PustiEff here.
 */
using UnityEngine;

public class PustiEfekat : MonoBehaviour {

	public void PustiEff(Vector3 poz){
		transform.GetChild(0).position=poz;
		transform.GetChild(0).gameObject.SetActive(true);
	}
}
