using UnityEngine;
using System.Collections;

/// <summary>
/// The egg game's state on "OrtografskaKamera" as its eggs and menus read it: game over, the rabbit, the floor
/// line; it hides the broken eggs after their delay and raises the pause menu.
/// </summary>
public class GlavnaSkripta : MonoBehaviour {

	public bool krajIgre;
	public bool daLiJeZecAktivan;
	public float worldPatos;

	public GameObject PauzaMeni;

	void Awake () {
		// The floor is the screen's bottom edge in world space; the eggs read it in their Start.
		worldPatos=GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0,0)).y;
	}

	// {object, delay} in one array, as JajeSkripta sends them.
	IEnumerator DeaktivirajObjekat(object[] objekatIVreme){
		yield return new WaitForSeconds((float)objekatIVreme[1]);
		((GameObject)objekatIVreme[0]).SetActive(false);
	}

	void podigniPauzu(){
		Time.timeScale=0;
		PauzaMeni.SetActive(true);
	}
}
