/*
 * Runs one room screen of the avatar game. It restores or starts a sleep or wake state when the
 * component is enabled, reads mouse presses and releases each frame, and routes them either to HUD
 * buttons or to objects in the 3D scene. A press records the start position and the names hit by
 * raycasts from both cameras. The release compares against those, so a click counts only when
 * press and release hit the same object, and a drag is otherwise judged as a swipe against one
 * fifth of the screen width. Sleep is toggled from the lamp through the Zaspi and ProbudiAvatara
 * coroutines, which dim or restore the lighting and write the "OstavljenDaSpava" flag to
 * PlayerPrefs so the state outlasts leaving the room. The static spavaAvatar and
 * EnergyKontroler.spavaTrenutno flags are reachable outside this instance, and OnDisable resets
 * both.
 */
using UnityEngine;
using System.Collections;

public class SpavacaSoba : MonoBehaviour {

    public EnergyKontroler kontrolaEnergija;
    public KontrolaAnimacijaAvatara kontrolaAnimacija;
    public Camera HudCamera;

    /// <summary>
    /// True when the room was entered without a stored sleep flag. ProbudiAvatara reads it to skip
    /// the wake-up animation once on entry and then clears it.
    /// </summary>
    private bool ulazUSobu = true;
    /// <summary>
    /// Gates all mouse handling in Update. Zaspi clears it during the avatar's own lie-down, and
    /// PozoviReklame and OnEnable set it again.
    /// </summary>
    private bool mozeKlik=true;

    /// <summary>
    /// Names hit at press time by the HUD and scene raycasts, or string.Empty when nothing was hit.
    /// The release handler compares its own hits against these.
    /// </summary>
    private string rez2dKamera;
    private string rez3dKamera;
    private bool PoceoStomak;
    /// <summary>
    /// Follows the lighting: UgasiSvetlo sets it and UpaliSvetlo clears it. It chooses between the
    /// awake reactions (SamarPravo) and the sleeping ones (PrekiniGaDokSpava), and between sleeping
    /// and waking on a lamp click.
    /// </summary>
    public static bool spavaAvatar=false;
	private bool PoceoSwipe;
	private bool PoceoGlava;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	/// <summary>
	/// Screen width read once in Start. Every swipe test uses Sirina/5 as its threshold on both
	/// axes, so a 1080 px wide screen needs a 216 px drag.
	/// </summary>
	private float Sirina;
	private bool drziPristisnuto;
    public GameObject AktivnoDugmeZaSobu;
    public Transform ceoAvatar;
    /// <summary>
    /// Set by TakeScreenshot so that the next OnDisable skips playing sound 1. OnDisable then
    /// resets it.
    /// </summary>
    private bool KrenuoSlikanje;
    /// <summary>
    /// Set just before quitting on Escape so that OnDisable skips its cleanup and the stored sleep
    /// flag is left as it is.
    /// </summary>
    private bool kraj;
    /// <summary>
    /// True while a lamp action is in progress. It blocks mouse input and further lamp clicks until
    /// KlikNaLampu's wake path, NeceDaSpava, PozoviReklame or OnDisable clears it.
    /// </summary>
    private bool KrenuoLampu; 
    /// <summary>
    /// Marks that ProbudiAvatara was started by NapunilaSeEnergija, which makes it take the rested
    /// branch.
    /// </summary>
    private bool samSeBudi;
    
    public GameObject svetloDirectional;
    public GameObject efekatSpavaca;

    /// <summary>
    /// Runs every time the room is activated. On the first activation Start then repeats the same
    /// branching.
    /// </summary>
    void OnEnable()
    {
        mozeKlik = true;
        // "da" means the avatar was left asleep. At full energy (100) it is woken through
        // NapunilaSeEnergija; otherwise it goes straight back to sleep in the dark.
        if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
        {
            RenderSettings.ambientLight = Color.gray;
            efekatSpavaca.SetActive(true);
            Debug.Log("ostavljen je da spava");
            ulazUSobu = false;
            GameObject.Find("ZvuciSve").SendMessage("PustiLoop", 37);
            if (kontrolaEnergija.VratiEnergijuSpavaca() == 100)
            {
                Debug.Log("ostavljen je da spava ali je naspavan");
                NapunilaSeEnergija();
            }
            else
            {
                Debug.Log("ostavljen je da spava treba da nastavi spavanje");
                UgasiSvetlo();
                kontrolaAnimacija.SpavaOdmah();
                EnergyKontroler.spavaTrenutno = true;
            }
        }
        else
        {
            Debug.Log("nije ostavljen je da spava");
            ulazUSobu = true;
            // Below 10 energy, ProbudiAvatara takes its unrested branch, which after two seconds
            // sends the avatar back to sleep through Zaspi(false).
            if (kontrolaEnergija.VratiEnergijuSpavaca() < 10)
            {
                StartCoroutine("ProbudiAvatara");

            }
            else
            {
                kontrolaAnimacija.ZaustaviCekanje();

                if (kontrolaEnergija.VratiEnergijuSpavaca() == 100)
                {
                    kontrolaAnimacija.PustiAnimacijuBre(13);
                }
                else
                {
                    kontrolaAnimacija.PustiIdle("pocetak spavaca");
                }
            }

        }
        int spavaca = 3;
        // Tells the energy button bar which room is active, passing 3.
        GameObject.Find("DugmiciEnergije").SendMessage("UpaljenaSoba", spavaca);
        ceoAvatar.localPosition = new Vector3(-0.0044f, 0.0099f, -0.1379f);
        AktivnoDugmeZaSobu.SetActive(true);
    }

    void OnDisable()
    {
        // Skipped after an Escape quit. Otherwise it restores daytime lighting and clears both
        // sleep flags. The stored flag is reset only while GPlaySkripta.mozeDisable is true, and
        // any exception thrown inside is discarded.
        if (!kraj)
        {
            try
            {
                KrenuoLampu = false;
                if (AktivnoDugmeZaSobu != null)
                {
                    AktivnoDugmeZaSobu.SetActive(false);
                }

                RenderSettings.ambientLight = Color.white;
                efekatSpavaca.SetActive(false);
                if (svetloDirectional != null)
                {
                    svetloDirectional.SetActive(true);
                }
                spavaAvatar = false;
                EnergyKontroler.spavaTrenutno = false;
                if (GPlaySkripta.mozeDisable)
                {
                    PlayerPrefs.SetString("OstavljenDaSpava", "ne");
                    PlayerPrefs.Save();
                }
                if (GameObject.Find("ZvuciSve"))
                {
                    GameObject.Find("ZvuciSve").SendMessage("ZaustaviZvuk");
                    // Sound 1 is skipped when the disable followed a screenshot.
                    if (!KrenuoSlikanje)
                    {
                        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
                    }
                    KrenuoSlikanje = false;
                }
            }
            catch (System.Exception) { }
        }
    }

	/// <summary>
	/// Returns true when the drag exceeds Sirina/5 in either direction on either axis. For example,
	/// start x 600 and end x 300 on a 1080 px screen gives 300 &gt; 216, which is true.
	/// </summary>
	private bool IspitivanjeSvajpa(){
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
			return true;
		}
		else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5){
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5){
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5){
			return true;
		}

		return false;
	}

	/// <summary>
	/// Waits 0.3 s and then samples the pointer. A swipe goes to StomakSwipe, and a still-held
	/// press starts the tickle state.
	/// </summary>
	IEnumerator ProveriSwipeStomaka(){
		yield return new WaitForSeconds(0.3f);
		PozicijaMisKrajnja=Input.mousePosition;
		if(IspitivanjeSvajpa()){
			StomakSwipe ();
		}
		else if(drziPristisnuto){
			PoceoStomakGolicanje();
		}
	}

	void PoceoStomakGolicanje(){
		Debug.Log("Poceo stomak PREDE");
		PoceoStomak=true;
	}


	void ZavrsiStomakGolicanje(){
		Debug.Log ("Zavrshio stomak PREDE");
		PoceoStomak=false;
	}

	/// <summary>
	/// Only logs the direction. The horizontal tests run first, so a diagonal drag is reported as
	/// left or right.
	/// </summary>
	public void StomakSwipe(){
		PozicijaMisKrajnja=Input.mousePosition;
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
			Debug.Log("SWIPE LEVO");
		}
		else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5){
			Debug.Log("SWIPE DESNO");
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5){
			Debug.Log ("SWIPE DOLE");
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5){
			Debug.Log ("SWIPE GORE");
		}
	}

	/// <summary>
	/// Called on release after a press that began on "GlavaColl". A tap, a left swipe and a right
	/// swipe all play the same reaction, chosen by spavaAvatar. A purely vertical swipe plays
	/// nothing.
	/// </summary>
	public void Glava(){
		Debug.Log ("glavaaaa");		
		if(!IspitivanjeSvajpa()){
			Debug.Log("Nije SWAJP GLAVE Udarac u glavu");
            if (!spavaAvatar)
            {
                kontrolaAnimacija.SamarPravo();
            }
            else
            {
                kontrolaAnimacija.PrekiniGaDokSpava();
            }
		}
		else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
            Debug.Log("SAMAR LEVO");
            if (!spavaAvatar)
            {
                kontrolaAnimacija.SamarPravo();
            }
            else
            {
                kontrolaAnimacija.PrekiniGaDokSpava();
            }
		}
		else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5){
            Debug.Log("SAMAR DESNO");
            if (!spavaAvatar)
            {
                kontrolaAnimacija.SamarPravo();
            }
            else
            {
                kontrolaAnimacija.PrekiniGaDokSpava();
            }
		}
		PoceoGlava=false;
	}

	/// <summary>
	/// Handles a release after a press on empty space. A horizontal swipe plays a reaction only
	/// when the press-time scene hit was "GlavaSamar"; vertical swipes are only logged.
	/// </summary>
	public void ZavrshiSwipe(){
		PozicijaMisKrajnja=Input.mousePosition;
		PoceoSwipe=false;
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
            Debug.Log("SWIPE DESNO PRAZNO " + rez3dKamera);
            if (rez3dKamera == "GlavaSamar")
            {
                if (!spavaAvatar)
                {
                    kontrolaAnimacija.SamarPravo();
                }
                else
                {
                    kontrolaAnimacija.PrekiniGaDokSpava();
                }
				Debug.Log ("Animacija:SamarLevo");
			}
			else
			{
				Debug.Log ("Animacija:SwipeLevo");
			}
		}
		else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5){
            Debug.Log("SWIPE Levo PRAZNO " + rez3dKamera);
            if (rez3dKamera == "GlavaSamar")
            {
                if (!spavaAvatar)
                {
                    kontrolaAnimacija.SamarPravo();
                }
                else
                {
                    kontrolaAnimacija.PrekiniGaDokSpava();
                }
				Debug.Log ("Animacija:SamarDesno");
			}
			else
			{
				Debug.Log ("Animacija:SwipeDesno");
			}
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5){
			Debug.Log ("SWIPE DOLE");
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5){
			Debug.Log ("SWIPE GORE");
		}
	}

    /// <summary>
    /// Repeats the OnEnable sleep-restore branching and also captures the screen width that the
    /// swipe tests need.
    /// </summary>
    void Start()
    {
      
        if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
        {
            Debug.Log("ostavljen je da spava");
            ulazUSobu = false;
            if (kontrolaEnergija.VratiEnergijuSpavaca() == 100)
            {
                Debug.Log("ostavljen je da spava ali je naspavan");
                NapunilaSeEnergija();
            }
            else
            {
                Debug.Log("ostavljen je da spava treba da nastavi spavanje");
                UgasiSvetlo();
                kontrolaAnimacija.SpavaOdmah();
                EnergyKontroler.spavaTrenutno = true;

            }
        }
        else
        {
            Debug.Log("nije ostavljen je da spava");
            ulazUSobu = true;
            if (kontrolaEnergija.VratiEnergijuSpavaca() < 10)
            {
                StartCoroutine("ProbudiAvatara");

            }
            else
            {

                kontrolaAnimacija.ZaustaviCekanje();

                if (kontrolaEnergija.VratiEnergijuSpavaca() == 100)
                {
                    kontrolaAnimacija.PustiAnimacijuBre(13);
                }
                else
                {
                    kontrolaAnimacija.PustiIdle("pocetak spavaca");
                }
            }
        }
		
		// Read once, so later changes to the screen width do not affect the threshold.
		Sirina = Screen.width;
	}
	
	// Update is called once per frame
	void Update () {

        // While the Komunikacija static flag is set, Escape is passed to the Komunikacija object.
        // Otherwise the total play time is stored and the app quits.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if(Komunikacija.Chartboost){
				GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                // Set before Quit so that the OnDisable that runs during shutdown leaves the saved
                // state untouched.
                kraj = true;
                Debug.Log("ugasi igricu");
                // Adds this session's running time, less what a snapshot added, to the stored total.
                // Example: 120 s stored plus 30 s since startup gives 150 s.
                float vreme = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0);
                vreme = vreme + Time.realtimeSinceStartup - SaveGame.vremeDodato;
                PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", vreme);
                PlayerPrefs.Save();
                Application.Quit();
                Application.Quit();
            }
        }

		// A press is ignored while input is gated or a lamp action runs. The HUD raycast result
		// takes priority over the scene hit.
		if(Input.GetMouseButtonDown(0) && mozeKlik && !KrenuoLampu){
            kontrolaAnimacija.UgasiSlushanje();
            PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera=RaycastFunct3DCamera(Input.mousePosition);

			// The scene hit decides only when the HUD was missed. The head collider starts a head
			// gesture and empty space starts a swipe; any other named object waits for the
			// release.
			if(rez2dKamera==string.Empty){
				//3d raycast
				if(rez3dKamera=="GlavaColl"){
					PoceoGlava=true;
				}
				else if(rez3dKamera==string.Empty){
					PoceoSwipe=true;
				}
			}
			else{
				AnimateButton(rez2dKamera, true);
			}
		}

		else if(Input.GetMouseButtonUp(0) && mozeKlik&& !KrenuoLampu){
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dCamera2 = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dCamera2 = RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto=false;
			// Branches on the press-time HUD result, not the release-time one, so a drag from a
			// button onto the scene still counts as a button release.
			if(rez2dKamera==string.Empty){
				if(PoceoGlava){
					Glava();
				}
				else if(PoceoSwipe){
					ZavrshiSwipe();
				}
				else if(PoceoStomak){
					ZavrsiStomakGolicanje();
				}
				else{
					// A scene click counts only when press and release hit the same name. Pressing
					// the lamp and releasing on empty space does nothing.
					if(rez3dKamera==rez3dCamera2){
					KlikNa3DObjekat(rez3dCamera2);		
					}
				}
			}
			else
            {
                // The button's pressed animation is always released, but the action fires only
                // when the release lands on the same button.
                AnimateButton(rez2dKamera, false);
				if(rez2dKamera == rez2dCamera2){
					KlikNa2DObjekat(rez2dCamera2);
				}
			}
		}
	}

    /// <summary>
    /// Only names containing "Dugme" are animated, and the object is looked up by name on each
    /// call.
    /// </summary>
    private void AnimateButton(string ime, bool pritisnuto) {
        if (ime.Contains("Dugme"))
        {
            if (GameObject.Find(ime).GetComponent<Animator>() != null)
            {
                GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
            }
        }
   
    }

	/// <summary>
	/// KrenuoLampu is set before KlikNaLampu runs, so repeated lamp clicks are ignored until a
	/// later step clears it.
	/// </summary>
	private void KlikNa3DObjekat(string imeObjekta){
		if(imeObjekta=="LampaCela" && !KrenuoLampu){
            KrenuoLampu = true;
			KlikNaLampu();
		}
	}

    void KlikNaLampu(){

        Debug.Log("klik na lampu");
        // When asleep, the wake coroutine starts and the lamp frees at once. When awake,
        // Zaspi(true) runs and the lamp stays locked until PozoviReklame or NeceDaSpava clears it.
        if (spavaAvatar)
        {
            GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 43);
            StartCoroutine("ProbudiAvatara");
            KrenuoLampu = false;
        }
        else
        {
            GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 42);
            StartCoroutine("Zaspi", true);
        }
    }

    /// <summary>
    /// Sets samSeBudi before starting ProbudiAvatara so that the coroutine plays the rested
    /// wake-up.
    /// </summary>
    public void NapunilaSeEnergija() {
        Debug.Log("pozoviOvo");
        samSeBudi=true;
        StartCoroutine("ProbudiAvatara");
        kontrolaAnimacija.UpaliSvetloNeceDaSpava2();
    }

    /// <summary>
    /// Darkens the room, then relights it one second later through Invoke, while the refusal
    /// animation plays.
    /// </summary>
    void NeceDaSpava() {
        UgasiSvetlo();
        KrenuoLampu = false;
        Invoke("UpaliSvetlo", 1f);
		kontrolaAnimacija.UpaliSvetloNeceDaSpava();
	}

	/// <summary>
	/// Stops any pending wake coroutine first so it cannot relight the room afterwards. Energy
	/// above 96 refuses sleep, so 97 refuses and 96 sleeps. A set kakiMuSe also refuses and shows a
	/// think bubble.
	/// </summary>
	IEnumerator Zaspi(bool lampa){
        StopCoroutine("ProbudiAvatara");

        if (kontrolaEnergija.VratiEnergijuSpavaca() > 96)
        {
            NeceDaSpava();
            Debug.Log("gasi svetlo ali ga avatar upali");
        }
        else if (EnergyKontroler.kakiMuSe) {
            Debug.Log("gasi svetlo ali ga avatar upali i think bubble kupatilo");
            NeceDaSpava();
            GameObject.Find("ThinkBubbles").SendMessage("PrikaziThinkBubble");
        }
        else
        {
            EnergyKontroler.spavaTrenutno = true;

            // The lamp path darkens at once. The avatar path locks input and waits one second for
            // the lie-down animation before darkening.
            if (lampa)
            {
                Debug.Log("zaspi");
                UgasiSvetlo();
                kontrolaAnimacija.LegniDaSpavasLampa();
                GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 38);
                StartCoroutine("PozoviReklame", 2f);
                // The flag is set here but saved only by a later PlayerPrefs.Save call.
                PlayerPrefs.SetString("OstavljenDaSpava", "da");
            }
            else
            {
                mozeKlik = false;
                Debug.Log("zaspi2"); 
                kontrolaAnimacija.LegniDaSpavasAvatar();
                yield return new WaitForSeconds(1f);
                UgasiSvetlo();
                StartCoroutine("PozoviReklame", 0.5f);
                PlayerPrefs.SetString("OstavljenDaSpava", "da");
            }
        }
        yield return null;
    }

    /// <summary>
    /// Requests ads if the Komunikacija object exists, waits the given delay, starts sound loop 37,
    /// and then reopens input and the lamp.
    /// </summary>
    IEnumerator PozoviReklame(float cekanje) {
        Debug.Log("zove reklame Spavanje");
        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "Spavanje");
        }
        
        yield return new WaitForSeconds(cekanje);
        GameObject.Find("ZvuciSve").SendMessage("PustiLoop", 37);
        Debug.Log("moze lampa zaspi");
        KrenuoLampu = false;
        mozeKlik = true;
    }

    /// <summary>
    /// The inverse of UgasiSvetlo: it restores the directional light and white ambient, hides the
    /// sleep effect, stops loop 37 and clears spavaAvatar.
    /// </summary>
    void UpaliSvetlo() {
        GameObject.Find("ZvuciSve").SendMessage("ZaustaviLoop", 37);
        svetloDirectional.SetActive(true);
        spavaAvatar=false;
        RenderSettings.ambientLight = Color.white;
        efekatSpavaca.SetActive(false);
    }

    void UgasiSvetlo(){
        svetloDirectional.SetActive(false);
        RenderSettings.ambientLight = Color.gray;
        spavaAvatar=true;
        efekatSpavaca.SetActive(true);
    }

    /// <summary>
    /// Called before each room-change button leaves this room. It clears the saved flag so that
    /// coming back does not resume sleep.
    /// </summary>
    void ProbudiGa() {
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        PlayerPrefs.Save();
        EnergyKontroler.spavaTrenutno = false;
        UpaliSvetlo();
    }
    /// <summary>
    /// Two branches. The rested wake (samSeBudi) relights after 2.5 s. The plain wake relights at
    /// once and, if energy is still below 10, puts the avatar back to sleep.
    /// </summary>
    IEnumerator ProbudiAvatara() {
        if (samSeBudi)
        {
            samSeBudi=false;
            EnergyKontroler.spavaTrenutno = false;
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
            PlayerPrefs.Save();
            // On room entry the wake animation is skipped once and ulazUSobu is cleared.
            if (!ulazUSobu)
            {
                kontrolaAnimacija.ProbudioSeNaspavan();
            }
            else
            {
                ulazUSobu = false;
            }
            yield return new WaitForSeconds(2.5f);
            UpaliSvetlo();
        }
        else
        {

            UpaliSvetlo();
            EnergyKontroler.spavaTrenutno = false;
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
            PlayerPrefs.Save();
            // With energy at 5, for example, the avatar wakes, waits 2 s, and lies down again
            // through Zaspi(false), unless it is already dark again or kakiMuSe is set.
            if (kontrolaEnergija.VratiEnergijuSpavaca() < 10)
            {
                //ceka 10 energije
                Debug.Log("nije se naspavao i zaspi opet");
                if (!ulazUSobu)
                {
                    kontrolaAnimacija.ProbudioSeNenaspavan();
                }
                else
                {
                    ulazUSobu = false;
                }
                yield return new WaitForSeconds(2f);
                if (!spavaAvatar && !EnergyKontroler.kakiMuSe)
                {
                    StartCoroutine("Zaspi", false);
                }

            }
            else
            {
                Debug.Log("naspavao se");
                kontrolaAnimacija.ProbudioSeNaspavan();
            }
        }

        yield return null;
    }

	/// <summary>
	/// Dispatches a HUD click by object name. Only the four room-change buttons wake the avatar
	/// first; the other buttons leave the sleep state as it is. Names that match no case do
	/// nothing.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta){
		Debug.Log("klik na hud: "+imeObjekta);
		switch(imeObjekta){
		case "KuhinjaSobaDugme":
                ProbudiGa();
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
            break;
            
        case "DnevnaSobaDugme":
                ProbudiGa();
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuDnevnu");
            break;
			
		case "KupatiloSobaDugme":
                    ProbudiGa();
                    GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKupatilo");
			break;
		
		case "DressUpDugme":
                    ProbudiGa();
                    GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDressUpSobu");
			break;
			
		case "DecorDugme":
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDecorSobuSpavacu");
			break;
			
		case "LevelDugme":
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLevelInfo");
			break;
			
		// Plays the sound and then takes the screenshot, which sets KrenuoSlikanje so that
		// OnDisable skips sound 1.
		case "ScreenshotDugme":
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",4);
				TakeScreenshot();
			break;
		
		case "SlikajSeDugme":
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSlikanjeKameromSobu");
			break;
				
		case "CoinsHolderDugme":
            if (GameObject.Find("Komunikacija") != null) {
                GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "IdeUShop:DugmeCoins:Sobe");
                GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "IdeUShop:DugmeCoins:Sobe");
            }

				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		break;

        case "CoinsHolder2Dugme":
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "IdeUShop:GLAVNODUGME");
                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "IdeUShop:GLAVNODUGME");
                }

                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
                break;
				
		case "SettingsDugme":
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
		break;
				
		case "RecordVideosDugme":
				GameObject.Find("KamcordKontrola").SendMessage("SnimanjeDugme");
		break;
            
        case "WatchVideosDugme":
                GameObject.Find("KamcordKontrola").SendMessage("PrikaziVideoKlipove");
            break;
            
        // Stores the "UsaoMiniGames" key before switching screens.
        case "MIniGames2Dugme":
                Debug.Log("Pokreni Mini Igrice");
                PlayerPrefs.SetString("UsaoMiniGames", "aaa");
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "IdeUMiniIgrice:ObicnoDugme");
                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "IdeUMiniIgrice:ObicnoDugme");
                }
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliMiniGames");
            break;
            
        case "DiscountDugme":
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDiscountDijalog");
            break;
			
		}
	}

	private void TakeScreenshot(){
		KrenuoSlikanje = true;
		GameObject.Find("ScreenshotKontroler").SendMessage("Slikaj");
	}

	/// <summary>
	/// Casts up to 30 units from the HUD camera and returns the name of the hit transform, or
	/// string.Empty on a miss. The caller treats an empty result as "no button pressed".
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
			}
		return string.Empty;
	}
	
	/// <summary>
	/// The same cast as for the HUD, but from Camera.main, so it reports scene objects such as the
	/// lamp or the head collider.
	/// </summary>
	private string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast (ray, out hit, 30)){
			return hit.transform.name;
		}
		return string.Empty;
	}
    void NeMozeDaSeIgra() {
        
    }
}
