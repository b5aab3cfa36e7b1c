/*
 * Plays a level-up sound when shown and locks input for four seconds through Invoke. After that,
 * any mouse release requests an ad, notifies KontrolaItema and returns to the previous room.
 */
using UnityEngine;

public class LevelUpEkran : MonoBehaviour {

    private bool mozeKlik;

    void OnEnable()
    {
        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 44);
        Debug.Log("Ovde fali zvuk level up");
        mozeKlik = false;

        Invoke("OmoguciKlik", 4f);
    }

    private void OmoguciKlik()
    {
        Debug.Log("sad moze");
        mozeKlik = true;
    }

    // Update is called once per frame
    void Update()
    {
		// There is no raycast: a release anywhere on screen counts once the lock has lifted.
		if(Input.GetMouseButtonUp(0) && mozeKlik == true)
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			
			Debug.Log("zove reklame LevelUp");
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("Reklame", "LevelUp");
			}
			GameObject.Find("KontrolaItema").SendMessage("ZatvorioLevelUpEkran");
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}
		
    }
}
