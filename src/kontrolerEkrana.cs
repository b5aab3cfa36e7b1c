/*
 * Runs the in-game screens. Start resets the time scale and the static flags, hides every child
 * screen, and shows the first tutorial step once, remembered in PlayerPrefs. Escape and app
 * backgrounding toggle pause unless the game has ended. Pausing stops time, shows child screen 1
 * and pauses the background music. Touches act only when press and release hit the same named
 * object, and they advance or close tutorial steps, pause the game, or swap the ball through
 * KuglaIspaljivanje.PromeniLopticu.
 */
using UnityEngine;
using System.Collections;

public class kontrolerEkrana : MonoBehaviour 
{	
	public KontrolaZvukaBubble pustanjeZvuka;
	public GameObject zamenaLoptica;
	public GameObject tutorijalPart1,tutorijalPart2,tutorijalPart3,tutorijalPart4,tutorijalPart5,tutorijalPart6,tutorijalPart7;
	public KuglaIspaljivanje kugla;
	/// <summary>
	/// These are static so that KrajEkranbubble, OnenableSkripta and KuglaIspaljivanje can read or
	/// set them.
	/// </summary>
	public static bool Pauza,aktivanTutorijal;
	string rez;
	bool zabraniKlik;
	public static bool  KrajIgre=false;
	void Start () 
	{
		Time.timeScale=1;
		KrajIgre=false;
		Pauza=false;
		aktivanTutorijal=false;
	
		UgasiSveEkrane();

		if(PlayerPrefs.HasKey("tutorijal")==false)
		{
			aktivanTutorijal=true;

			PlayerPrefs.SetString("tutorijal","sss");

			zamenaLoptica.SetActive(false);
			tutorijalPart1.SetActive(true);
		}
		else
		{zamenaLoptica.SetActive(true);}
	}

	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			if(Pauza && !KrajIgre)
			{
				UgasiPauzu();
			}
			else if(!Pauza && !KrajIgre)
			{
				UpaliPauzu();
			}
		}

		if (Input.GetMouseButtonDown(0))
		{	
			rez=RaycastFunct(Input.mousePosition);
			if(rez.Contains("Dugme")){
			}
		}
		else if(Input.GetMouseButtonUp(0)){
			
			if(rez.Contains("Dugme") || rez.Contains("ZamenaLoptice") || rez.Contains("Deo") ){
				
				string rezUp=RaycastFunct(Input.mousePosition);
				
				if(rez==rezUp)
				{
					if(rez=="PauzaDugme")
					{
						UpaliPauzu();
					}
					else if(rez=="ZamenaLoptice")
					{
						// Blocks repeated swaps until OmoguciKLik clears the flag.
						if(!zabraniKlik)
						{
							zabraniKlik=true;
							kugla.PromeniLopticu();
							StartCoroutine("OmoguciKLik");

						}
					}
					else if(rez=="PrviDeo")
					{
						tutorijalPart1.SetActive(false);
						tutorijalPart2.SetActive(true);
					}
					else if(rez=="DrugiDeoZamenaLoptica")
					{
						tutorijalPart2.SetActive(false);
						zamenaLoptica.SetActive(true);
						aktivanTutorijal=false;
					}
					else if(rez=="DeoMetalnaKuglaTut")
					{
						tutorijalPart3.SetActive(false);
						aktivanTutorijal=false;
					}
					else if(rez=="DeoRainBowKuglaTut")
					{
						tutorijalPart4.SetActive(false);
						aktivanTutorijal=false;
					}
					else if(rez=="DeoVatrenaKuglaTut")
					{
						tutorijalPart5.SetActive(false);
						aktivanTutorijal=false;
					}
					else if(rez=="DeoVodenaKuglaTut")
					{
						tutorijalPart6.SetActive(false);
						aktivanTutorijal=false;
					}
					else if(rez=="DeoBombaKuglaTut")
					{
						tutorijalPart7.SetActive(false);
						aktivanTutorijal=false;
					}

					
				}
				
			}
		}
	}

	IEnumerator OmoguciKLik()
	{
		// WaitForSeconds uses scaled time, so while timeScale is 0 the unlock waits until the game
		// is unpaused.
		yield return new WaitForSeconds(0.35f);
		zabraniKlik=false;
	}
	
	/// <summary>
	/// The child whose index equals arg is shown and all others are hidden; UpaliEkran(1) shows
	/// only child 1.
	/// </summary>
	public void UpaliEkran(int arg) // 0 kraj, 1 pauza, 2 win 
	{
		
		for(int i =0;i<this.transform.childCount;i++)
		{
			if(i==arg)
			{transform.GetChild(i).gameObject.SetActive(true);}
			else{
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
	
	public void UgasiSveEkrane()
	{
		for(int i =0;i<this.transform.childCount;i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	
	public void UpaliPauzu()
			{
				
				Pauza=true;
				Time.timeScale=0;
				UpaliEkran(1);
				pustanjeZvuka.PauzirajPozadinsku();
			}
			
	public void UgasiPauzu()
			{	
				Time.timeScale=1;
				Pauza=false;
				UgasiSveEkrane();
				pustanjeZvuka.PustiPozadinskuMuziku();
			}
			
	void OnApplicationPause(bool pause)
	{
		if(pause)
		{
			// Backgrounding pauses the game only during play, not after it ends or while a
			// tutorial is showing.
			if(!KrajIgre && !aktivanTutorijal)
			{
		 		UpaliPauzu();				
			}
		}
		else
		{
			// When the app returns while still paused, the background music is paused again.
			if(Pauza){
			pustanjeZvuka.PauzirajPozadinsku();
			}
			
		}
	}
	void AnimateButton(GameObject btn, int Onoff){

	}
	
	
	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		Ray ray=Camera.main.ScreenPointToRay(tach+(Vector3.forward*4.71f));
		
		if (Physics.Raycast(ray, out hit,30f))
		{	
			return hit.transform.name;
		}
		return string.Empty;
	}
}
