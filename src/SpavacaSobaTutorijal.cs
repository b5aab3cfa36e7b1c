/*
 * Runs the bedroom step of the tutorial. On start it saves a one-time progress flag, shows the
 * room screen, and after half a second shows the hint bubble and the hand over the lamp. Update
 * turns mouse presses into raycasts through the HUD camera and the main camera, and a release over
 * the same object as the press counts as a click. The first lamp click either puts the avatar to
 * sleep, which dims the light and adds energy every half second, or wakes it. The public
 * NapunilaSeEnergija stops the energy feed and runs the wake-up sequence, which ends with a
 * one-time coin reward or the loader.
 */
using UnityEngine;
using System.Collections;

public class SpavacaSobaTutorijal : MonoBehaviour {

	public GameObject dugmeZaSobu;
	public GameObject EkranZaSobu;
	public GameObject porukaBubbleUgasiSvetlo;

    /// <summary>
    /// Static and shared across instances: UgasiSvetlo sets it and UpaliSvetlo clears it, and
    /// KlikNaLampu reads it to choose between waking and sleeping.
    /// </summary>
    public static bool spavaAvatar = false;


	public GameObject rukaLampa;
	public KontrolaAnimacijaAvatara kontrolaAnimacija;
	public Camera HudCamera;
	private string rez2dKamera;
	private string rez3dKamera;
	public Transform ceoAvatar;
	public GameObject dugmiciSvi;
	public GameObject svetloDirectional;
	public GameObject rewardDijalog;
	public GameObject loaderCeo;

	/// <summary>
	/// Cleared on the first lamp click and never set again in this class, so the lamp reacts only
	/// once for each instance.
	/// </summary>
	private bool mozeKlikNaLampu = true;

	void Start () {
		// Only the presence of the key matters, so the analytics events are sent once across
		// sessions, not on every visit.
		if(!PlayerPrefs.HasKey("tutkorak7")){
			PlayerPrefs.SetString("tutkorak7","aa");
			if(GameObject.Find ("Komunikacija")!=null){
				GameObject.Find ("Komunikacija").SendMessage("LogujDogadjaj","Tutorijal:Korak7PresaoUSpavacu");
				GameObject.Find ("Komunikacija").SendMessage("LogujDogadjajFB","Tutorijal:Korak7PresaoUSpavacu");
			}
		}

		EkranZaSobu.SetActive (true);
		dugmeZaSobu.SetActive (true);

		ceoAvatar.localPosition=new Vector3(-0.0044f,0.0099f,-0.1379f);

		StartCoroutine ("Pocetak");
	}

	IEnumerator Pocetak(){
		yield return new WaitForSeconds(0.5f);
		porukaBubbleUgasiSvetlo.SetActive(true);
		rukaLampa.SetActive(true);
	}

	/// <summary>
	/// UgasiSvetlo dims the ambient light to gray, so this restores white when the room is left
	/// mid-sleep; it also stops whatever sound is playing.
	/// </summary>
	void OnDisable(){
		RenderSettings.ambientLight=Color.white;
		GameObject.Find ("ZvuciSve").SendMessage ("ZaustaviZvuk");
	}

	void UpaliSvetlo(){
		GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk",43);
		svetloDirectional.SetActive (true);
		spavaAvatar=false;
		RenderSettings.ambientLight=Color.white;
	}

	void UgasiSvetlo(){
        if(!PlayerPrefs.HasKey("tutkorak8"))
        {
            PlayerPrefs.SetString("tutkorak8", "aa");
			if(GameObject.Find ("Komunikacija")!=null){
					GameObject.Find ("Komunikacija").SendMessage("LogujDogadjaj","Tutorijal:Korak8StavioGaDaSpava");
					GameObject.Find ("Komunikacija").SendMessage("LogujDogadjajFB","Tutorijal:Korak8StavioGaDaSpava");
			}
        }
		porukaBubbleUgasiSvetlo.SetActive(false);
		svetloDirectional.SetActive (false);
		RenderSettings.ambientLight=Color.gray;

        spavaAvatar = true;
		
	}


	void Update () {
		
		if(Input.GetMouseButtonDown(0))
		{	
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera=RaycastFunct3DCamera(Input.mousePosition);
			// If the press hits no HUD collider, no button is animated, but rez3dKamera is still
			// kept for the release check.
			if(rez2dKamera==string.Empty){
				return;
			}
			AnimateButton(rez2dKamera,true);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez1=RaycastFunct2DCamera(Input.mousePosition);
			string rez2=RaycastFunct3DCamera(Input.mousePosition);
			// A press on a HUD object takes priority. A 3D click fires only when the press hit
			// nothing on the HUD and the release hits the same 3D name, e.g. press and release
			// both on LampaCela.
			if(rez2dKamera==string.Empty){
				if(rez3dKamera==rez2){
					KlikNa3DObjekat(rez2);
				}
			}else{
				AnimateButton(rez2dKamera,false);
				
				if(rez2dKamera==rez1){
					KlikNa2DObjekat(rez1);
				}
			}
		}
	}
	
	
	void AnimateButton(string ime, bool pritisnuto){
		// Only names containing "Dugme" are animated; GameObject.Find resolves the name to an
		// active object with that name.
		if(ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>()!=null)
		{
			GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo",pritisnuto);
		}
	}
	
	void KlikNa3DObjekat(string imeObjekta){
		if (imeObjekta=="LampaCela" && mozeKlikNaLampu==true) {
			KlikNaLampu();
		}

	}

	void KlikNaLampu(){
		rukaLampa.SetActive(false);
		mozeKlikNaLampu=false;
			if(spavaAvatar){
			   GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk",43);
				StartCoroutine ("ProbudiAvatara");
			}else{
				GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk",42);
				// After 0.1 s, sends 10 energy every 0.5 s until NapunilaSeEnergija cancels it.
				InvokeRepeating("DodajSpavanje",0.1f,0.5f);
				StartCoroutine ("Zaspi",true);
			}
	}

	void DodajSpavanje(){
		GameObject.Find ("KontrolaEnergijeTutorijal").SendMessage ("DodajEnergijuSpavanje",10);
	}

	/// <summary>
	/// The repeating invoke has to be cancelled first, or energy would keep being added while the
	/// avatar wakes.
	/// </summary>
	public void NapunilaSeEnergija(){
		CancelInvoke ("DodajSpavanje");
		StartCoroutine ("ProbudiAvatara");
		kontrolaAnimacija.UpaliSvetloNeceDaSpava2 ();
	}

	/// <summary>
	/// Sets the shared sleeping flags, dims the light and starts the lie-down animation. After 1.5
	/// s it starts loop 37, which ProbudiAvatara stops.
	/// </summary>
	IEnumerator Zaspi(bool lampa){
		EnergyKontroler.spavaTrenutno=true;
		Debug.Log ("zaspi");

		UgasiSvetlo ();
		kontrolaAnimacija.LegniDaSpavasLampa ();
		GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk",38);
		
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("ZvuciSve").SendMessage ("PustiLoop",37);
	}
	
	/// <summary>
	/// Stops the sleep loop and clears the flag, then turns the light on 2.5 s later. After one
	/// more second it opens the loader if PresaoTutorijal exists. Otherwise it hides the buttons,
	/// shows the reward and adds 50 coins: with no saved count, 1000 + 50 = 1050. Setting
	/// PresaoTutorijal makes the reward a one-time gift.
	/// </summary>
	IEnumerator ProbudiAvatara(){
		GameObject.Find ("ZvuciSve").SendMessage ("ZaustaviLoop",37);
		EnergyKontroler.spavaTrenutno=false;
		Debug.Log ("naspavao se");
		kontrolaAnimacija.ProbudioSeNaspavan ();
		yield return new WaitForSeconds (2.5f);
		UpaliSvetlo ();
		yield return new WaitForSeconds(1f);
		if(PlayerPrefs.HasKey("PresaoTutorijal")){
			loaderCeo.SetActive(true);
		}else{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",11);
			dugmiciSvi.SetActive(false);
			rewardDijalog.SetActive(true);
			int pom;
			if(Komunikacija.amazonJe){
				pom=PlayerPrefs.GetInt ("brojKoina",1000);
			}else{
				pom=PlayerPrefs.GetInt("brojKoina",1000);
			}
			pom+=50;
			PlayerPrefs.SetInt("brojKoina",pom);
			PlayerPrefs.SetString("PresaoTutorijal","aaa");
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta=="dialogGradient"){
			loaderCeo.SetActive(true);
		}
	}
	
	/// <summary>
	/// Returns the name of the first collider hit within 30 units, or string.Empty when nothing is
	/// hit; callers treat Empty as "no hit".
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;      
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if( Physics.Raycast(ray, out hit,30f)){
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Same as the HUD raycast, but the ray comes from Camera.main, so it finds objects in the 3D
	/// room.
	/// </summary>
	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray =  Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if( Physics.Raycast(ray, out hit,30f)){
			return hit.transform.name;
		}
		return string.Empty;
	}
}
