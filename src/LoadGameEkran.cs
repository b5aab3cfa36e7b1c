/*
 * Shows the load screen for up to 10 save files named playerInfoN.dat in
 * Application.persistentDataPath. On enable it counts the files that exist, asks the SaveGame
 * object for each one's info through VratiInfoSlot, shows the first N list entries and sets the
 * scroll limit. Update drags sliderHolder up and down within the limits. A press and release on
 * the same named object within 0.14 seconds counts as a click. Clicking an entry opens the confirm
 * dialog, and HoceDaUcita then sends the chosen file's path to SaveGame.
 */
using UnityEngine;
using System.IO;
using System;

public class LoadGameEkran : MonoBehaviour {
    public Transform sliderHolder;
    private Vector3 pocetnaSlider;
    private float granicaGore = 8.31f;
    /// <summary>
    /// Never assigned, so it stays 0 and the slider's y is clamped between 0 and granicaGore.
    /// </summary>
    private float granicaDole;
    private Vector3 pocetnaMis;
    private float vremeKlika;
	
	public Camera HudCamera;
	string rez2dKamera;
	
	public TextMesh[] naziviUredjajaLoad;
	public TextMesh[] leveliLoad;
	public TextMesh[] coinsLoad;
	public TextMesh[] vremeCuvanjaLoad;
	bool[] imaSaveUSlot;
	
	public GameObject[] ItemiPravi;
	
	int slotZaUcitavanje = -1;
	
	public void SamoPodesiSlot(string celaPoruka, int slot)
	{
				// The message holds the name, level, coins and save time, separated by "#*#"; it
				// needs at least four parts.
				string[] separator =new string[]{"#*#"};
		string[] infoO = celaPoruka.Split(separator, StringSplitOptions.None);
		
		naziviUredjajaLoad[slot].text = infoO[0];
		leveliLoad[slot].text = infoO[1];
		coinsLoad[slot].text = infoO[2];
		vremeCuvanjaLoad[slot].text = infoO[3];
		
		
	}
	
	void PodesiSlot(int slot, string naziv, string level, string coin, string vreme)
	{
		naziviUredjajaLoad[slot].text = naziv;
		leveliLoad[slot].text = level;
		coinsLoad[slot].text = coin;
		vremeCuvanjaLoad[slot].text = vreme;
	}
	
    void Start () {
		imaSaveUSlot = new bool[10];
		PodesiSlotoveNaPocetku();
	}
	
	void OnEnable () {
		imaSaveUSlot = new bool[10];
		PodesiSlotoveNaPocetku();
		//slotovi prikaz
	}
	
	void PodesiSlotoveNaPocetku(){
	int brojNekolikoPostavljenihItema = 0;
	for (int i = 0; i < 10; i++) {
			string path = Application.persistentDataPath + "/playerInfo" + i.ToString() + ".dat";
			if (File.Exists(path))
			{
					Debug.Log("Postojifajl:playerInfo "+i);
   					 brojNekolikoPostavljenihItema++;
					 imaSaveUSlot[i] = true;
					 GameObject.Find("SaveGame").SendMessage("VratiInfoSlot",i);
			}
		}
		
		
		
		PlayerPrefs.SetInt("brojZauzetihSlotova",brojNekolikoPostavljenihItema);
		
		
		// The number of shown entries is the number of files found, not which slot numbers exist.
		for (int i = 0; i < 10; i++) {
				if(i < brojNekolikoPostavljenihItema)
				{
					ItemiPravi[i].SetActive(true);
				}
				else
				{
					ItemiPravi[i].SetActive(false);
				}
		}
		
		
		// Fewer than 6 saves do not scroll. For 8 saves the upper limit is 1.41 + 2 × 1.75 = 4.91.
		if(brojNekolikoPostavljenihItema < 6)
		{
			granicaGore = 0.0f;
		}
		else
		{
			granicaGore = 1.41f + (brojNekolikoPostavljenihItema-6) * 1.75f;
		}
		
	}

    void Update()
    {
		// Escape closes the Chartboost view if it is open, and otherwise opens settings.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost == true)
			{
			GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
			}
		}
		
		if (Input.GetMouseButtonDown(0))
        {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
            pocetnaSlider = sliderHolder.localPosition;
            pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            vremeKlika = Time.time;
        }
        else if (Input.GetMouseButton(0))
        {
            float posledenaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition).y;
            float offset = posledenaMis - pocetnaMis.y;
            // The slider moves by the mouse's world y change since the press, measured from where
            // the slider was at the press.
            float konacnaPoz = Mathf.Clamp(pocetnaSlider.y + offset, granicaDole, granicaGore);
            sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, konacnaPoz, sliderHolder.localPosition.z);
        }
        else if (Input.GetMouseButtonUp(0))
        {
			string rezultatNovi = RaycastFunct2DCamera(Input.mousePosition);
			// A press that lasts too long or ends on another object counts as a drag, not a click.
			if(rez2dKamera == rezultatNovi && (Time.time - vremeKlika) < 0.14f)
			{
				KlikNa2DObjekat(rezultatNovi);
			}
        }
    }
	
	
	public void HoceDaUcita()
	{
		// Entry names are numbered one higher than the files, so "Item3" loads playerInfo2.dat.
		string path = Application.persistentDataPath + "/playerInfo" + (slotZaUcitavanje-1) + ".dat";
		GameObject.Find("SaveGame").SendMessage("LoadiOS", path);
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
			if (imeObjekta == "xLoadDugme")
			{
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
			}
			else
			{
				//kliknuo je na item
				if(imeObjekta.Contains("Item"))
				{
					// The slot number is everything after the first four characters of the name,
					// so "Item3" gives 3.
					int intSlot = int.Parse(imeObjekta.Substring(4));
					slotZaUcitavanje = intSlot;
					Debug.Log("kliknuto na item " + intSlot);
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSureLoadDijalog");
				}
			}
		
	}
	
	string RaycastFunct2DCamera(Vector3 tach) {
		
		RaycastHit hit;
		
		// The screen point is moved 4.71 along z before the ray is built, and the ray only reaches
		// 30 units.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
