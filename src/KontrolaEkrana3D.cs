/*
 * PromeniSobu shows the 3D room at the given index plus the sve3D root and hides the other rooms;
 * an out-of-range index leaves only the root on. UgasiSve hides every room and the root.
 */
using UnityEngine;

public class KontrolaEkrana3D : MonoBehaviour
{
	public GameObject[] sobe3D;
	public GameObject sve3D;
	
	private void UkljuciSobu(int soba)
	{
		for(int i=0; i< sobe3D.Length; i++)
		{
			if(soba == i)
			{
				sobe3D[i].SetActive(true);
			}
			else
			{
				sobe3D[i].SetActive(false);
			}
		}
	}
	

	
	private void UgasiSveSobe()
	{
		for(int i=0; i<sobe3D.Length; i++)
		{
			sobe3D[i].SetActive(false);
		}
		
	}
	
	public void PromeniSobu(int soba )
	{
		UkljuciSobu(soba);
		sve3D.SetActive(true);
	}
	
	public void UgasiSve()
	{
		UgasiSveSobe();
		sve3D.SetActive(false);
	}
}
