/*
 * At start, moves the left and right frame pieces outward symmetrically, by a distance that
 * shrinks linearly as the height-to-width ratio grows.
 */
using UnityEngine;

public class PodesiRam : MonoBehaviour {
	
	public Transform levaStranaRam;
	public Transform desnaStranaRam;
	public Transform sredinaRam;
    private float odnos;
	
    void Start () {
		odnos = (float)Screen.height/Screen.width;

		// For example, a 1920x1080 screen gives odnos 0.5625 and koliko about 2.80, while 1024x768
		// gives 0.75 and about 2.57.
		float koliko = -1.2387388f * odnos + 3.5012388f;
		
		levaStranaRam.localPosition = new Vector3(-koliko,0,0);
		desnaStranaRam.localPosition = new Vector3(koliko,0,0);
    }
}
