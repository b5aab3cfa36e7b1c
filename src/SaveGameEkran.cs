/*
 * Lists up to ten save slots, backed by files playerInfo0.dat to playerInfo9.dat in the persistent
 * data path, and lets the player save into them. On enable and Start it counts the existing files,
 * shows that many filled items plus one empty item, and sizes the scroll limit to fit. Tapping a
 * filled item opens an overwrite dialog, while tapping the empty one saves at once; saving goes by
 * message to a SaveGame object. SamoPodesiSlot and PrimiPorukuIzXCODE are public entry points that
 * fill a slot's labels and open status dialogs.
 */
using UnityEngine;
using System;
using System.IO;

public class SaveGameEkran : MonoBehaviour {

	public Transform sliderHolder;
	Vector3 pocetnaSlider;
	/// <summary>
	/// Replaced by PodesiSlotoveNaPocetku on each enable, according to how many saves exist.
	/// </summary>
	float granicaGore = 8.31f;
	float granicaDole;

	Vector3 pocetnaMis;
	float vremeKlika;

	public Camera HudCamera;
	string rez2dKamera;
	public GameObject[] ItemiPravi;
	public GameObject[] ItemiPrazni;
	public TextMesh[] naziviUredjajaSave;
	public TextMesh[] leveliSave;
	public TextMesh[] coinsSave;
	public TextMesh[] vremeCuvanjaSave;

	string[] meseci = new string[]{ "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December"};
	/// <summary>
	/// Marks which of the ten files exist; rebuilt on each enable and on Start.
	/// </summary>
	bool[] imaSaveUSlot;

	void OnEnable(){
		imaSaveUSlot = new bool[10];
		PodesiSlotoveNaPocetku ();
	}


	void Update () {


		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Komunikacija.Chartboost) {
				GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
			} else {
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliSettings");
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint (Input.mousePosition);

			vremeKlika = Time.time;
		} else if (Input.GetMouseButton (0)) {
			float pomAzuriraj = (HudCamera.ScreenToWorldPoint (Input.mousePosition).y - pocetnaMis.y);
			float pomAzuriranjeSlidera = Mathf.Clamp (pocetnaSlider.y + pomAzuriraj, granicaDole, granicaGore);
			sliderHolder.localPosition = new Vector3 (sliderHolder.localPosition.x, pomAzuriranjeSlidera, sliderHolder.localPosition.z);
		} else if (Input.GetMouseButtonUp (0)) {
			string zavrsniRayc = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == zavrsniRayc && (Time.time - vremeKlika) < 0.14f) {
				KlikNa2DObjekat (zavrsniRayc);	
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "xLoadDugme") {
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliSettings");
			return;
		}else if(imeObjekta.Contains("Item")){

			// Item names carry the slot number after their first four characters: Item3 gives slot
			// 3, handled at index 2.
			int slot = int.Parse(imeObjekta.Substring(4));
			Debug.Log("kliknuto na item "+slot);

			// pomSlot is the count of existing saves and filled items are shown first, so an index
			// below it is a filled slot and asks for overwrite, while the index equal to it is the
			// empty one.
			if(pomSlot >(slot-1)){
				SacuvajUSlot(slot-1,false);

			}else{
				SacuvajUSlot(slot-1,true);
			}
		}

	}
		


	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hitt;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hitt, 30)) {
			return hitt.transform.name;
		}
		return string.Empty;
	}





	public void SamoPodesiSlot(string celaPoruka,int slot){
		Debug.Log (celaPoruka);
		// Fields are split on #*# in the order name, level, coins, time; a message with fewer than
		// four parts throws on the missing index.
		string[] info=celaPoruka.Split(new string[]{"#*#"},System.StringSplitOptions.None);
		naziviUredjajaSave[slot].text=info[0];
		leveliSave[slot].text=info[1];
		coinsSave[slot].text=info[2];
		vremeCuvanjaSave[slot].text=info[3];
	}




	public void PrimiPorukuIzXCODE(string poruka){
		// Any other message is ignored.
		if(poruka=="ErorrSaving"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliErrorSavingDijalog");
		}else if(poruka=="CheckCloud"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliCheckCloudDijalog");
		}else if(poruka=="SuccSaved"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSuccSavedDijalog");
		}
	}


	void PodesiSlot(int slot,string naziv,string level,string coin,string vreme){
		Debug.Log ("salje xcodu: " + slot.ToString () + "#$#" + vreme);

		// Sends the save request first and the info request for the same slot second.
		GameObject.Find ("SaveGame").SendMessage ("SaveiOS", slot);
		GameObject.Find ("SaveGame").SendMessage ("VratiInfoSlot", slot);





	}


	/// <summary>
	/// Builds month name, day with an ordinal suffix, year and long time string, joined as month,
	/// space, day and suffix, comma, year, then @ and the time.
	/// </summary>
	string VratiFormatiranoVreme(){
		string pomVreme = string.Empty;
		//VREME
		//month
		pomVreme+=meseci [DateTime.Now.Month-1];
		pomVreme += " ";
		//day
		int pomDay;
		pomDay = DateTime.Now.Day;
		pomVreme+=pomDay.ToString();
		// 11 to 13 take th even though they end in 1 to 3; otherwise the last digit picks the
		// suffix, so 21 gives 21st, 22 gives 22nd and 13 gives 13th.
		if(pomDay>=11 && pomDay<=13){
			pomVreme+="th, ";
		}else if(pomDay%10==1){
			pomVreme+="st, ";
		}else if(pomDay%10==2){
			pomVreme+="nd, ";
		}else if(pomDay%10==3){
			pomVreme+="rd, ";
		}else{
			pomVreme+="th, ";
		}
		pomVreme += DateTime.Now.Year.ToString();
		pomVreme +=" @ ";
		pomVreme += DateTime.Now.ToLongTimeString ();
		return pomVreme;
	}


	int pomSlot;//kolko ima napravljenik
	void PodesiSlotoveNaPocetku(){
		//treba da podesim slot item na sledecu vrednost
		int kolikoImaSlotova=0;
		for (int i = 0; i < 10; i++) {
			// Probes each of the ten fixed file names; only existence is checked here, and each
			// found slot's info is requested from the SaveGame object.
			string filePath = Application.persistentDataPath + "/playerInfo" + i.ToString() + ".dat";
			if (File.Exists (filePath)) {
				Debug.Log ("SavePostojifajl:playerInfo " + i);
				kolikoImaSlotova++;
				imaSaveUSlot [i] = true;
				GameObject.Find ("SaveGame").SendMessage ("VratiInfoSlot",i);
			} 
		}

		//svima deactivate
		for (int i = 0; i < 10; i++) {
			ItemiPravi [i].SetActive (false);
			ItemiPrazni [i].SetActive (false);
		}
			
		// Runs one step past the count so one empty item follows the filled ones: with 3 saves
		// items 0 to 2 are filled and item 3 is empty, and with 10 saves the i < 10 check leaves
		// no empty item.
		for(int i=0;i<=kolikoImaSlotova;i++){
			if (i < 10) {
				if (i < kolikoImaSlotova) {
					ItemiPravi [i].SetActive (true);
				} else {
					ItemiPrazni [i].SetActive (true);
				}
			}
		}
		pomSlot = kolikoImaSlotova;
		// Fewer than five items need no scrolling; 7 saves give 1.41 + 2 × 1.75 = 4.91, and 10
		// saves take the last branch, 1.41 + 4 × 1.75 = 8.41.
		if (kolikoImaSlotova < 5) {
			granicaGore = 0;
		} else if (kolikoImaSlotova >= 5 && kolikoImaSlotova < 10) {
			granicaGore = 1.41f + (kolikoImaSlotova-5)*1.75f;
		} else {


			granicaGore = 1.41f + (kolikoImaSlotova-6)*1.75f;
		}

	}

	int pokusavaDaCuvaU;
	/// <summary>
	/// Saves into the slot stored by SacuvajUSlot, so it only has a meaning after a filled item was
	/// tapped.
	/// </summary>
	public void MozeOverwrite(){
		Debug.Log ("moze overwrite");

		PodesiSlot (pokusavaDaCuvaU, SystemInfo.deviceName, LevelKontroler.level.ToString (), CoinsKontroler.brojKoina.ToString (), VratiFormatiranoVreme ());
	}

	public void NeMozeOverwrite(){

		Debug.Log ("ne moze overwrite");
	}
		
	void SacuvajUSlot(int slot,bool novi){
		if (novi) {
			PodesiSlot(slot,SystemInfo.deviceName,LevelKontroler.level.ToString (), CoinsKontroler.brojKoina.ToString (), VratiFormatiranoVreme ());
		
			pomSlot++;
		} else {
			pokusavaDaCuvaU = slot;
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliOverwriteDijalog");
		}
		// Rescans the files, so the list and pomSlot reflect what exists on disk after the save
		// request.
		PodesiSlotoveNaPocetku ();

	
	}

	void RefreshujListu(){
		
	}


		

	/// <summary>
	/// Repeats the OnEnable setup so the slot list is built before the first frame as well.
	/// </summary>
	void Start () {
		imaSaveUSlot = new bool[10];
		PodesiSlotoveNaPocetku ();
	}
}
