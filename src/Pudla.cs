using UnityEngine;

/// <summary>
/// The jump game's dog on "kobeGlavni": whether it died, and the resume that PauzaJump's menu sends it.
/// </summary>
public class Pudla : MonoBehaviour {

	public static bool Mrtav;

	public GameObject PauzaMeni;

	// PauzaJump restores time and the HUD itself and leaves its menu up; the menu is closed here.
	void Odpauziraj(){
		PauzaMeni.SetActive(false);
	}
}
