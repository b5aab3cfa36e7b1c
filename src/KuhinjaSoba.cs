/*
 * Runs the kitchen screen of a virtual-pet game: it turns mouse or touch input into avatar
 * reactions, food feeding and screen changes. Each frame Update casts one ray through the HUD
 * camera and one through the main camera at the pointer, and stores the names of the hit objects
 * on press. On release it routes the gesture through flags set during the press: head slap, empty
 * swipe, belly tickle, 3D tap, HUD button or food drop. Dropped food near the mouth adds kitchen
 * energy or drinks a potion through messages to other scene objects. OnEnable and OnDisable start
 * and stop a repeating need check and restore the dragged food and sounds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Audio;
using System;
public class KuhinjaSoba : MonoBehaviour {

	public KontrolaAnimacijaAvatara kontrolaAnimacija;
	public AudioSource zvukMahanjeHranom;
	public Camera HudCamera;
	////***KONTROLA DODIRA***
	private string rez2dKamera;
	
	/// <summary>
	/// Name of the 3D object hit on the last press; release compares it with the release hit so a
	/// tap counts only if both hit the same collider.
	/// </summary>
	private string rez3dKamera;
	/// <summary>
	/// Set by the belly coroutine once a hold turns into tickling, and cleared by
	/// ZavrsiStomakGolicanje on release.
	/// </summary>
	private bool PoceoStomak;
	/// <summary>
	/// Set when a press hits nothing in either camera; cleared in ZavrshiSwipe.
	/// </summary>
	private bool PoceoSwipe;
	/// <summary>
	/// Set when a press lands on the head collider; Glava clears it on release.
	/// </summary>
	private bool PoceoGlava;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	/// <summary>
	/// Screen width in pixels, set in Start; a fifth of it is the swipe threshold on both axes.
	/// </summary>
	private float Sirina;
	/// <summary>
	/// True between a belly press and release; it lets the delayed belly check tell a held finger
	/// from one already lifted.
	/// </summary>
	private bool drziPristisnuto;
	public Animator[] tanjiriAnim;
	//*** ***//
	
	public GameObject AktivnoDugmeZaSobu;
	
	
	/// <summary>
	/// True while food is being dragged; it takes priority over every other release branch.
	/// </summary>
	private bool poceoHrana;
	private Vector3 pocetnaPozHrana;
	private float razdaljinaOdUsta;
	private Transform hranaJedna;
	public Transform pozicijaUsta;
	
	public Animator avatarAnim;
	
	/// <summary>
	/// Read in ZavrshioJeHranu, while OnEnable reads energyKontroler below; both are assigned
	/// separately in the inspector.
	/// </summary>
	public EnergyKontroler kontrolaEnergije;
	public Transform ceoAvatar;
	public Animator frizAnim;
	
	public EnergyKontroler energyKontroler;
	/// <summary>
	/// Set by TakeScreenshot so the next OnDisable skips sound 1, then reset there.
	/// </summary>
	private bool KrenuoSlikanje;
	
	/// <summary>
	/// Speed above which the food-waving sound starts; prekoGranice keeps it from restarting until
	/// the speed falls back below this value.
	/// </summary>
	private float granica = 1f;
	private bool prekoGranice;
	private float brzinaKretanja;
	
	public AudioMixer mixer;
	public GameObject[]tanjiriSvi;
	
	private void ProveriTanjire()
	{
		// Each plate object must carry a ProveraHranaNaTanjiru component, or GetComponent returns
		// null and the call throws.
		for(int tanjir=0;tanjir<tanjiriSvi.Length;tanjir++)
		{
			tanjiriSvi[tanjir].GetComponent<ProveraHranaNaTanjiru>().ProveriTanjire();
		}
	}

	void OnEnable()
	{
		// Repeats ProveriMisli first after 3 seconds and then every 10 seconds until OnDisable
		// cancels it.
		ProveriTanjire();
		InvokeRepeating("ProveriMisli",3,10);
		GameObject.Find("DugmiciEnergije").SendMessage("UpaljenaSoba",1);
		
		ceoAvatar.localPosition= new Vector3(-0.015f,0.007f,-0.1335f);
		AktivnoDugmeZaSobu.SetActive(true);

		kontrolaAnimacija.ZaustaviCekanje();
		// Only exactly 100 kitchen energy plays animation 13; any other value starts the kitchen
		// idle.
		if(energyKontroler.VratiEnergijuKuhinja()==100)
		{
			kontrolaAnimacija.PustiAnimacijuBre(13);
		}
		else
		{
			kontrolaAnimacija.PustiIdle("pocetak kuhinja");
		}
	}

	void OnDisable()
	{
		// Cleanup runs inside a try, so an exception partway stops the remaining steps without
		// leaving the method with an error.
		try{
		if(poceoHrana)
		{
			poceoHrana=false;
			// Puts the dragged food back where the drag began, so leaving the room mid-drag does
			// not strand it.
			hranaJedna.position=pocetnaPozHrana;
		}
		GameObject.Find("ZvuciSve").SendMessage("ZaustaviZvuk");
		if(!KrenuoSlikanje)
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
		}
		KrenuoSlikanje=false;
		CancelInvoke("ProveriMisli");
		AktivnoDugmeZaSobu.SetActive(false);
		}
		catch(Exception ex){

		}
	}

	/// <summary>
	/// Turns on the fridge pulse flag for three seconds, then turns it off.
	/// </summary>
	IEnumerator Trepkaj(int kojiDeo)
	{
		frizAnim.SetBool("pulsiraFriz", true);
		yield return new WaitForSeconds(3);
		frizAnim.SetBool("pulsiraFriz", false);
	}

	private void ProveriMisli()
	{
		// Any one of the three static need flags shows a think bubble instead of the fridge hint.
		if(EnergyKontroler.kakiMuSe||EnergyKontroler.gladanJe||EnergyKontroler.umoranJe)
		{
			Debug.Log("mora na neku nuzdu");
			GameObject.Find("ThinkBubbles").SendMessage("PrikaziThinkBubble");
		}
		else
		{
			// The fridge pulses only until the fridge has been opened once, because both fridge
			// click branches store this key.
			if(!PlayerPrefs.HasKey("UsaoUFrizider"))
			{
				StartCoroutine("Trepkaj",0);
			}
		}
	}

	/// <summary>
	/// Returns true when the pointer moved more than a fifth of the screen width along either axis;
	/// with Sirina 1000, a press at x=600 and release at x=350 differ by 250 &gt; 200, so it is a
	/// swipe.
	/// </summary>
	bool IspitivanjeSvajpa()
	{
		//Svaki svajp po nekoj Y osi
		if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x>Sirina/5)
		{
			return true;
			
		}
		else if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x<-Sirina/5)
		{
			return true;
		}
		else if(PozicijaMisPocetna.y-PozicijaMisKrajnja.y>Sirina/5)
		{
			return true;
			
		}
		else if(PozicijaMisPocetna.y-PozicijaMisKrajnja.y<-Sirina/5)
		{
			return true;
		}
		return false;
	}

	IEnumerator ProveriSwipeStomaka()
	{
		// Waits 0.3 seconds, then samples the pointer: a large move means a swipe, and a finger
		// still down without a large move starts tickling; a finger lifted before this leaves both
		// unchanged.
		yield return new WaitForSeconds(0.3f);
		PozicijaMisKrajnja=Input.mousePosition;
		if(IspitivanjeSvajpa())
		{
			StomakSwipe();
		}
		else
		{
			if(drziPristisnuto)
			{
				PoceoStomakGolicanje();
			}
		}
	}

	void PoceoStomakGolicanje()
	{
		Debug.Log("Poceo stomak PREDE");
		PoceoStomak=true;
		kontrolaAnimacija.PoceoGolicanje();
	}
	void ZavrsiStomakGolicanje()
	{
		Debug.Log("Zavrshio stomak PREDE");
		PoceoStomak=false;
		kontrolaAnimacija.ZavrshioGolicanje();
	}


	/// <summary>
	/// Tests the horizontal axis first, so a diagonal move past the threshold on both axes counts
	/// as left or right and never as up or down.
	/// </summary>
	public void StomakSwipe()
	{
		PozicijaMisKrajnja=Input.mousePosition;
		//Svaki svajp po nekoj Y osi
		if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x>Sirina/5)
		{
			Debug.Log("SWIPE LEVO");
			kontrolaAnimacija.SvajpLevo();
		}
		else if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x<-Sirina/5)
		{
			Debug.Log("SWIPE DESNO");
			kontrolaAnimacija.SvajpDesno();

		}
		else if(PozicijaMisPocetna.y-PozicijaMisKrajnja.y>Sirina/5)
		{
			Debug.Log("SWIPE DOLE");
			kontrolaAnimacija.SvajpDole();
			
		}
		else if(PozicijaMisPocetna.y-PozicijaMisKrajnja.y<-Sirina/5)
		{
			Debug.Log("SWIPE GORE");
			kontrolaAnimacija.SvajpGore();
		}
	}
	/// <summary>
	/// A head press that did not move far is a straight slap; a horizontal swipe gives a left or
	/// right slap; a purely vertical swipe plays nothing but still clears the flag.
	/// </summary>
	public void Glava()
	{
		Debug.Log("glavaaaa");
		if(!IspitivanjeSvajpa())
		{
			Debug.Log("Nije SWAJP GLAVE Udarac u glavu");
			kontrolaAnimacija.SamarPravo();
		}
		else if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x>Sirina/5)
		{
			Debug.Log("SAMAR LEVO");
			kontrolaAnimacija.SamarLevo();
			
		}
		else if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x<-Sirina/5)
		{
			Debug.Log("SAMAR DESNO");
			kontrolaAnimacija.SamarDesno();
		}
		
		PoceoGlava=false;
	}

	/// <summary>
	/// Only a horizontal empty swipe whose press hit a collider named GlavaSamar plays a slap;
	/// every other direction just logs.
	/// </summary>
	public void ZavrshiSwipe()
	{
		PozicijaMisKrajnja=Input.mousePosition;
		
		//Svaki svajp po nekoj Y osi
		PoceoSwipe=false;
		if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x>Sirina/5)
		{
			Debug.Log("SWIPE DESNO PRAZNO "+rez3dKamera);
			if(rez3dKamera == "GlavaSamar" )
			{
				Debug.Log("Animacija:SamarLevo");
				kontrolaAnimacija.SamarLevo();
				
			}
			else
			{
				Debug.Log("Animacija:SwipeLevo");
			}
			
		}
		else if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x<-Sirina/5)
		{
			Debug.Log("SWIPE Levo PRAZNO "+rez3dKamera);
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
		else if(PozicijaMisPocetna.y-PozicijaMisKrajnja.y>Sirina/5)
		{
			Debug.Log("SWIPE DOLE");
			
		}
		else if(PozicijaMisPocetna.y-PozicijaMisKrajnja.y<-Sirina/5)
		{
			Debug.Log("SWIPE GORE");
		}
		
		
	}

	/// <summary>
	/// Sirina is set only here, so the swipe threshold follows the width at startup.
	/// </summary>
	void Start () {
		Sirina=Screen.width;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Back or Escape first closes the open ad overlay when the flag is set; only otherwise
			// does it save play time and quit.
			if(Komunikacija.Chartboost==true)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				
			}else{
				Debug.Log("ugasi igricu");
				Debug.Log("ugasi igricu");
				
				// The session's real time, less what a snapshot added, is added to the stored total
				// before quitting. For example, 120 s stored plus a 30 s session saves 150.
				float t= PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji",0);
				t+= Time.realtimeSinceStartup-SaveGame.vremeDodato;
				
				PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", t);
				PlayerPrefs.Save();
				Application.Quit();
			}
		}
		
		//*** KONTROLA NAD DODIRIMA ***//
		if(Input.GetMouseButtonDown(0))
		{
			kontrolaAnimacija.UgasiSlushanje();
			PozicijaMisPocetna=Input.mousePosition;
			// The HUD ray is checked first; any HUD hit on press sends the gesture to the button
			// or food path, whatever the 3D ray hit.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera= RaycastFunct3DCamera(Input.mousePosition);
			if(rez2dKamera==string.Empty)
			{
				// A belly press starts the delayed 0.3-second check instead of deciding at once
				// between tap, swipe and tickle.
				if(rez3dKamera=="StomakColl")
				{
					StartCoroutine("ProveriSwipeStomaka");
					drziPristisnuto=true;
				}
				else if(rez3dKamera=="GlavaColl")
				{
					PoceoGlava=true;
				}
				else if(rez3dKamera==string.Empty)
				{
					PoceoSwipe=true;
				}
			}
			else
			{
				//Za svaku slicicu, dugme , HUD  proveri pozciju pre 
				if(rez2dKamera.Contains("Hrana"))
				{
					PoceoJeHranu();
					poceoHrana=true;
				}
				else
				{
					AnimateButton(rez2dKamera,true);
				}
			}
		}
		if(poceoHrana)
		{
			Vector3 pozPre= hranaJedna.position;
			// The food follows the pointer at depth 10 in front of the HUD camera.
			hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3( Input.mousePosition.x ,Input.mousePosition.y,10));
			// Speed scales the world distance moved this frame; moving 0.5 units in 0.02 s gives
			// 0.05*0.5/0.02 = 1.25, above granica, so the sound starts.
			brzinaKretanja = 0.05f*Vector3.Distance(hranaJedna.position,pozPre)/Time.deltaTime;
			
			if(!prekoGranice)
			{
				if(brzinaKretanja>granica)
				{
					// prekoGranice is set only when playback actually starts, so while the clip
					// still plays the check retries on each fast frame.
					if(!zvukMahanjeHranom.isPlaying)
					{
						zvukMahanjeHranom.Play();
						prekoGranice=true;
					}
				}
			}
			else
			{
				if(brzinaKretanja<granica)
				{
					prekoGranice=false;
				}
			}
			Vector2 usta=new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector3 mis3d= HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 mis= new Vector2(mis3d.x,mis3d.y);
			float xrazdaljina=(mis.x-usta.x);
			float yrazdaljina=(mis.y-usta.y);
			// Distance from pointer to mouth in the HUD camera's x-y plane; ZavrshioJeHranu
			// accepts a drop below 0.7.
			razdaljinaOdUsta=Vector2.Distance(usta,mis);
			
			// Head aim follows the pointer; a pointer 0.75 units right of the mouth gives -0.5
			// horizontally and 0.75 units above gives 0.5 vertically.
			avatarAnim.SetFloat("PozicijaGlaveVodoravno",xrazdaljina/-1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno",yrazdaljina/1.5f);
			
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			PozicijaMisKrajnja=Input.mousePosition;
			string rez2dKameraKrajnji = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKameraKrajnji= RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto=false;
			
			if(poceoHrana)
			{
				poceoHrana=false;
				ZavrshioJeHranu();
			}
			else
			{
				// The branch uses the press-time hit, not the release hit, so a gesture that
				// started off the HUD stays a 3D gesture.
				if(rez2dKamera==string.Empty)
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
					else
					{
						// After releasing the belly, the tap test inside KlikNa3DObjekat passes,
						// because drziPristisnuto was cleared above.
						if(rez3dKamera==rez3dKameraKrajnji)
						{
							KlikNa3DObjekat(rez3dKameraKrajnji);
						}
					}
				}
				else
				{
					
					// The pressed look is released even when the pointer slid off the button, but
					// the click fires only if press and release hit the same name.
					AnimateButton(rez2dKamera,false);
					if(rez2dKamera == rez2dKameraKrajnji)
					{
						KlikNa2DObjekat(rez2dKameraKrajnji);
					}
				}
			}
		}
		//*** KONTROLA NAD DODIRIMA KRAJ ***//
	}
	private void AnimateButton(string ime,bool pritisnuto)
	{
		// Only names containing Dugme that carry an Animator get the Kliknuo flag; other HUD
		// objects are ignored.
		if(ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>()!=null)
		{
			GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo",pritisnuto);
		}
	}

	private void PoceoJeHranu()
	{
		kontrolaAnimacija.ZaustaviCekanje();
		avatarAnim.SetInteger("BrojAnimacije",58);
		Debug.Log("PoceoJeHranu");
		// The dragged object is looked up by the name hit on press, and its start position is
		// saved so every drop outcome can return it.
		hranaJedna= GameObject.Find(rez2dKamera).transform;
		pocetnaPozHrana=hranaJedna.position;
	}
	
	/// <summary>
	/// Energy depends on the category and the pair of indices: Drinks, Fast, Fruits, Sweet and
	/// Veggies give 10, 15, 25 or 35 for indices 0-1, 2-3, 4-5 and 6-7, and Meals give 35, 40, 50
	/// or 60; HranaMeals5 adds 50.
	/// </summary>
	private void PojeoHranuSaImenom(string ime)
	{
		//**************BOOST***********************
		Debug.Log("PojeoHranuSaImenom "+ime);
		if(ime=="HranaDrinks0" || ime=="HranaDrinks1")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",10);
			
		}
		
		if(ime=="HranaDrinks2" || ime=="HranaDrinks3")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",15);
		}
		
		if(ime=="HranaDrinks4" || ime=="HranaDrinks5")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",25);
		}
		if(ime=="HranaDrinks6" || ime=="HranaDrinks7")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",35);
		}
		
		if(ime=="HranaFast0" || ime=="HranaFast1")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",10);
		}
		
		if(ime=="HranaFast2" || ime=="HranaFast3")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",15);
		}
		
		if(ime=="HranaFast4" || ime=="HranaFast5")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",25);
		}
		if(ime=="HranaFast6" || ime=="HranaFast7")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",35);
		}
		
		if(ime=="HranaFruits0" || ime=="HranaFruits1")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",10);
		}
		
		if(ime=="HranaFruits2" || ime=="HranaFruits3")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",15);
		}
		
		if(ime=="HranaFruits4" || ime=="HranaFruits5")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",25);
		}
		if(ime=="HranaFruits6" || ime=="HranaFruits7")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",35);
		}
		if(ime=="HranaMeals0" || ime=="HranaMeals1")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",35);
		}
		
		if(ime=="HranaMeals2" || ime=="HranaMeals3")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",40);
		}
		
		if(ime=="HranaMeals4" || ime=="HranaMeals5")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",50);
		}
		if(ime=="HranaMeals6" || ime=="HranaMeals7")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",60);
		}
		if(ime=="HranaSweet0" || ime=="HranaSweet1")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",10);
		}
		
		if(ime=="HranaSweet2" || ime=="HranaSweet3")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",15);
		}
		
		if(ime=="HranaSweet4" || ime=="HranaSweet5")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",25);
		}
		if(ime=="HranaSweet6" || ime=="HranaSweet7")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",35);
		}
		if(ime=="HranaVeggies0" || ime=="HranaVeggies1")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",10);
		}
		
		if(ime=="HranaVeggies2" || ime=="HranaVeggies3")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",15);
		}
		
		if(ime=="HranaVeggies4" || ime=="HranaVeggies5")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",25);
		}
		if(ime=="HranaVeggies6" || ime=="HranaVeggies7")
		{
			GameObject.Find ("EnergyKontroler").SendMessage("DodajEnergijuKuhinja",35);
		}
		
		// Potions 0 to 3 each send their own energy message and sound instead of a fixed amount; a
		// name matching no case adds nothing, but the plates are still rechecked.
		if(ime=="HranaPotions0")
		{
			GameObject.Find("EnergyKontroler").SendMessage("PopioPotionEnergijaSpavanje");
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",7);
		}
		if(ime=="HranaPotions1")
		{
			GameObject.Find("EnergyKontroler").SendMessage("PopioPotionHungry");
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",12);
		}
		if(ime=="HranaPotions2")
		{
			GameObject.Find("EnergyKontroler").SendMessage("PopioPotionLove");
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",13);
		}
		if(ime=="HranaPotions3")
		{
			GameObject.Find("EnergyKontroler").SendMessage("PopioPotionMax");
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",14);
		}
		ProveriTanjire();
		
		
	}
	
	private void ZavrshioJeHranu()
	{
		zvukMahanjeHranom.Stop();
		Debug.Log("razdaljina je: "+razdaljinaOdUsta);
		// Outside 0.7 of the mouth the food simply returns and the avatar idles, whatever its type
		// or the energy.
		if(razdaljinaOdUsta<0.7f)
		{
			
			// Potions are consumed at any energy level and ignore the need flag checked below.
			if(hranaJedna.name.Contains("HranaPotions"))
			{
				PojeoHranuSaImenom(hranaJedna.name);
				hranaJedna.position = pocetnaPozHrana;
				kontrolaAnimacija.PojeoHranuPotion();
				Debug.Log("PojeoJeHranu generishi drugu ako ima");
				hranaJedna.gameObject.SetActive(false);
				GameObject.Find("KontrolaHrane2").SendMessage("PojeoHranu",hranaJedna.name);
			
			}
			else
			{
				// While this need flag is set, ordinary food is refused even when energy is below
				// 100.
				if(EnergyKontroler.kakiMuSe)
				{
					kontrolaAnimacija.NijeGladan();
					GameObject.Find("ThinkBubbles").SendMessage("PrikaziThinkBubble");
					hranaJedna.position = pocetnaPozHrana;
				}
				else if(kontrolaEnergije.VratiEnergijuKuhinja()<100)
				{
					PojeoHranuSaImenom(hranaJedna.name);
					hranaJedna.position = pocetnaPozHrana;
					kontrolaAnimacija.PojeoHranu();
					//****************BOOST***********************
					Debug.Log("PojeoJeHranu generishi drugu ako ima");
					// Eaten food is hidden and its name is passed to KontrolaHrane2, the object
					// that decides what is shown next.
					hranaJedna.gameObject.SetActive(false);
					GameObject.Find("KontrolaHrane2").SendMessage("PojeoHranu",hranaJedna.name);
				}
				else
				{
					kontrolaAnimacija.NijeGladan();
					Debug.Log("nije gladan");
					hranaJedna.position = pocetnaPozHrana;
				}
			}
		}
		else
		{
			kontrolaAnimacija.PustiIdle("hrana");
			hranaJedna.position = pocetnaPozHrana;
			Debug.Log("NijePojeoHranu");
		}
	}
	
	//****KONTROLA DODIRA OBJEKATA U SOBI********//
	//F-JA ZA KLIK NA 3D OBJ
	void KlikNa3DObjekat( string imeObjekta)
	{
		if(imeObjekta=="StomakColl")
		{
			// A belly tap counts only if the finger was released and the move stayed under the
			// swipe threshold.
			if(!drziPristisnuto && !IspitivanjeSvajpa())
			{
				Debug.Log("TAP PO STOMAKU ANIMCIJA grebe ekran ili golicanje");
				kontrolaAnimacija.KlikNaStomak();
			}
		}
		else if(imeObjekta=="LevaRukaColl")
		{
			kontrolaAnimacija.KlikNaLevuRuku();
		}
		else if(imeObjekta=="DesnaRukaColl")
		{
			kontrolaAnimacija.KlikNaDesnuRuku();
		}
		else if(imeObjekta=="LevaNogaColl")
		{
			kontrolaAnimacija.KlikNaLevuNogu();
		}
		else if(imeObjekta=="DesnaNogaColl")
		{
			kontrolaAnimacija.KlikNaDesnuNogu();
		}
		else if(imeObjekta=="NosColl")
		{
			kontrolaAnimacija.KlikNaNos();
		}
		else if(imeObjekta=="Blender")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",15);
		}
		else if(imeObjekta=="Frizider")
		{
			//FRIZIDER!!!!!!!!!!!!!!!!!!!!!!!!!!!
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",3);
			// Storing this key stops ProveriMisli from pulsing the fridge on later checks.
			PlayerPrefs.SetString("UsaoUFrizider","aaa");
			Debug.Log("Pokreni Frizider");
			int a=0;
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider",a);
		}
	}
	
	//F-JA ZA KLIK NA 2D OBJ
	void KlikNa2DObjekat(string imeObjekta)
	{
		Debug.Log("klik na hud: "+imeObjekta);
		if(imeObjekta=="DnevnaSobaDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuDnevnu");
			
		}
		else if(imeObjekta=="KupatiloSobaDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKupatilo");
			
		}
		else if(imeObjekta=="SpavacaSobaDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuSpavacu");
			
		}
		else if(imeObjekta=="DressUpDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDressUpSobu");	
		}
		else if(imeObjekta=="DecorDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDecorSobuKuhinju");
		}
		else if(imeObjekta=="LevelDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLevelInfo");
		}
		else if(imeObjekta=="ScreenshotDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",4);
			TakeScreenshot();
		}
		else if(imeObjekta=="SlikajSeDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSlikanjeKameromSobu");
			
		}
		else if(imeObjekta=="CoinsHolderDugme")
		{
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","IdeUShop:DugmeCoins:Sobe");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","IdeUShop:DugmeCoins:Sobe");
			}		
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
			
			
		}
		else if(imeObjekta=="CoinsHolder2Dugme")
		{
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","IdeUShop:GLAVNODUGME");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","IdeUShop:GLAVNODUGME");
			}
			
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
			
			
		}
		else if(imeObjekta=="SettingsDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
		}
		else if(imeObjekta=="RecordVideosDugme")
		{
			GameObject.Find("KamcordKontrola").SendMessage("SnimanjeDugme");
		}
		else if(imeObjekta=="WatchVideosDugme")
		{
			GameObject.Find("KamcordKontrola").SendMessage("PrikaziVideoKlipove");
		}
		else if(imeObjekta=="StrelicaLevoDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",47);
			PomeriLevo();
			
		}
		else if(imeObjekta=="StrelicaDesnoDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",47);
			PomeriDesno();	
		}
		else if(imeObjekta=="Prazno")
		{
			//FRIZIDER!!!!!!!!!!!!!!!!!!!!!!!!!!!
			Debug.Log("Pokreni Frizider");
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",3);
			PlayerPrefs.SetString("UsaoUFrizider","aaa");
			int a=0;
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider",a);
			
		}
		else if(imeObjekta=="MIniGames2Dugme")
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
		else if(imeObjekta=="DiscountDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDiscountDijalog");	
		}
	}
	
	/// <summary>
	/// Shifts the food selection and moves every plate animator with the same trigger; PomeriDesno
	/// mirrors it.
	/// </summary>
	void PomeriLevo()
	{
		GameObject.Find("KontrolaHrane2").SendMessage("StrelicaLevo");
		for(int a=0;a<tanjiriAnim.Length;a++)
		{
			tanjiriAnim[a].SetTrigger("idiLevo");
		}
	}
	
	void PomeriDesno()
	{
		GameObject.Find("KontrolaHrane2").SendMessage("StrelicaDesno");
		for(int a=0;a<tanjiriAnim.Length;a++)
		{
			tanjiriAnim[a].SetTrigger("idiDesno");
		}
	}
	
	//**** KAMERA SLATKISH ******/
	private void TakeScreenshot()
	{
		
		// Marked before the shot is requested so the OnDisable that may follow skips its room
		// sound.
		KrenuoSlikanje=true;
		GameObject.Find("ScreenshotKontroler").SendMessage("Slikaj");
	}
	//**** KAMERA SLATKISH KRAJ ******/
	
	//FUNKCIJE U SLUCAJU KLIKA IZ SVAKE KAMERE
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		
		// Returns the name of the first collider within 30 units along the HUD camera ray, or
		// empty when nothing is hit; the 3D version uses Camera.main.
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit, 30)) 
		{
			
			
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	private string RaycastFunct3DCamera(Vector3 tach)
	{
		
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit, 30)) 
		{
			
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	private void NeMozeDaSeIgra()
	{
	}
}
