/*
 * Runs a puppet mini-game. While enabled, it hides the regular avatar and grants one coin and five
 * energy every 30 s, starting after 25 s. Each frame it moves the puppet's controller rig from
 * device tilt. A boing sound plays when the root body's vertical velocity changes sign with a
 * large enough jump, at most once every 0.7 s. Clicks on knees and elbows, or keys A, S, D and F,
 * trigger limb animations, and clicks on the spine or head push rigidbodies. Disabling logs the
 * end of the game, stops the payouts and shows the avatar again.
 */
using UnityEngine;
using System.Collections;

public class TestRagdoll : MonoBehaviour {
	
	private string rez3dKamera;
	public Camera HudCamera;
	private string rez2dKamera;
	public Animator LevaRukaAnim;
	public Animator DesnaRukaAnim;
	public Animator LevaNogaAnim;
	public Animator DesnaNogaAnim;
	public GameObject ceoAvatar;
	public Transform sviKontroleri;
	private float pomPozicijaX;
	private float pomPozicijaY;
	private float pomPozicijaZ;
	private float prethodniX;
	private float prethodniY;
	private float Direction;
	public Transform root;
	public Rigidbody kicmaRigid;
	public Rigidbody glavaRigid;
	public GameObject coinReward;
	public GameObject zvezdiceReward;
	private int brojacReklame;
	private float brzinaKretanja;
	private Vector3 brzinaPrethodna;
	public AudioSource[] zvuciPuppet;
	private bool mozeZvukBoing = true;

	IEnumerator DodavanjeNovcica(){
		coinReward.SetActive(true);
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",51);
		yield return new WaitForSeconds(0.5f);
		Instantiate(zvezdiceReward);
		coinReward.SetActive(false);
		GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina",1);
		GameObject.Find("EnergyKontroler").SendMessage("DodajEnergijuDnevna",5);
	}

	void DodajNovcic(){
		StartCoroutine("DodavanjeNovcica");
	}

	void OnEnable(){
		mozeZvukBoing=true;
		brzinaPrethodna=new Vector3(0f,0f,0f);
		brojacReklame=0;
		// Cancelling first keeps repeated enables from stacking several coin timers.
		CancelInvoke("DodajNovcic");
		InvokeRepeating("DodajNovcic",25f,30f);
		root.localPosition=new Vector3(0f,0.0312f,0f);
		sviKontroleri.localPosition=Vector3.zero;
		ceoAvatar.SetActive(false);
	}

	void OnDisable(){
		if(GameObject.Find ("Komunikacija")!=null){
			GameObject.Find ("Komunikacija").SendMessage("Reklame","MiniIgrice");
			GameObject.Find ("Komunikacija").SendMessage ("LogujDogadjaj","KrajIgrice:PuppetShow");
			GameObject.Find ("Komunikacija").SendMessage ("LogujDogadjajFB","KrajIgrice:PuppetShow");
		}
		CancelInvoke("DodajNovcic");
		ceoAvatar.SetActive(true);
	}

	void VratiMozeZvuk(){
		mozeZvukBoing=true;
	}

	void Update(){
		// The change in velocity per second, an estimate of acceleration. Velocity going from
		// (0,1,0) to (0,-0.5,0) over 0.02 s gives 1.5 / 0.02 = 75.
		brzinaKretanja=Vector3.Distance(root.GetComponent<Rigidbody>().velocity,brzinaPrethodna)/Time.deltaTime;
		bool desiloSe=false;
		// True only when the y velocity strictly changes sign between frames; a frame with y
		// exactly zero does not count.
		if((brzinaPrethodna.y>0f && root.GetComponent<Rigidbody>().velocity.y<0f) || (brzinaPrethodna.y<0f && root.GetComponent<Rigidbody>().velocity.y>0f)){
			desiloSe=true;
		}
		// mozeZvukBoing is cleared and turned back on by VratiMozeZvuk 0.7 s later. A jump above 5
		// plays sound 1, and anything between 1.8 and 5 plays sound 2.
		if(brzinaKretanja>1.8f && desiloSe==true && mozeZvukBoing==true){
			mozeZvukBoing=false;
			Invoke("VratiMozeZvuk",0.7f);
			if(brzinaKretanja>5f){
				zvuciPuppet[1].Play();
			}else{
				zvuciPuppet[2].Play();
			}
		}
		// Saved after the comparison so the next frame measures against this frame's velocity.
		brzinaPrethodna=root.GetComponent<Rigidbody>().velocity;
		// Escape closes the Chartboost overlay when that flag is set, otherwise it returns to the
		// mini-games screen.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliMiniGames");
			}
		}
		if(Input.GetKeyUp(KeyCode.A)){
			LevaRukaAnim.SetTrigger("LevaRuka");
		}
		if(Input.GetKeyUp(KeyCode.S)){
			DesnaRukaAnim.SetTrigger("DesnaRuka");
		}
		if(Input.GetKeyUp(KeyCode.D)){
			LevaNogaAnim.SetTrigger("LevaNoga");
		}
		if(Input.GetKeyUp(KeyCode.F)){
			DesnaNogaAnim.SetTrigger("DesnaNoga");
		}
		
		
		Vector3 acceleration = Vector3.zero;
		// Sideways tilt drives the rig's x, and forward tilt, shifted by -0.55, drives y and z;
		// vectors longer than 1 are normalized.
		acceleration.z=Input.acceleration.x;
		acceleration.y=-Input.acceleration.z-0.55f;
		
		if(acceleration.sqrMagnitude>1f)
			acceleration.Normalize();

		// Each frame's step is tilt / 100 for x and y and tilt / 300 for z, e.g. y = 1 gives 0.01
		// and 0.0033. The target is kept within ±0.01 in x and y and within -0.005 to 0.175 in z.
		pomPozicijaX = Mathf.Clamp(acceleration.z / 100f,-0.018f,0.018f);
		pomPozicijaY = Mathf.Clamp(acceleration.y / 100f,-0.018f,0.018f);
		pomPozicijaZ = Mathf.Clamp(acceleration.y / 300f,-0.018f,0.018f);
		float tempX = sviKontroleri.localPosition.x + pomPozicijaX;
		float tempY = sviKontroleri.localPosition.y + pomPozicijaY;
		float tempZ = sviKontroleri.localPosition.z + pomPozicijaZ;
		tempX = Mathf.Clamp(tempX,-0.01f,0.01f);
		tempY = Mathf.Clamp(tempY,-0.01f,0.01f);
		tempZ = Mathf.Clamp(tempZ,-0.005f,0.175f);
		// Dead zone: when both x and y targets are within ±0.001, the rig is pulled back to zero
		// instead.
		if(tempX<0.001f && tempX>-0.001f && tempY<0.001f && tempY>-0.001f){
			sviKontroleri.localPosition=Vector3.MoveTowards(sviKontroleri.localPosition,Vector3.zero, 0.22f);
		}
		else{
			sviKontroleri.localPosition = Vector3.MoveTowards(sviKontroleri.localPosition,new Vector3(tempX,tempY,tempZ), 0.22f);
		}
		
		if(Input.GetMouseButtonDown(0))
		{	
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera=RaycastFunct3DCamera(Input.mousePosition);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez1=RaycastFunct2DCamera(Input.mousePosition);
			string rez2=RaycastFunct3DCamera(Input.mousePosition);
			// A 2D click needs the release on the same HUD object as the press; a 3D click needs
			// no HUD hit at press time.
			if(rez2dKamera==string.Empty){
				if(rez3dKamera==rez2){
					KlikNa3DObjekat(rez2);
				}
			}else{
				if(rez2dKamera!=rez1)
					return;	
				KlikNa2DObjekat(rez1);
			}
		}
	}

	void KlikNa3DObjekat(string imeObjekta){
		Debug.Log (imeObjekta);
		if(imeObjekta=="Koleno_L" || imeObjekta=="KolenoLevo"){
			zvuciPuppet[2].Play();
			LevaNogaAnim.SetTrigger("LevaNoga");
		}else if(imeObjekta=="Koleno_R" || imeObjekta=="KolenoDesno"){
			zvuciPuppet[2].Play();
			DesnaNogaAnim.SetTrigger("DesnaNoga");
		}else if(imeObjekta=="Lakat_L" || imeObjekta=="Lakat_Levo"){
			zvuciPuppet[2].Play();
			LevaRukaAnim.SetTrigger("LevaRuka");
		}else if(imeObjekta=="Lakat_R" || imeObjekta=="Lakat_Desno"){
			zvuciPuppet[2].Play();
			DesnaRukaAnim.SetTrigger("DesnaRuka");
		}else if(imeObjekta=="Root" || imeObjekta=="Kicma1"){
			zvuciPuppet[0].Play();
			// VelocityChange ignores mass, so the spine gains 7 units/s along z and the head gains
			// 7 up and 1 along z.
			kicmaRigid.AddForce(new Vector3(0f,0f,7f),ForceMode.VelocityChange);
		}else if(imeObjekta=="Glava 1"){
			zvuciPuppet[0].Play();
			glavaRigid.AddForce(new Vector3(0f,7,1),ForceMode.VelocityChange);
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta=="BackDugme"){
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliMiniGames");
		}else if(imeObjekta=="CoinsHolderDugme"){
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			if(GameObject.Find ("Komunikacija")!=null){
				GameObject.Find ("Komunikacija").SendMessage ("LogujDogadjaj","IdeUShop:DugmeCoins:PuppetShow");
				GameObject.Find ("Komunikacija").SendMessage ("LogujDogadjajFB","IdeUShop:DugmeCoins:PuppetShow");
			}
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliShopZaCoins");
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;      
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if( Physics.Raycast(ray, out hit,30f)){
			return hit.transform.name;
		}
		return string.Empty;
	}
	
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
