/*
 * Keeps a record toggle in the static snimaSe, so its state is shared by all instances and
 * survives scene loads. The toggle is mirrored onto the recordIco Animator's "snima" bool. Both
 * the record and watch buttons start hidden.
 */
using UnityEngine;
public class KamcordKontrola : MonoBehaviour 
{	
	public Animator recordIco;
	public GameObject recordDugme;
	public GameObject watchDugme;
	
	public xmlParser parser;
	
	public static bool snimaSe = false;
	
	private string[] NaziviKlipova = new string[]{"My Talking Pinocchio - cutest pet toy ever!",
		"My Talking Pinocchio - awesome talking game!",
		"I LOVE Pinocchio! He's got some awesome moves!",
		"Playing with My Talking Pinocchio is awesome!",
		"My Talking Pinocchio - a virtual toy for the whole family!"};
	
	private void Awake()
	{
		recordDugme.SetActive(false);
		watchDugme.SetActive(false);
		
	}
	
	private void Provera()
	{
	}
	
	// Use this for initialization
	void Start () 
	{	
		PodesiKamcord();
		
		// Syncs the icon with the shared flag, so an icon created while recording already shows
		// it.
		if(snimaSe == true)
		{
			recordIco.SetBool("snima", true);
			
		}
		else
		{
			recordIco.SetBool("snima", false);
		}
	}
	
	public void UpaliloSeDugme()
	{
		if(snimaSe == true)
		{
			recordIco.SetBool("snima", true);
			
		}
		else
		{
			recordIco.SetBool("snima", false);
		}
	}
	
	/// <summary>
	/// Flips the state; each branch updates the flag and the icon together.
	/// </summary>
	public void SnimanjeDugme()
	{
		
		if(snimaSe == true)
		{
			ZaustaviSnimanje();
			
		}
		else
		{
			PokreniSnimanje();
		}	
		
	}
	
	public void PokreniSnimanje()
	{
		snimaSe = true;
		recordIco.SetBool("snima", true);
	}
	
	public void ZaustaviSnimanje()
	{
		snimaSe = false;
		
		recordIco.SetBool("snima", false);
	}
	
	private void PodesiKamcord()
	{
	}
	
	public void PrikaziVideoKlipove()
	{
	}
	
	
	
}
