/*
 * 2D counterpart without a root object: PromeniSobu shows only the room at the index, and an index
 * outside the array hides every room.
 */
using UnityEngine;

public class KontrolaEkranaHUD : MonoBehaviour
{
	public GameObject[] sobe2D;
	
	private void UgasiSveSobe()
	{
		for(int i=0; i<sobe2D.Length; i++)
		{
			sobe2D[i].SetActive(false);
		}
		
	}
	
	private void UkljuciSobu(int soba)
	{
		for(int i=0; i<sobe2D.Length; i++)
		{
			if(soba == i)
			{
				sobe2D[i].SetActive(true);
			}
			else
			{
				sobe2D[i].SetActive(false);
			}
		}
	}
	
	public void PromeniSobu(int soba)
	{
		UkljuciSobu(soba);
	}
	
	public void UgasiSve()
	{
		UgasiSveSobe();
	}
}
