/*
 * Each time the settings object is enabled, shows the purchased or the not-purchased variant
 * according to the static flag Komunikacija.kupljenDoubleCoins, keeping exactly one of the two
 * active.
 */
using UnityEngine;

public class SetingsCale : MonoBehaviour {

	public GameObject kupljenSettings;
	public GameObject nijeKupljenSettings;

	void OnEnable(){
		if (Komunikacija.kupljenDoubleCoins) {
			kupljenSettings.SetActive (true);
			nijeKupljenSettings.SetActive (false);
		}else{
			kupljenSettings.SetActive (false);
			nijeKupljenSettings.SetActive (true);
		}
	}

}
