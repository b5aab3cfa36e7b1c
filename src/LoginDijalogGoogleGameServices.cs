using UnityEngine;

/// <summary>
/// The dialog shown while signing in to load a game: GPlaySkripta tells it what the fetch of the
/// cloud saves found. Saves found open the picker to load one; none, or an error, close the dialog.
/// </summary>
public class LoginDijalogGoogleGameServices : MonoBehaviour {

	public void ImaLoadIgre() {
		GameObject.Find("GooglePlay").SendMessage("LoadFromCloud");
		gameObject.SetActive(false);
	}

	public void Quit() {
		gameObject.SetActive(false);
	}

	public void GreskaKodLogovanja() {
		Debug.LogWarning("Sign-in to load a game failed.");
		gameObject.SetActive(false);
	}
}
