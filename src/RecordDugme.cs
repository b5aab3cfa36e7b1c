/*
 * Whenever the button is enabled, it sends UpaliloSeDugme to the scene object named
 * KamcordKontrola, which must exist.
 */
using UnityEngine;

public class RecordDugme : MonoBehaviour {

	void OnEnable()
	{
		GameObject.Find("KamcordKontrola").SendMessage("UpaliloSeDugme");
	}
}
