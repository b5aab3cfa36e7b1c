/*
 * Asks the Komunikacija object, when present, to check downloads on enable and on resume, and
 * applies its reply strings, which hold one character per icon with 'i' meaning installed.
 */
using UnityEngine;

public class KontrolaInstaliranih : MonoBehaviour {


	public GameObject[] DecaIkonice;
	public GameObject[] DecaIkoniceInstalirane;

	public SrediIkoniceReward srediIkonice;

	void OnEnable(){
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ProveriDownload");
		}
	}

	private void OnApplicationPause(bool paused) {
		if (!paused) {
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("ProveriDownload");
			}
		}
	}

	public void PodesiIkonice(string poruka){
		// poruka needs at least as many characters as DecaIkonice has entries, or indexing throws.
		for (int i = 0; i < DecaIkonice.Length; i++) {
			if (poruka [i] == 'i') {
				DecaIkonice [i].SetActive (false);
				DecaIkoniceInstalirane [i].SetActive (true);
			}else {
				DecaIkonice [i].SetActive (true);
				DecaIkoniceInstalirane [i].SetActive (false);
			}
		}
	}

	void ProveriDobitak(string poruka){
		string sta = string.Empty;
		int broj = 0;
		// Only games newly marked installed in PlayerPrefs count; sta flags them with 'i', and the
		// count is appended to instaliraoIgrice, whose 16 characters PodesiRewardDijalogGames
		// skips to read it back.
		for (int i = 0; i < DecaIkonice.Length; i++) {
			if (poruka [i] == 'i') {
				if (PlayerPrefs.GetString ("InstaliranaIgrica" + i.ToString (), "n") == "n") {
					PlayerPrefs.SetString ("InstaliranaIgrica" + i.ToString (), "i");
					broj++;
					sta += "i";
				} else
					sta += "n";
			} else
				sta += "n";
		}

		if (broj > 0) {
			srediIkonice.SrediIkonice (sta, broj);
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliRewardDijalogGames", "instaliraoIgrice" + broj.ToString ());
		}
	}
}
