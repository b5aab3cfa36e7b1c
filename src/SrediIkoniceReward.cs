/*
 * Lays out reward icons in a row by hiding every one, then showing and placing those selected by a
 * count and a marker string.
 */
using UnityEngine;

public class SrediIkoniceReward : MonoBehaviour {

	public GameObject[] ikonice;

	private float[] pozicije4={-1.5f,-0.6f,0.3f,1.2f};
	private float[] pozicije3={-1f,0f,1f};
	private float[] pozicije2={-0.6f,0.6f};

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// broj picks the layout. With 4, every icon is placed by index from pozicije4. With 3 or 2,
	/// only icons whose character in poruka is "i" are shown, filling that layout's slots left to
	/// right. Any other value puts the marked icons at the origin. Example: "ixii" with broj 3 puts
	/// icons 0, 2 and 3 at -1, 0 and 1. Outside case 4, poruka needs at least ikonice.Length
	/// characters, and the number of "i" marks must not exceed the slot count.
	/// </summary>
	public void SrediIkonice(string poruka, int broj)
	{

		for(int i=0;i<ikonice.Length;i++)
		{
			ikonice[i].SetActive(false);
		
		}

		if(broj==4)
		{
				// Here poruka is not read, and ikonice can have at most four entries because
				// pozicije4 has four.
				for(int i=0;i<ikonice.Length;i++)
					{
							ikonice[i].SetActive(true);
							ikonice[i].transform.localPosition=new Vector3(pozicije4[i],0,0);
					}

		}
		else if(broj==3)
		{
			int aktivno=0;
			for(int i=0;i<ikonice.Length;i++)
				{
						if(poruka.Substring(i,1)=="i")
						{
							ikonice[i].SetActive(true);
							ikonice[i].transform.localPosition=new Vector3(pozicije3[aktivno],0,0);
							aktivno++;
							
						}
					
				}
		}
		else if(broj==2)
		{
				int aktivno=0;
			for(int i=0;i<ikonice.Length;i++)
				{
						if(poruka.Substring(i,1)=="i")
						{
							ikonice[i].SetActive(true);
							ikonice[i].transform.localPosition=new Vector3(pozicije2[aktivno],0,0);
							aktivno++;
							
						}
					
				}
		
		}
		else
		{
					for(int i=0;i<ikonice.Length;i++)
				{
						if(poruka.Substring(i,1)=="i")
						{
							ikonice[i].SetActive(true);
							ikonice[i].transform.localPosition=new Vector3(0,0,0);
							
						}
					
				}
		}
		

	}
	
}
