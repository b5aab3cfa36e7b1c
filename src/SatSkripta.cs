/*
 * Sets three clock hands from the local system time once per second, as Z rotations of their local
 * transforms.
 */
using UnityEngine;

public class SatSkripta : MonoBehaviour 
{
	
	public Transform KazaljkaSati;
	public Transform KazaljkaMinuti;
	public Transform KazaljkaSekunde;
	
	// Use this for initialization
	void Start () 
	{
		InvokeRepeating("PodesiSat",0.1f,1f);
	}

	void PodesiSat()
	{
		System.DateTime trenutno = System.DateTime.Now; 

		float sekundePom = trenutno.Second;

		float minutiPom = trenutno.Minute;

		float satiPom = trenutno.Hour;

		satiPom = satiPom % 12;


		// Each hour is 30 degrees plus the minutes' share: at 15:30, hour 3 gives 90 + 30*(30/60)
		// = 105.
		KazaljkaSati.localRotation = Quaternion.Euler(0,0,30*satiPom + 30*(minutiPom/60));

		KazaljkaMinuti.localRotation = Quaternion.Euler(0,0,6*minutiPom);

		KazaljkaSekunde.localRotation = Quaternion.Euler(0,0,6*sekundePom);

	

	}
	
}
