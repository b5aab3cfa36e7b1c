/*
 * Plays the "UgasiSe" trigger once and deactivates the object 3.2 s later; re-enabling clears the
 * guard so it can run again.
 */
using UnityEngine;
using System.Collections;

public class CrvenoZaDugme : MonoBehaviour {

	bool ugasiSe = false;
	void OnEnable()
	{
		ugasiSe = false;
	}

	public void UgasiSe()
	{
		if(!ugasiSe)
		{
			ugasiSe = true;
			
			StartCoroutine("Gashenje");
		}
	}

	IEnumerator Gashenje()
	{
		GetComponent<Animator>().SetTrigger("UgasiSe");
		yield return new WaitForSeconds(3.2f);
		gameObject.SetActive(false);
	}
}
