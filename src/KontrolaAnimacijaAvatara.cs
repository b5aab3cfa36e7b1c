/*
 * Drives the pet avatar's Animator through one integer parameter. Gameplay events such as taps on
 * body parts, slaps, feeding, toilet, bath, sleep and tickling are mapped to indices into a table
 * of animation entries filled in the inspector. Every change goes through PustiAnimacijuBre, which
 * starts the PustiAnimaciju coroutine. That coroutine may write 0 first, then calls
 * PustiPravuAnimaciju to write the entry's number, queue the Cekaj return to idle and start a
 * delayed sound. Cekaj calls PustiIdle, which picks the next idle from static flags on
 * EnergyKontroler and per-state counters, so the avatar keeps going from idle to idle. Coroutines
 * are started and stopped by string name, and most actions stop "Cekaj" first so a pending idle
 * cannot override them.
 */
using UnityEngine;
using System.Collections;

public class KontrolaAnimacijaAvatara : MonoBehaviour {
	public EnergyKontroler kontrolaEnergije;

	
	[System.Serializable]
	public class Animacija{	
		public string ime_animacije;
		public int brojka_animacije;
		public float duzina_animacije;
		public bool ima_zvuk;
		public int broj_zvuka;
		public float kashnjenje_zvuka;
		public bool moze_da_se_prekine = true; 
		public bool vraca_se_u_idle = true;
	}
	
	/// <summary>
	/// Indexed directly by the numbers passed to PustiAnimacijuBre, which reach at least 72 in this
	/// class. Every index used must have an entry, or PustiPravuAnimaciju throws.
	/// </summary>
	public Animacija[] niz_animacija;
	/// <summary>
	/// Last index played, starting at 0. When the same index is requested again, PustiAnimaciju
	/// skips its reset-to-0 step.
	/// </summary>
	private int trenutnaAnimacija;
	
	/// <summary>
	/// Idle counters. PustiIdle increments the one for the current need state and plays an
	/// alternate idle when it reaches its threshold.
	/// </summary>
	private int brojIdleStandardan = 0;
	private int brojIdlePiski = 0;
	private int brojIdleGladan = 0;
	private int brojIdleUmoran = 0;
	private int brojIdleSmoren = 0;
	

	public Animator avatarAnimator;
	/// <summary>
	/// Name of the Animator integer parameter that every animation switch writes, including the 0
	/// and -1 written directly.
	/// </summary>
	private string imePromenljiveAnimatora = "BrojAnimacije";
	private bool prekiniAnimaciju = true; 
	
	public GameObject objekatZaSlushanje;
	/// <summary>
	/// Incremented by Cekaj each time it returns the avatar to idle.
	/// </summary>
	private int brojIdle;
	
	public GameObject nosEfekat;

	public GameObject spavacaSoba;
	public Animator vrataAnim;
	public Transform ceoAvatar;
	
	/// <summary>
	/// ZaustaviCekanje stops every coroutine, including a pending idle or sound, and hides the
	/// listening object and nose effect. The parameter is then set to -1 directly, bypassing the
	/// table, and Cekaj brings the avatar back to idle after 1.68 s.
	/// </summary>
	public void PustiSpecijalku(){
		ZaustaviCekanje();
		avatarAnimator.SetInteger(imePromenljiveAnimatora, -1);
		StartCoroutine("Cekaj", 1.68f);
	}
	
	public void UgasiSlushanje(){
		objekatZaSlushanje.SetActive(false);
	}
	
	void OnEnable(){
	
	}
	
	void Start(){
	
	}

	/// <summary>
	/// Starts the idle immediately when both pishkiMuSe and umoranJe are set; otherwise it waits
	/// 1.66 s first.
	/// </summary>
	IEnumerator Pocetak(){
		if(EnergyKontroler.pishkiMuSe && EnergyKontroler.umoranJe){
			PustiIdle("pocetak");
		}else{
			yield return new WaitForSeconds(1.66f);
			PustiIdle("pocetak");
		}
		yield return null;
	}
	
	void OnDisable(){
		// Disabling drops pending idle returns, delayed sounds and multi-step sequences, and none
		// of them resume when the object is enabled again.
		StopAllCoroutines();
	}

	/// <summary>
	/// Entry point for every table-driven change. A coroutine cannot start on an inactive object,
	/// so while the avatar is inactive in the hierarchy the call does nothing.
	/// </summary>
	public void PustiAnimacijuBre(int anim){
		if(gameObject != null)
		if (gameObject.activeInHierarchy)
			StartCoroutine("PustiAnimaciju", anim);
	}

	/// <summary>
	/// The idle counters reset only when a change goes to an animation other than the idles 0-8 that
	/// PustiIdle plays, so the idles keep counting toward the alternate idle.
	/// </summary>
	IEnumerator PustiAnimaciju(int anim){
		if(anim != trenutnaAnimacija){
			/*idle*/
			if(anim > 8){
				brojIdleStandardan = 0;
				brojIdlePiski = 0;
				brojIdleGladan = 0;
				brojIdleUmoran = 0;
			}
			

			
			// For indices up to 100, a non-interruptible entry (moze_da_se_prekine false) is
			// preceded by writing 0 and a 0.001 s wait, while an interruptible entry switches
			// directly. Indices above 100 always take the 0 step.
			if(anim <= 100){
				if (niz_animacija[anim].moze_da_se_prekine){
					
				}else{
					avatarAnimator.SetInteger(imePromenljiveAnimatora, 0);
					yield return new WaitForSeconds(0.001f);
				}
			}else{
				avatarAnimator.SetInteger(imePromenljiveAnimatora, 0);
				yield return new WaitForSeconds(0.001f);
			}
		}

			// Also runs when anim equals the current index. Repeating an animation therefore
			// rewrites the parameter and starts another idle timer and sound; tapping the left
			// hand twice plays 31 twice.
			trenutnaAnimacija = anim;
			PustiPravuAnimaciju(anim);
	}

	void PustiPravuAnimaciju(int anim){
		if(anim == 73){
			Debug.Log("pusta animaciju: " + anim);
		}
		// Writes the entry's Animator number, which need not equal the table index.
		avatarAnimator.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);

		prekiniAnimaciju = niz_animacija[anim].moze_da_se_prekine;
		
		/*vraca se u idle*/
		if(niz_animacija[anim].vraca_se_u_idle){
			// Queues the return to idle after the entry's length. A later StopCoroutine("Cekaj")
			// cancels it.
			StartCoroutine("Cekaj", niz_animacija[anim].duzina_animacije);
		}
		
		/*pustanje zvuka*/
		StopCoroutine("PustiZvukSaKashnjenjem");
		if(niz_animacija[anim].ima_zvuk){
			if(anim == 73){
				Debug.Log("PaPustiGa");
			}
			// The delay goes through the kashnjenje field because the string form of
			// StartCoroutine passes only one argument.
			kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
			StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);
		}
	}
	
	/// <summary>
	/// After duzina seconds, counts the idle and plays the next one. It then shows the listening
	/// object only if the avatar is not sleeping, not needing the toilet, not hungry, and
	/// Komunikacija.mozeMic is set.
	/// </summary>
	IEnumerator Cekaj(float duzina){
		yield return new WaitForSeconds(duzina);
		brojIdle++;
		PustiIdle("cekaj");
		
		if(!EnergyKontroler.spavaTrenutno && !EnergyKontroler.kakiMuSe && !EnergyKontroler.gladanJe && Komunikacija.mozeMic){
			objekatZaSlushanje.SetActive(true);
		}
		
	}
	
	public void PocinjeDaSlusha(){
	}
	
	public void PocinjeDaPrica(){
	}

	private float kashnjenje;
	/// <summary>
	/// Waits kashnjenje seconds, zeroes it, then sends PustiZvuk with the sound number to the
	/// object named ZvuciSve.
	/// </summary>
	IEnumerator PustiZvukSaKashnjenjem(int zvuk){
		yield return new WaitForSeconds(kashnjenje);
		kashnjenje = 0;
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", zvuk);
	}

	/// <summary>
	/// Picks the idle by priority: kakiMuSe, then gladanJe, then umoranJe, then smorenJe, otherwise
	/// the standard idle 0. All these indices are 8 or below, so PustiAnimaciju keeps the counters;
	/// any index above 8 clears them.
	/// </summary>
	public void PustiIdle(string odakle){
		// Cancels any queued Cekaj, so at most one return to idle is pending from here.
		StopCoroutine("Cekaj");
		Debug.Log("zove idle iz: " + odakle);
		
		if(EnergyKontroler.kakiMuSe){
			brojIdlePiski++;
			// Calls 1 through 5 play 1; the 6th plays 6 and resets the count, so the cycle repeats
			// every six idles.
			if(brojIdlePiski == 6){
				brojIdlePiski = 0;
				PustiAnimacijuBre(6); //	preskace piski
			}else{
				PustiAnimacijuBre(1); //	piski
			}

		}else if(EnergyKontroler.gladanJe){
			brojIdleGladan++;
			
			// Calls 1 and 2 play 4 and the 3rd plays 8. Tiredness below follows the same pattern
			// with 2 and 7.
			if(brojIdleGladan == 3){
				brojIdleGladan = 0;
				PustiAnimacijuBre(8); //preskace animaciju gladnog
			}else{
				PustiAnimacijuBre(4); //prva animacija presao da se dira protiv volje
			}
		}else if(EnergyKontroler.umoranJe){
			brojIdleUmoran++;
			
			if(brojIdleUmoran == 3){
				brojIdleUmoran = 0;
				PustiAnimacijuBre(7); //preskace animaciju umornog
			}else{
				PustiAnimacijuBre(2); //vrtoglavica
			}
		}else if(EnergyKontroler.smorenJe){
			PustiAnimacijuBre(3); //smoreno
		}else{
			brojIdleStandardan++;
			
			Debug.Log("zove idle obican");
			PustiAnimacijuBre(0); //obican dan
		}
	}
	
	private float vremePocetkaGolicanja;
	/// <summary>
	/// Starts looping sound 24, records the start time for ZavrshioGolicanje, and runs the tickle
	/// sequence.
	/// </summary>
	public void PoceoGolicanje(){
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 24);
		StopCoroutine("Cekaj");
		vremePocetkaGolicanja = Time.time;
		StartCoroutine("PocetakGolicanja");
	}
	
	public void ZavrshioGolicanje(){
		GameObject.Find("ZvuciSve").SendMessage("ZaustaviLoop", 24);
		
		StopCoroutine("PocetakGolicanja");
		// A tickle lasting more than 8 s ends with 23. Starting at 10.0 and ending at 18.5 gives
		// 8.5 and plays 23; ending at exactly 18.0 gives 8, which goes to idle.
		if(Time.time - vremePocetkaGolicanja > 8){
			PustiAnimacijuBre(23);
		}else{
			PustiIdle("zavrsioGolicanje");
		}
	}
	
	/// <summary>
	/// Halts every coroutine on this component: queued idles, sounds and sequences such as
	/// tickling, eating or the toilet visit. ZaustaviCekanjeSlusanje does the same but leaves the
	/// listening object as it is.
	/// </summary>
	public void ZaustaviCekanje(){
		nosEfekat.SetActive(false);
		StopAllCoroutines();
		StopCoroutine("Cekaj");
		objekatZaSlushanje.SetActive(false);
	}
	
	public void ZaustaviCekanjeSlusanje(){
		nosEfekat.SetActive(false);
		StopAllCoroutines();
		StopCoroutine("Cekaj");
	}
	
	/// <summary>
	/// Plays 20, then after 0.33 s alternates 21 (4 s) and 22 (1.5 s) four times, ending on 21.
	/// That is about 22.33 s unless ZavrshioGolicanje stops it.
	/// </summary>
	IEnumerator PocetakGolicanja(){
		StopCoroutine("Cekaj");
		
		PustiAnimacijuBre(20);
		yield return new WaitForSeconds(0.33f);
		PustiAnimacijuBre(21);
		yield return new WaitForSeconds(4f);
		PustiAnimacijuBre(22);
		yield return new WaitForSeconds(1.5f);

		PustiAnimacijuBre(21);
		yield return new WaitForSeconds(4f);
		PustiAnimacijuBre(22);
		yield return new WaitForSeconds(1.5f);
		
		PustiAnimacijuBre(21);
		yield return new WaitForSeconds(4f);
		PustiAnimacijuBre(22);
		yield return new WaitForSeconds(1.5f);
		

		PustiAnimacijuBre(21);
		yield return new WaitForSeconds(4f);
		PustiAnimacijuBre(22);
		yield return new WaitForSeconds(1.5f);
		PustiAnimacijuBre(21);
	}

	/// <summary>
	/// Also stops the nose sequence and hides its effect, so neither runs over animation 54.
	/// </summary>
	public void PokreniKlavir(){
		StopCoroutine("Cekaj");
		StopCoroutine("NosKlik");
		nosEfekat.SetActive(false);
		PustiAnimacijuBre(54);
	}

	public void SvajpLevo(){

	}
	public void SvajpDesno(){

	}
	public void SvajpGore(){

	}
	public void SvajpDole(){

	}

	

	/// <summary>
	/// Both hands share 31; the legs use 32 and 33.
	/// </summary>
	public void KlikNaLevuRuku(){
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(31);
	}
	
	public void KlikNaDesnuRuku(){
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(31);
	}
	
	public void KlikNaLevuNogu(){
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(32);
	}
	
	public void KlikNaDesnuNogu(){
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(33);
	}
	
	public void KlikNaNos(){
		StopCoroutine("Cekaj");
		StartCoroutine("NosKlik");
	}
	
	/// <summary>
	/// Plays 51, then after 0.15 s shows the nose effect with 52, then after 1 s plays 53 and hides
	/// the effect.
	/// </summary>
	IEnumerator NosKlik(){
		PustiAnimacijuBre(51);
		yield return new WaitForSeconds(0.15f);
		nosEfekat.SetActive(true);
		PustiAnimacijuBre(52);
		yield return new WaitForSeconds(1f);
		
		PustiAnimacijuBre(53);
		nosEfekat.SetActive(false);
		yield return new WaitForSeconds(1f);
	}

	public void KlikNaStomak(){
		StopCoroutine("Cekaj");
		// Random.Range with ints returns 0 to 99, so the test below 50 splits evenly between 29
		// and 30.
		if(Random.Range(0,100) < 50){
			PustiAnimacijuBre(29); //boli stomak
		}else{
			PustiAnimacijuBre(30);//pritiska stomak
		}
	}
	
	int brojSamara = 0;
	/// <summary>
	/// Counts slaps inside a window. Each slap that does not trigger restarts the 5 s reset timer.
	/// Slaps at 0, 3 and 7 s give a count of 3 and play 27; slaps at 0 and 6 s give 1 on the
	/// second, because the count was reset at 5 s. While the bedroom is active, the third slap
	/// plays 28 and the count passes 3, so 27 can follow only after a 5 s pause.
	/// </summary>
	public void SamarPravo(){
		StopCoroutine("Cekaj");
		StopCoroutine("OnesvestiSe1");
		CancelInvoke("VratiBrojUdarca");
		
		brojSamara++;
		
		if(brojSamara == 3 && spavacaSoba.activeInHierarchy == false){
			brojSamara = 0;

			if(Random.Range(0,100) < 50){
				PustiAnimacijuBre(27); //onesvesti se 2
			}else{
				PustiAnimacijuBre(27);
			}
		}else{
			Invoke("VratiBrojUdarca", 5f);
			PustiAnimacijuBre(28); //zaje se
		}
	}
	
	private void VratiBrojUdarca(){
		brojSamara = 0;
	}
	
	/// <summary>
	/// Plays 25, then 26 after 1.5 s; SamarPravo stops it by name.
	/// </summary>
	IEnumerator OnesvestiSe1(){
		PustiAnimacijuBre(25);
		yield return new WaitForSeconds(1.5f);
		PustiAnimacijuBre(26);
	}
	
	/// <summary>
	/// Left, right and straight slaps all share one counter.
	/// </summary>
	public void SamarLevo(){
		SamarPravo();	
	}
	
	public void SamarDesno(){
		SamarPravo();
	}



	public void HighFive(){
		StopCoroutine("Cekaj");
		StartCoroutine("PustiHighFive");
	}
	
	/// <summary>
	/// Plays 34 and goes to idle after 2.94 s.
	/// </summary>
	IEnumerator PustiHighFive(){
		PustiAnimacijuBre(34);
		yield return new WaitForSeconds(2.94f);
		
		PustiIdle("high five");
	}


	public void KadJeSrecan(){
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(35); // spusta pogled i trese se
	}
	
	public void PucketanjePrstima(){
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(39);
	}
	
	
	
	/// <summary>
	/// Every 4th PojeoHranu ends with 57 after the eating animation. PojeoHranuPotion also
	/// increments the counter but never checks it, so potions can move the next burp closer; a count
	/// a potion took past 4 burps on the next meal.
	/// </summary>
	int brojHranjenja = 0;
	
	public void PojeoHranu(){
		++brojHranjenja;
		StopCoroutine("Cekaj");
		StopCoroutine("Jedenje");
		StopCoroutine("JedenjeSaPodrigivanje");
		
		if(brojHranjenja >= 4){
			brojHranjenja = 0;
			StartCoroutine("JedenjeSaPodrigivanje"); // podrigne se
		}else{
			StartCoroutine("Jedenje"); // jede
		}
	}

	public void PojeoHranuPotion(){
		++brojHranjenja;
		StopCoroutine("Cekaj");
		StopCoroutine("Jedenje");
		StopCoroutine("JedenjeSaPodrigivanje");
		
		StartCoroutine("Jedenje"); // jede		
	}
	
	/// <summary>
	/// Stopping both eating coroutines keeps either one from replacing 72 with its next step.
	/// </summary>
	public void NijeGladan(){
		Debug.Log("pusta animaciju da nije gladan");
		StopCoroutine("Cekaj");
		StopCoroutine("Jedenje");
		StopCoroutine("JedenjeSaPodrigivanje");
		PustiAnimacijuBre(72); // nije gladan
		
	}
	
	
	/// <summary>
	/// Plays 0, then 56 after 0.01 s, then 57 after 1 s. No Cekaj is queued here, so the return to
	/// idle depends on entry 57's own settings.
	/// </summary>
	IEnumerator JedenjeSaPodrigivanje(){
		PustiAnimacijuBre(0); // uzima hranu skroz da sagne glavu onda jede
		yield return new WaitForSeconds(0.01f); // uzima hranu skroz da sagne glavu onda jede
		PustiAnimacijuBre(56); // sedne i pocne to ne mozes da zaustavis
		
		yield return new WaitForSeconds(1f); // uzima hranu skroz da sagne glavu onda jede	
		PustiAnimacijuBre(57);
	}
	
	/// <summary>
	/// Unlike the burp version, this queues its own idle 1.1 s after 56.
	/// </summary>
	IEnumerator Jedenje(){
		PustiAnimacijuBre(0); // uzima hranu skroz da sagne glavu onda jede
		
		yield return new WaitForSeconds(0.01f); // uzima hranu skroz da sagne glavu onda jede
		PustiAnimacijuBre(56); // sedne i pocne to ne mozes da zaustavis
		StartCoroutine("Cekaj", 1.1f);
		
	}
	
	
	
	/*PKM*/

	
	public void PKMPocni(){
		// The starting coroutine plays 40, then 41 after 0.33 s. The methods below each play one
		// index: 42 to 44 for the pick, 45 to 47 for the finish, and 48, 49 and 50 for the result.
		StopCoroutine("Cekaj");
		StartCoroutine("PocniPKMCor");
	}
	
	public void PKMPocni2(){
		PustiAnimacijuBre(41);
	}

	IEnumerator PocniPKMCor(){
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(40);//okrene se okrene se pa bira
		yield return new WaitForSeconds(0.33f);
		PustiAnimacijuBre(41);//ispruzi ruku i sacekaj
	}
	
	public void PKMIzabraoPapir(){
		PustiAnimacijuBre(42);
	}
	
	public void PKMIzabraoKamen(){
		PustiAnimacijuBre(43);
	}
	
	public void PKMIzabraoMakaze(){
		PustiAnimacijuBre(44);
	}
	
	public void PKMZavrshiPapir(){
		PustiAnimacijuBre(45);
	}
	
	public void PKMZavrshiKamen(){
		PustiAnimacijuBre(46);
	}
	
	public void PKMZavrshiMakaze(){
		PustiAnimacijuBre(47);
	}
	
	public void PKMIzgubio(){
		PustiAnimacijuBre(48);
	}
	
	public void PKMNereseno(){
		PustiAnimacijuBre(49);
	}
	
	public void PKMPobedio(){
		PustiAnimacijuBre(50);
	}



	/*nuzda*/
	public void ZaustaviNuzdu(){
		// Plays the idle first, then stops both toilet coroutines, opens the door and clears kaki.
		PustiIdle("prekid nuzde");
		StopCoroutine("Pishanje");
		StopCoroutine("Nuzda2");
		vrataAnim.SetBool("VrataOtvorena", true);
		kaki = false;
	}
	
	public void Piski(){
		StopCoroutine("Cekaj");
		StartCoroutine("Pishanje");
	}
	
	public void PiskiTutorijal(){
		StopCoroutine("Cekaj");
		StartCoroutine("PishanjeTutorijal");
	}
	
	
	/// <summary>
	/// The avatar moves to the toilet spot and the door closes; after 6.6 seconds the door opens
	/// and the avatar returns to the rug. Stopped early by ZaustaviNuzdu, the door opens there and the
	/// next room puts the avatar back in its place.
	/// </summary>
	IEnumerator Pishanje(){
		// These two local positions are repeated in PishanjeTutorijal and Nuzda2, so a change must
		// be made in all three.
		Vector3 pozicijaKupatiloNaTepih = new Vector3(-0.0325f, 0.0005f, -0.1335f);
		Vector3 pozicijaKupatiloPishanje = new Vector3(0.023f, 0.0005f, -0.05f);
		ceoAvatar.localPosition = pozicijaKupatiloPishanje;

		PustiAnimacijuBre(63);
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 35);
		yield return new WaitForSeconds(0.3f);
		vrataAnim.SetBool("VrataOtvorena", false);
		// Sends Pishkio with true to the EnergyKontroler object; Nuzda2 sends false.
		GameObject.Find("EnergyKontroler").SendMessage("Pishkio", true);
		yield return new WaitForSeconds(6f);//prvi deo pisanja
		// The idle starts at about 6.3 s while the door is still closed; the door opens 0.6 s
		// later.
		PustiIdle("pisao");
		yield return new WaitForSeconds(0.6f);

		vrataAnim.SetBool("VrataOtvorena", true);
		ceoAvatar.localPosition = pozicijaKupatiloNaTepih;
	}

	/// <summary>
	/// Same timing as Pishanje, but it starts the sound before the animation and reports to
	/// KontrolaEnergijeTutorijal instead.
	/// </summary>
	IEnumerator PishanjeTutorijal(){
		Vector3 pozicijaKupatiloNaTepih = new Vector3(-0.0325f, 0.0005f, -0.1335f);
		Vector3 pozicijaKupatiloPishanje = new Vector3(0.023f, 0.0005f, -0.05f);
		ceoAvatar.localPosition = pozicijaKupatiloPishanje;

		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 35);
		PustiAnimacijuBre(63);
		yield return new WaitForSeconds(0.3f);
		vrataAnim.SetBool("VrataOtvorena", false);
		GameObject.Find("KontrolaEnergijeTutorijal").SendMessage("Pishkio", true);
		yield return new WaitForSeconds(6f);//prvi deo pisanja
		PustiIdle("pisao");
		yield return new WaitForSeconds(0.6f);

		vrataAnim.SetBool("VrataOtvorena", true);
		ceoAvatar.localPosition = pozicijaKupatiloNaTepih;
	}
	
	
	public void Kaki(){
		StopCoroutine("Cekaj");
		StartCoroutine("Nuzda2");
	}
	
	/// <summary>
	/// Leg taps act only while kaki is true: 65 for the right leg or 66 for the left, then 67 one
	/// second later if kaki is still true.
	/// </summary>
	public void DesnaNogaKaki(){
		StartCoroutine("DesnaNogaKakiIEnum");	
	}

	public void LevaNogaKaki(){
		StartCoroutine("LevaNogaKakiIEnum");	
	}
	
	
	IEnumerator DesnaNogaKakiIEnum(){
		if(kaki){
			PustiAnimacijuBre(65);
		}
		
		yield return new WaitForSeconds(1f);
		if(kaki){
			PustiAnimacijuBre(67);
		}
	}

	IEnumerator LevaNogaKakiIEnum(){
		if(kaki){
			PustiAnimacijuBre(66);
		}

		yield return new WaitForSeconds(1f);
		if(kaki){
			PustiAnimacijuBre(67);
		}
	}

	bool kaki = false;
	/// <summary>
	/// kaki stays true for the 10.3 seconds of the sequence; ZaustaviNuzdu stops it early and
	/// clears the flag itself, so leg taps stop with the visit.
	/// </summary>
	IEnumerator Nuzda2(){
		// Set before the first yield, so leg taps work from the very start of the visit.
		kaki = true;
		Vector3 pozicijaKupatiloNaTepih = new Vector3(-0.0325f, 0.0005f, -0.1335f);
		Vector3 pozicijaKupatiloPishanje = new Vector3(0.023f, 0.0005f, -0.05f);
		ceoAvatar.localPosition = pozicijaKupatiloPishanje;

		Debug.Log("pusta kaki");
		PustiAnimacijuBre(64);
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 35);
		yield return new WaitForSeconds(0.3f);
		vrataAnim.SetBool("VrataOtvorena", false);
		GameObject.Find("EnergyKontroler").SendMessage("Pishkio", false);
		yield return new WaitForSeconds(10f);

		vrataAnim.SetBool("VrataOtvorena", true);
		PustiIdle("kakio");
		ceoAvatar.localPosition = pozicijaKupatiloNaTepih;
		kaki = false;
	}



	/// <summary>
	/// Soap and shower stop the queued idle; PustiOpraoSiGa plays 68 without stopping it.
	/// </summary>
	public void PustiSapun(){
		StopCoroutine("Cekaj");	
		PustiAnimacijuBre(62);
	}
	
	public void PustiTush(){
		StopCoroutine("Cekaj");	
		PustiAnimacijuBre(60);
	}
	
	public void PustiOpraoSiGa(){
		PustiAnimacijuBre(68);
	}
	
	public void UpaliSvetloNeceDaSpava(){
		StopCoroutine("Cekaj");		
		StartCoroutine("UpaliSvetloKadNece");
	}
	
	public void UpaliSvetloNeceDaSpava2(){
		StopCoroutine("Cekaj");		
		StartCoroutine("UpaliSvetlo");
	}
	
	/// <summary>
	/// Plays 10, then idle after 1.1 s. UpaliSvetlo does the same after waiting 2 s first.
	/// </summary>
	IEnumerator UpaliSvetloKadNece(){
		PustiAnimacijuBre(10);
		yield return new WaitForSeconds(1.1f);
		PustiIdle("ne moze da spava");
	}
	
	IEnumerator UpaliSvetlo(){
		yield return new WaitForSeconds(2f);
		PustiAnimacijuBre(10);
		yield return new WaitForSeconds(1.1f);
		PustiIdle("ne moze da spava");
	}
	
	public void LegniDaSpavasLampa(){
		StopCoroutine("Cekaj");
		objekatZaSlushanje.SetActive(false);
		StartCoroutine("ZaspiLampa");
	}
	
	/// <summary>
	/// Plays 71, then 69 after 2.26 s. Every sleep path here ends on 69.
	/// </summary>
	IEnumerator ZaspiLampa(){
		PustiAnimacijuBre(71);
		yield return new WaitForSeconds(2.26f);
		PustiAnimacijuBre(69);
	}
	
	public void SpavaOdmah(){
		StopCoroutine("Cekaj");
		objekatZaSlushanje.SetActive(false);
		PustiAnimacijuBre(69);
	}
	
	public void LegniDaSpavasAvatar(){
		StopCoroutine("Cekaj");
		objekatZaSlushanje.SetActive(false);
		StartCoroutine("ZaspiAvatar");
	}
	
	IEnumerator ZaspiAvatar(){
		PustiAnimacijuBre(10);
		yield return new WaitForSeconds(1.1f);
		PustiAnimacijuBre(69);
	}

	public void PrekiniGaDokSpava(){
		StartCoroutine("PrekiniGa");
	}
	
	/// <summary>
	/// Plays 70 and returns to 69 after 2.33 s. PrekiniGaDokSpava does not stop Cekaj first.
	/// </summary>
	IEnumerator PrekiniGa(){
		PustiAnimacijuBre(70);
		Debug.Log("prekida ga");
		yield return new WaitForSeconds(2.33f);
		PustiAnimacijuBre(69);
		Debug.Log("vraca spavanje");
	}
	
	/// <summary>
	/// 12 is played for the unrested wake-up and 11 for the rested one.
	/// </summary>
	public void ProbudioSeNenaspavan(){
		PustiAnimacijuBre(12);
	}
	
	public void ProbudioSeNaspavan(){
		PustiAnimacijuBre(11);
	}
}
