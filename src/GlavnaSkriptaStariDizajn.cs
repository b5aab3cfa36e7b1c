using UnityEngine;

/// <summary>
/// The old-design state on "OrtografskaKamera" as its menus read it: game over and the smaller interface; it
/// raises the pause menu and the Google sign-in dialog.
/// </summary>
public class GlavnaSkriptaStariDizajn : MonoBehaviour {

	public bool krajIgre;
	public bool smanjiInterfejsEkrane;

	public GameObject PauzaMeni;
	public GameObject LogInDijalog;

	// Sent by SkriptaZaKomunikaciju.DaLiJeUlaz, true on the first entry of a run; what the old design set
	// from it is not in the code.
	void podesiStanjeOldDesign(bool prviUlaz){
	}

	void podigniLogInDijalogZaGoogleSignIn(){
		LogInDijalog.SetActive(true);
	}

	void podigniPauzu(){
		Time.timeScale=0;
		PauzaMeni.SetActive(true);
	}
}
