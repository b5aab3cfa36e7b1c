/*
 * Each time it is enabled, waits vremeTrajanja seconds, fires ZatvoriSe on the first child's
 * Animator and deactivates the object 0.67 s later.
 */
using UnityEngine;
using System.Collections;

public class UgasiSePosle : MonoBehaviour {
	public float vremeTrajanja=1f;

	void OnEnable(){
		StartCoroutine ("UgasiSe");
	}

	IEnumerator UgasiSe(){
		yield return new WaitForSeconds (vremeTrajanja);

		transform.GetChild (0).GetComponent<Animator> ().SetTrigger ("ZatvoriSe");
		yield return new WaitForSeconds(0.67f);
		gameObject.SetActive (false);
	}
}
