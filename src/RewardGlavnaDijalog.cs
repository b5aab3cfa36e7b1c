/*
 * Hides the dialog on Escape or mouse release, and on any disable tells its parent through
 * UgasioSeDijalog.
 */
using UnityEngine;

public class RewardGlavnaDijalog : MonoBehaviour {



    void OnDisable()
    {
		transform.parent.SendMessage("UgasioSeDijalog");
    }

	private void Update() {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			gameObject.SetActive(false);
		}
		if (Input.GetMouseButtonUp(0)) {
			gameObject.SetActive(false);
		}
	}

}
