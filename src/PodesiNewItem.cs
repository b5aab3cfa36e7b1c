/*
 * Each time the object is enabled, shows exactly one of three icon objects based on the saved
 * "jezik" value: index 2 for Russian, index 1 for Serbian, Croatian or Portuguese, and index 0 for
 * anything else, including no saved language.
 */
using System.Text;
using UnityEngine;

public class PodesiNewItem : MonoBehaviour {

	public GameObject[] ikonice;

	void OnEnable () {
		string jezik = PlayerPrefs.GetString ("jezik");
		if (jezik == "Ruski") {
			ikonice[0].SetActive(false);
			ikonice[1].SetActive(false);
			ikonice[2].SetActive(true);
			
		}else if ( jezik == "Srpski" || jezik == "Hrvatski" || jezik == "Portugalski") {
			ikonice[0].SetActive(false);
			ikonice[1].SetActive(true);
			ikonice[2].SetActive(false);
			
		}
		else {
			ikonice[0].SetActive(true);//pokazi engleski
			ikonice[1].SetActive(false);
			ikonice[2].SetActive(false);
		}
	}
}
