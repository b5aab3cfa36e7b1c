/*
 * Hop sends KrajJedne to the object named Kontrola, which schedules the next round unless the game
 * has ended.
 */
using UnityEngine;

public class ZavrshioSkok : MonoBehaviour {
	public void Hop(){
		GameObject.Find("Kontrola").SendMessage("KrajJedne");
	}
}
