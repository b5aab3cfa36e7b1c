/*
 * Shows one full-screen panel by index and hides the others, after asking ThinkBubbles to close
 * all bubbles. An out-of-range index hides every panel.
 */
using UnityEngine;

public class KontrolaFullScreenEkrana : MonoBehaviour
{
	public GameObject[] ekraniFullScreen;
	
	public void UkljuciEkran(int ekran)
	{
		
		GameObject.Find ("ThinkBubbles").SendMessage ("UgasiSveBubble");
		
		for(int i=0; i< ekraniFullScreen.Length; i++)
		{
			if(ekran == i)
			{
				ekraniFullScreen[i].SetActive(true);

			}
			else
			{
				ekraniFullScreen[i].SetActive(false);
				
			}
		}
	}
	
	public void UgasiSveEkrane()
	{
		for(int i=0; i< ekraniFullScreen.Length; i++)
		{
				ekraniFullScreen[i].SetActive(false);
		
		}
	}

}
