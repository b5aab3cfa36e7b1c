/*
 * Shows the "prazno" object when the plate has no children or its first child is inactive, and
 * hides it otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProveraHranaNaTanjiru : MonoBehaviour
{
	
	public Transform tanjir;
	
	public GameObject prazno;
	
	public void ProveriTanjire()
	{
		StartCoroutine("Proveri");
	}
	
	private IEnumerator Proveri()
	{
		// The 0.05 s delay lets activation changes made just before ProveriTanjire take effect
		// before the check.
		yield return new WaitForSeconds(0.05f);
		if(tanjir.childCount > 0) {
			if (tanjir.GetChild(0).gameObject.activeInHierarchy == true) {
				prazno.SetActive(false);
			
			}
			else {
				prazno.SetActive(true);
			}
		}
		else {
			prazno.SetActive(true);
		}
	}
	
}
