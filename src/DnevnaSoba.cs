/*
 * Drives the living-room screen by turning pointer input into avatar reactions and screen changes.
 * OnEnable resets the avatar and room UI, starts a repeating hint check, and runs a delayed check
 * that shows or hides the chest. On each left-button press, Update raycasts the HUD camera and the
 * main camera. The names it hits, together with flags set at press time (PoceoStomak, PoceoGlava,
 * PoceoSwipe, drziPristisnuto), decide what the release does: a HUD click, a tap on a body part or
 * room object, belly tickling, a swipe or a slap. The results go to KontrolaAnimacijaAvatara or,
 * by SendMessage, to scene objects looked up by name. Swipe tests compare the press and release
 * positions against a fifth of the screen width read in Start.
 */
using UnityEngine;
using System.Collections;

public class DnevnaSoba : MonoBehaviour 
{

	public KontrolaAnimacijaAvatara kontrolaAnimacija;

	/// <summary>
	/// Set when the piano starts; while true, Update ignores both presses and releases, and only
	/// OnEnable clears it again.
	/// </summary>
	bool OnemoguciKlik;


	public Camera HudCamera;

	/// <summary>
	/// Names of the objects hit under the pointer at press time, or empty when nothing was hit;
	/// they persist until the next press, and the release logic reads them rather than the
	/// release-time hits.
	/// </summary>
	string rez2dKamera;
	string rez3dKamera;
	/// <summary>
	/// Static, so other classes can read it; true from the start of belly tickling until it ends or
	/// this room is disabled.
	/// </summary>
	public static bool mazisGa = false;

	/// <summary>
	/// Set on press and read on release to choose a handler; the release checks head first, then
	/// the swipe on empty space, then the belly.
	/// </summary>
	bool PoceoStomak = false;
	bool PoceoSwipe = false;
	bool PoceoGlava = false;

	Vector3 PozicijaMisPocetna;

	Vector3 PozicijaMisKrajnja;
	/// <summary>
	/// Screen width in pixels, captured once in Start; every swipe threshold is Sirina/5, so a
	/// 1080-wide screen needs more than 216 pixels of movement.
	/// </summary>
	float Sirina;


	/// <summary>
	/// True from a press on the belly or head until the release; ProveriSwipeStomaka starts
	/// tickling only if this is still true after 0.3 seconds.
	/// </summary>
	bool drziPristisnuto = false;


	public GameObject AktivnoDugmeZaSobu;
	public Transform ceoAvatar;


	public GameObject klavirGame;

	/// <summary>
	/// Indexed by Trepkaj; ProveriMisli uses entries 0, 1 and 2.
	/// </summary>
	public Animator[] animatoriDelovi;


	public EnergyKontroler energyKontroler;

	public GameObject miniDugme;

	/// <summary>
	/// Set by TakeScreenshot so that the next OnDisable skips the click sound; OnDisable resets it.
	/// </summary>
	bool KrenuoSlikanje= false;

	public GameObject kovceg;

	public void ProveriVideoZaKovceg()
	{
		StartCoroutine("ProveriZaKovceg");
	}

	/// <summary>
	/// Asks Komunikacija to check for video ads, then waits 2 seconds so the answer can set the
	/// static flag before the chest is shown or hidden. If Komunikacija is absent, the flag is
	/// still read as it stands.
	/// </summary>
	IEnumerator ProveriZaKovceg()
	{
	
		yield return new WaitForSeconds(2.0f);
		if(GameObject.Find("Komunikacija")!= null)
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame");
		yield return new WaitForSeconds(2.0f);
		if(Komunikacija.imaVideoReklame)
				kovceg.SetActive(true);
		else
				kovceg.SetActive(false);
	}


	void OnApplicationPause (bool arg)
	{
		// arg is false when the app resumes, so the chest availability is checked again after a
		// return from the background.
		if(!arg)
		{
					ProveriVideoZaKovceg();
		}
	}

	void OnEnable()
	{
		ProveriVideoZaKovceg();
		miniDugme.SetActive(true);
		// Cancelling first keeps repeated enables from stacking timers; the first hint comes after
		// 4.5 seconds and the rest every 12 seconds.
		CancelInvoke("ProveriMisli");
		InvokeRepeating("ProveriMisli",4.5f,12);
		int brr=0;
		GameObject.Find("DugmiciEnergije").SendMessage("UpaljenaSoba",brr);
		OnemoguciKlik = false;
		// Puts the avatar back at this room's fixed local position each time the room opens.
		ceoAvatar.localPosition = new Vector3(-0.015f,0,-0.1335f);
		AktivnoDugmeZaSobu.SetActive(true);
		kontrolaAnimacija.ZaustaviCekanje();
		kontrolaAnimacija.PustiIdle("pocetak dnevna");
	}

	void OnDisable()
	{
		// GameObject.Find returns null when the object is gone, for example while the scene tears
		// down. SendMessage on that null throws and the catch swallows it, so the hint timer, the
		// petting flag and the room button are cleared before the sounds.
		try
		{
			miniDugme.SetActive(false);
			CancelInvoke("ProveriMisli");
			mazisGa=false;
			
			AktivnoDugmeZaSobu.SetActive(false);
			
			GameObject.Find("ZvuciSve").SendMessage("ZaustaviZvuk");
			// The click sound plays on leaving the room unless the screenshot path caused the
			// disable.
			if(!KrenuoSlikanje)
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			KrenuoSlikanje = false;
		}
		catch(System.Exception)
		{
		
		}
	}



	/// <summary>
	/// Animator parameter names are 1-based: kojiDeo 0 turns "pulsira1" on for 3 seconds and then
	/// off.
	/// </summary>
	IEnumerator Trepkaj(int kojiDeo)
	{
		string redniBroj = (kojiDeo+1 ).ToString();
		animatoriDelovi[kojiDeo].SetBool("pulsira"+redniBroj,true);
		yield return new WaitForSeconds(3.0f);
		animatoriDelovi[kojiDeo].SetBool("pulsira"+redniBroj,false);
	}


	/// <summary>
	/// Energy needs win: if any need flag is set, only the need bubble shows. Otherwise the first
	/// feature whose key was never written, in the order mini games, piano, cassette player, pulses
	/// and gets a bubble. Once all three keys exist, nothing is shown.
	/// </summary>
	void ProveriMisli()
	{
		//prioritet za energy
		if(EnergyKontroler.kakiMuSe || EnergyKontroler.gladanJe || EnergyKontroler.umoranJe)
		{
			Debug.Log("mora na neku nuzdu");
			GameObject.Find("ThinkBubbles").SendMessage("PrikaziThinkBubble");
		}
		else
		{
			if(!PlayerPrefs.HasKey("UsaoMiniGames"))
			{
				StartCoroutine("Trepkaj",0);
				GameObject.Find("ThinkBubbles").SendMessage("PrikaziThinkMiniGames");
			}
			else if(!PlayerPrefs.HasKey("UsaoKlavir"))
			{
				StartCoroutine("Trepkaj",1);
				GameObject.Find("ThinkBubbles").SendMessage("PrikaziThinkKlavir");
			}
			else if(!PlayerPrefs.HasKey("UsaoKasetofon"))
			{
				StartCoroutine("Trepkaj",2);
				GameObject.Find("ThinkBubbles").SendMessage("PrikaziThinkKasetofon");
			}
		}
		
	}

	/// <summary>
	/// True when movement on either axis exceeds Sirina/5, and the vertical axis is also measured
	/// against the width. With Sirina 1000, moving x from 600 to 350 gives 250 &gt; 200, so the
	/// result is true. It reads the stored PozicijaMisKrajnja, so callers must set that first.
	/// </summary>
	bool IspitivanjeSvajpa()
	{
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5f)
		{
			return true;
		}
		else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5f)
		{
			return true;
		}
		else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5f)
		{
			return true;
		}
		else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5f)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Samples the pointer 0.3 seconds after a belly or head press. Enough movement means a swipe;
	/// otherwise a still-held, untired press starts tickling and clears PoceoGlava, so the release
	/// ends tickling instead of calling Glava.
	/// </summary>
	IEnumerator ProveriSwipeStomaka()
	{
		yield return new WaitForSeconds(0.3f);
		PozicijaMisKrajnja = Input.mousePosition; 
			if(IspitivanjeSvajpa())
			{
				Debug.Log("swajp");
				StomakSwipe();
			}
			else
			{
				if(drziPristisnuto && !EnergyKontroler.umoranJe)
				{
				Debug.Log("golicanje");
				 PoceoStomak = true;
				 PoceoGlava  = false;
					PoceoStomakGolicanje();	
				}
			}

	}

	void PoceoStomakGolicanje()
	{
		mazisGa = true;
		Debug.Log ("Poceo stomak PREDE");
		PoceoStomak = true;
		kontrolaAnimacija.PoceoGolicanje();
	}

	void ZavrsiStomakGolicanje()
	{
		mazisGa = false;
		Debug.Log ("Zavrshio stomak PREDE");
		PoceoStomak = false;
		kontrolaAnimacija.ZavrshioGolicanje();
	}

	/// <summary>
	/// Re-reads the pointer and acts on the first direction that passes, in the order left, right,
	/// down, up, so horizontal movement wins when both axes pass. Left means the pointer moved
	/// toward smaller x.
	/// </summary>
	public void StomakSwipe()
	{

		PozicijaMisKrajnja = Input.mousePosition;
		
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5f)
		{
			Debug.Log("SWIPE LEVO");
			kontrolaAnimacija.SvajpLevo();
		}
		else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5f)
		{
			Debug.Log("SWIPE DESNO");
			
			kontrolaAnimacija.SvajpDesno();

		}
		else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5f)
		{
			Debug.Log("SWIPE DOLE");
			kontrolaAnimacija.SvajpDole();
		}
		else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5f)
		{
			Debug.Log("SWIPE GORE");
			kontrolaAnimacija.SvajpGore();
		}
		
	}

	/// <summary>
	/// Relies on PozicijaMisKrajnja set by the release in Update. No swipe gives a straight slap
	/// and a horizontal swipe a side slap; a purely vertical swipe plays nothing. Either way
	/// PoceoGlava is cleared.
	/// </summary>
	public void Glava()
	{
		Debug.Log("glavaaaa");
		if(!IspitivanjeSvajpa())
		{
			Debug.Log("Nije SWAJP GLAVE Udarac u glavu");
			kontrolaAnimacija.SamarPravo();
		}
		else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5f)
		{
			Debug.Log("SAMAR LEVO");
			kontrolaAnimacija.SamarLevo();
		}
		else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5f)
		{
			Debug.Log("SAMAR DESNO");
			
			kontrolaAnimacija.SamarDesno();
		}

		PoceoGlava = false;}

	/// <summary>
	/// Handles a release after a press on nothing. Only horizontal swipes with the stored 3D name
	/// equal to "GlavaSamar" play a slap; every other case only logs.
	/// </summary>
	public void ZavrshiSwipe()
	{
	
		PozicijaMisKrajnja = Input.mousePosition;
		PoceoSwipe = false;
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5f)
		{
			
			Debug.Log("SWIPE DESNO PRAZNO " + rez3dKamera);
			if(rez3dKamera == "GlavaSamar")
			{
				Debug.Log("Animacija:SamarLevo");
				kontrolaAnimacija.SamarLevo();
			}
			else
			{
				Debug.Log("Animacija:SwipeLevo");
			}


		}
		else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5f)
		{
			Debug.Log("SWIPE Levo PRAZNO " + rez3dKamera );
			if(rez3dKamera == "GlavaSamar")
			{
				Debug.Log("Animacija:SamarDesno");
				kontrolaAnimacija.SamarDesno();
			}
			else
			{
				Debug.Log("Animacija:SwipeDesno");
				
			}
		}
		else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5f)
		{
			Debug.Log("SWIPE DOLE");
		}
		else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5f)
		{
			Debug.Log("SWIPE GORE");
		}
		
	}

	void Start ()
	{

	kontrolaAnimacija.PustiIdle("pocetak dnevna");
	// Read once, so a later change in resolution does not change the swipe threshold.
	Sirina = Screen.width;


}
	void Update () 
	{




		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape first dismisses the overlay flagged on Komunikacija, does nothing while a
			// dialog is shown, and only otherwise saves the play time and quits.
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else if(KontrolaDijaloga.DijalogPrikazan)
			{
				Debug.Log("nista");
			}
			else
			{
				Debug.Log("ugasi igricu");
				
				// Adds this session's seconds not yet added by a snapshot to the stored total: 100
				// stored plus 60 running gives 160. This runs only on the Escape quit path.
				float vremeUkupno = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji",0);
				
				vremeUkupno +=Time.realtimeSinceStartup-SaveGame.vremeDodato;
				
				PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji",vremeUkupno);
				Application.Quit();
			}
		}

		// The HUD hit takes precedence over the 3D hit. Belly, head and empty space arm the hold
		// and swipe logic now, while any other 3D object waits for the release.
		if(Input.GetMouseButtonDown(0)  && !OnemoguciKlik)
			{
				kontrolaAnimacija.UgasiSlushanje();
					PozicijaMisPocetna = Input.mousePosition;
					rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
					rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
					if(rez2dKamera == string.Empty)
					{
								if(rez3dKamera == "StomakColl")
								{
									StartCoroutine("ProveriSwipeStomaka");
									drziPristisnuto = true;
								}
								else if(rez3dKamera == "GlavaColl")
								{
										drziPristisnuto = true;
										StartCoroutine("ProveriSwipeStomaka");
										PoceoGlava = true;
								}
								else if(rez3dKamera == string.Empty)
								{
									PoceoSwipe = true;
								}
					}
					else
					{
						AnimateButton(rez2dKamera,true);
					}
			}
			else if(Input.GetMouseButtonUp(0) && !OnemoguciKlik)
			{

				// rez1 and rez2 are the hits at release; a click counts only when the same object
				// is under the pointer at both press and release.
				PozicijaMisKrajnja = Input.mousePosition;
				string rez1 = RaycastFunct2DCamera(Input.mousePosition);
				string rez2 = RaycastFunct3DCamera(Input.mousePosition);
				

					drziPristisnuto = false;
					// Branches on the press-time HUD result, so a drag that starts on a button
					// never reaches the 3D handlers.
					if(rez2dKamera == string.Empty)
					{
							if(PoceoGlava)
							{
								Glava();
							}
							else if(PoceoSwipe)
							{
									ZavrshiSwipe();
							}
							else if(PoceoStomak)
							{
								ZavrsiStomakGolicanje();
							}
							else if(rez3dKamera == rez2)
							{
								KlikNa3DObjekat(rez2);
							}
							
						}
						else
						{
						AnimateButton(rez2dKamera,false);
							if(rez2dKamera != string.Empty && rez2dKamera == rez1)
							{
								KlikNa2DObjekat(rez1);
							}
					}
					
			}

	}

	void AnimateButton(string ime, bool pritisnuto)
	{
		// Only objects whose names contain "Dugme" are animated, and only if they carry an
		// Animator.
		if(ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>() != null)
		{
				GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo",pritisnuto);
		}
	}

	void KlikNa3DObjekat(string imeObjekta)
	{
		Debug.Log(imeObjekta);
					if(imeObjekta == "StomakColl")
					{
						// drziPristisnuto has already been cleared by Update, so this blocks the
						// tap only when the pointer moved far enough to count as a swipe.
						if(!drziPristisnuto && !IspitivanjeSvajpa())
						{
							Debug.Log("TAP PO STOMAKU ANIMCIJA grebe ekran ili golicanje");
							kontrolaAnimacija.KlikNaStomak();
						}
					}
					else if(imeObjekta == "LevaRukaColl")
					{
						kontrolaAnimacija.KlikNaLevuRuku();
					}
					else if(imeObjekta == "DesnaRukaColl")
					{
						kontrolaAnimacija.KlikNaDesnuRuku();
					}
					else if(imeObjekta == "LevaNogaColl")
					{
						kontrolaAnimacija.KlikNaLevuNogu();
					}
					else if(imeObjekta == "DesnaNogaColl")
					{
						kontrolaAnimacija.KlikNaDesnuNogu();
					}
					else if(imeObjekta == "NosColl")
					{
						kontrolaAnimacija.KlikNaNos();
					}
					else if(imeObjekta == "Kasetofon")
					{

						//kasetofon

						GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);

						// When tired, the tired dialog opens instead and the hint key is not
						// written.
						if(EnergyKontroler.umoranJe)
							GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliToTiredDijalog");
						else
						{
							// Writing any value makes the key exist, which stops ProveriMisli from
							// hinting at this feature.
							PlayerPrefs.SetString("UsaoKasetofon","aaa");
							Debug.Log("Pokreni slushanje muzike");	
							GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSlushanjeMuzikeSobu");
						}
					}
					else if(imeObjekta == "Klavir")
					{

						GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);


						if(EnergyKontroler.umoranJe)
							GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliToTiredDijalog");
						else
						{
							PlayerPrefs.SetString("UsaoKlavir","aaa");
							// Blocks all input until this room is enabled again.
							OnemoguciKlik = true;
							Debug.Log("Pokreni Klavir");	
							StartCoroutine("PokreniKlavir");
						}
					}
					else if(imeObjekta == "Konzola")
					{
						Debug.Log("Pokreni Mini Igrice");	
					
						if(GameObject.Find("Komunikacija")!=null)
						{
								GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","IdeUMiniIgrice:SlikaKonzola");
								GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","IdeUMiniIgrice:SlikaKonzola");
						}
						PlayerPrefs.SetString("UsaoMiniGames","aaa");
						GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliMiniGames");
					}
					else if(imeObjekta == "Sat")
					{
						GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",2);
						Debug.Log("Pokreni Sat");	
					}
	}


	/// <summary>
	/// Shows the piano object and starts the avatar's piano animation, then after 3.33 seconds asks
	/// the flow controller to switch to the piano screen.
	/// </summary>
	IEnumerator PokreniKlavir()
	{
		klavirGame.SetActive(true);
		kontrolaAnimacija.PokreniKlavir();
		yield return new WaitForSeconds(3.33f);
		GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSviranjeKlaviraSobu");
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		Debug.Log("klik na hud: "+ imeObjekta);	
		if(imeObjekta == "KuhinjaSobaDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
		}
		else if(imeObjekta == "KupatiloSobaDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKupatilo");
		}
		else if(imeObjekta == "SpavacaSobaDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuSpavacu");
		}
		else if(imeObjekta == "DressUpDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDressUpSobu");
		}
		else if(imeObjekta == "DecorDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDecorSobuDnevnu");
		}
		else if(imeObjekta == "LevelDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLevelInfo");
		}
		else if(imeObjekta == "ScreenshotDugme")
		{
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",4);
					// Sets KrenuoSlikanje before the capture so the room's disable skips its click
					// sound.
					TakeScreenshot();
		}
		else if(imeObjekta == "SlikajSeDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSlikanjeKameromSobu");
		}
		else if(imeObjekta == "CoinsHolderDugme") //coinsholder
		{
				if(GameObject.Find("Komunikacija")!=null)
					{
						GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","IdeUShop:DugmeCoins:Sobe");
						GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","IdeUShop:DugmeCoins:Sobe");
					}
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		}
		else if(imeObjekta == "CoinsHolder2Dugme") //coinsholder
		{
			if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","IdeUShop:GLAVNODUGME");
					GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","IdeUShop:GLAVNODUGME");
				}
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		}
		else if(imeObjekta == "SettingsDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
		}
		else if(imeObjekta == "RecordVideosDugme")
		{
			GameObject.Find("KamcordKontrola").SendMessage("SnimanjeDugme");
		}
		else if(imeObjekta == "WatchVideosDugme")
		{
			GameObject.Find("KamcordKontrola").SendMessage("PrikaziVideoKlipove");
		}
		else if(imeObjekta == "MIniGames2Dugme")
		{
			
			Debug.Log("Pokreni Mini Igrice");
			PlayerPrefs.SetString("UsaoMiniGames","aaa");
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","IdeUMiniIgrice:ObicnoDugme");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","IdeUMiniIgrice:ObicnoDugme");
			}

			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliMiniGames");
		}
		else if(imeObjekta == "KovcegCeoDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			if(GameObject.Find("Komunikacija")!=null)
			{
					GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame");
			}

		}
		else if(imeObjekta == "DiscountDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDiscountDijalog");
		}
	}

	void TakeScreenshot()
	{
		KrenuoSlikanje = true;
		GameObject.Find("ScreenshotKontroler").SendMessage("Slikaj");
	}

	
	/// <summary>
	/// Returns the name of the first transform hit within 30 units along the HUD camera's ray, or
	/// an empty string when nothing is hit; the 3D variant does the same with Camera.main.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast (ray, out hit, 30))
		{
			return(hit.transform.name);
		}
		
		return string.Empty;
	}
	
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast (ray, out hit, 30))
		{
			return(hit.transform.name);
		}
		
		return string.Empty;
	}

	void NeMozeDaSeIgra()
	{}
}
