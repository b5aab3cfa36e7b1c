/*
 * Keeps a single persistent object across scene loads: an instance that counts exactly one tagged
 * object survives with DontDestroyOnLoad and creates one promena child, and any other instance
 * destroys itself.
 */
using UnityEngine;

public class PromenaJezika : MonoBehaviour {
	
	public GameObject promena;
	
    void Start () {
		DontDestroyOnLoad(this.gameObject);
		GameObject[] kontrole =GameObject.FindGameObjectsWithTag("PromenaJezika");
		if(kontrole.Length == 1)
		{
			if(this.transform.childCount == 0) {
				GameObject ovde =Instantiate(promena);
				ovde.transform.parent = this.transform;
			}
		}else {
			Destroy(this.gameObject);
		}
    }

	void OnLevelWasLoaded() {
	}
}
