/*
 * Shows one thought bubble at a time. The public methods pick an index into thinkBubblesGame and
 * start UkljuciBubble, which runs only when there is no recording, no talking and no bubble
 * already in progress. A bubble stays up for 2 s in all, and the static PrikazanBubble is true for
 * the middle second. UgasiSveBubble stops the sequence and hides every bubble.
 */
using UnityEngine;
using System.Collections;

public class ThinkBubbles : MonoBehaviour {
	public GameObject[] thinkBubblesGame;
	public GameObject slushanjeObjekat;
	private bool moze=true;
	public static bool PrikazanBubble;

	void Start () {
		PrikazanBubble=false;
	}

	IEnumerator UkljuciBubble(int bubble){
		// If any condition fails the coroutine just ends, so the request is dropped rather than
		// queued.
		if(slusanjeIsmaranje.snima==false && slushanjeObjekat.GetComponent<slusanjeIsmaranje>().Prica==false && moze==true){
			moze=false;
			slushanjeObjekat.SetActive(false);
			thinkBubblesGame[bubble].SetActive(true);
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("ZvuciSve").SendMessage("PrekiniPaPustiZvuk",61);
			PrikazanBubble=true;
			slushanjeObjekat.SetActive(false);
			yield return new WaitForSeconds(1f);
			slushanjeObjekat.SetActive(false);
			PrikazanBubble=false;
			yield return new WaitForSeconds(0.5f);
			thinkBubblesGame[bubble].SetActive(false);
			moze=true;
		}

		yield return null;
	}

	public void UgasiSveBubble(){
		PrikazanBubble=false;
		// Stopping by name matches the string-based StartCoroutine calls. moze must be reset,
		// since the stopped coroutine would never set it back to true.
		StopCoroutine("UkljuciBubble");
		moze=true;
		for(int i=0;i<thinkBubblesGame.Length;i++){
			thinkBubblesGame[i].SetActive(false);
		}
	}

	public void PrikaziThinkMiniGames(){
		StartCoroutine("UkljuciBubble",3);
	}

	public void PrikaziThinkKlavir(){
		StartCoroutine("UkljuciBubble",4);
	}

	public void PrikaziThinkKasetofon(){
		StartCoroutine("UkljuciBubble",5);
	}

	/// <summary>
	/// Needs are checked in a fixed priority order and the first true one wins; if none is true,
	/// nothing is shown. Index 3 is shared with PrikaziThinkMiniGames.
	/// </summary>
	public void PrikaziThinkBubble(){


		if(EnergyKontroler.kakiMuSe){
			Debug.Log ("prikazi think kupatilo");
			StartCoroutine("UkljuciBubble",0);
		}else if(EnergyKontroler.gladanJe){
			Debug.Log ("prikazi think kuhinja");
			StartCoroutine("UkljuciBubble",1);
		}else if(EnergyKontroler.umoranJe){
			Debug.Log ("prikazi think spavaca");
			StartCoroutine("UkljuciBubble",2);
		}else if(EnergyKontroler.smorenJe){
			Debug.Log ("prikazi think dnevna");
			StartCoroutine("UkljuciBubble",3);
		}
	}

}
