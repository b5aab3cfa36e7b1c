/*
 * Shows one dialog from dijaloziSvi by index and hides the rest. It keeps the static
 * DijalogPrikazan true while any child of this object is active.
 */
using UnityEngine;

public class KontrolaDijaloga : MonoBehaviour
{
	public static bool DijalogPrikazan = false;
	
	private bool prikazujBlur = false;


	 
	public GameObject[] dijaloziSvi;
	void Start()
	{
		// systemMemorySize is in megabytes, so this needs more than 800 MB.
		if(SystemInfo.systemMemorySize > 800)
		{
			prikazujBlur = true;
		}
	}
	
	
	
	public void PrikaziDijalog(int dijalog)
	{
		GameObject.Find ("ThinkBubbles").SendMessage ("UgasiSveBubble");
		
		if(prikazujBlur)
		{
		}

		// An index outside the array, such as -1, hides every dialog.
		for(int i=0; i< dijaloziSvi.Length; i++)
		{
			if(i == dijalog)
			{
				dijaloziSvi[i].SetActive(true);
			}
			else
			{
			    dijaloziSvi[i].SetActive(false);	
			}
			
		}
		ProveriDijaloge();
	}
	

	
	public void UgasioSeDijalog()
	{
		if(prikazujBlur)
		{
		}
		ProveriDijaloge();
	}
	
	private void ProveriDijaloge()
	{
		DijalogPrikazan = false;
		
		
		for(int i=0; i<transform.childCount; i++)
		{
			if(transform.GetChild(i).gameObject.activeInHierarchy)
			{
				DijalogPrikazan = true;
			}
		}
		
	}
}
