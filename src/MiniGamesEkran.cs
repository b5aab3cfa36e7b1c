/*
 * Runs the mini-games menu: a list dragged vertically and buttons that start games, close the menu
 * or open the coin shop. Update splits each gesture into press, hold and release. A press records
 * the hit object, list position, pointer and time, a hold moves the list, and a quick release on
 * the same object is a tap. UpaliIgru maps a button number to a scene, a room, the tired dialog or
 * an external Android game.
 */
using UnityEngine;

public class MiniGamesEkran : MonoBehaviour {

    public Transform sliderHolder;


    private Vector3 pocetnaSlider;
    /// <summary>
    /// It is never assigned, so the lower drag limit is 0 and the list moves only between 0 and 5
    /// on its local y.
    /// </summary>
    private float granicaDole;
    private Vector3 pocetnaMis;
    private float vremeKlika;

    public Camera HudCamera;
    private string rez2dKamera;

    public GameObject tiredDijalog;

    float granicaGore = 5f;
	
	/// <summary>
	/// Entry n-1 names the game on button n. It appears only in logged events; the scene itself
	/// loads by build index n-1.
	/// </summary>
	string [] imenaScena = 
	{
		"0PrvaScena", //PKM
		"1GlavnaScena", //pozoriste
		"2flappy",
		"3foodDrop",
		"4watchOut",
		"5spikes",
		"6jump",
		"7Mastermind",
		"8IksOks",
		"9Wolf",
		"10smash",
		"11bubble"
	};
	 
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
        {
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else if(KontrolaDijaloga.DijalogPrikazan == true)
            {
                 Debug.Log("nista");
            }
            else
			if(tiredDijalog.activeInHierarchy == false)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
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

            // This is the pointer's y offset in world units since the press. Dragging up 1.2 from
            // a list at 3 gives 4.2, and anything above 5 clamps to 5.
            float distanca = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
            float y = Mathf.Clamp(pocetnaSlider.y + distanca, granicaDole, granicaGore);
            sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, y, sliderHolder.localPosition.z);


        }
        else if (Input.GetMouseButtonUp(0))
        {

            string temp2dK = RaycastFunct2DCamera(Input.mousePosition);
            // The 0.2 s limit keeps a drag that starts and ends on one button from counting as a
            // tap.
            if (rez2dKamera != string.Empty && rez2dKamera == temp2dK && Time.time - vremeKlika < 0.2f)
            {
                    KlikNa2DObjekat(temp2dK);
            }


        }
	}
	
	 	private void KlikNa2DObjekat(string imeObjekta)
    {
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
		
		// Any name containing Igra goes to UpaliIgru, which parses everything after the first four
		// characters.
		if(imeObjekta.Contains("Igra"))
		{
			Komunikacija.moguNotifikacije = false;
			UpaliIgru(imeObjekta);
		}
		else
		if(imeObjekta == "xMiniDugme")
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}
		else
		if(imeObjekta == "CoinsHolderDugme")
		{
			
			
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "IdeUShop:DugmeCoins:MiniGamesEkran");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "IdeUShop:DugmeCoins:MiniGamesEkran");
			}
			
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
			
		}

    }
	
	 void UpaliIgru(string igra)
    {
		 // For example, Igra5 gives 5; a name without a numeric tail makes int.Parse throw.
		 int indIgraZaIncrement = int.Parse(igra.Substring(4));
		    Debug.Log("redni broj igre: " + indIgraZaIncrement);
		
		if(EnergyKontroler.umoranJe == false)
		            {
		                Debug.Log("nije umoran???");
		            }
		
		 // The tired check covers only numbers below 13, so external games open regardless of
		 // EnergyKontroler.umoranJe.
		 if(indIgraZaIncrement < 13 && EnergyKontroler.umoranJe == true) //mini igra
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliToTiredDijalog");
            }
            else
            if (indIgraZaIncrement == 1) //mini igra
            {
               
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("UcitajReklame", "minigames");
				}
                
                Debug.Log("upali PKM igricu ");
				
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "Pokrece:PapirKamenMakaze");
					GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "Pokrece:PapirKamenMakaze");
				}
				
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPKMSobu");
				// Numbers 1 and 2 open rooms through KontrolaProtokaKrozEkrane instead of loading
				// a scene, and this menu hides itself.
				gameObject.SetActive(false);
            }
			else
            if (indIgraZaIncrement == 2) //mini igra
            {
               
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("UcitajReklame", "minigames");
				}
                
                Debug.Log("upali Pozoriste igricu ");
				
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "Pokrece:PuppetShow");
					GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "Pokrece:PuppetShow");
				}
				
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPozoristeSobu");
				gameObject.SetActive(false);
            }
			else
			if(indIgraZaIncrement < 13)
			{
			
			
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("UcitajReklame", "minigames");
			}
			
                Debug.Log("upali mini igricu " + indIgraZaIncrement);
				
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "Pokrece:" + imenaScena[indIgraZaIncrement-1]);
					GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "Pokrece:" + imenaScena[indIgraZaIncrement-1]);
				}
				
				// These static flags outlive the scene change, so they are set before LoadLevel.
				// For Igra5 the event reads Pokrece:4watchOut and build index 4 loads.
				KontrolaProtokaKrozEkrane.izIgrica = true;
				EnergyKontroler.poceoMiniIgricu = true;
				
				Application.LoadLevel(indIgraZaIncrement-1);
			
			}
			
			else
			{
				Debug.Log("upali externu igricu " + indIgraZaIncrement);
				
				// Numbers 13 and up become an id such as igra13.
				OtvoriExternuIgru("igra" + indIgraZaIncrement);
			}
		
    }
	
	void OtvoriExternuIgru(string ind)
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("OtvoriExternuIgru", ind);
		}
		
		 // Calls OtvoriIgru on the current activity obtained from the Unity player class; the
		 // using blocks dispose both Java references.
		 using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activityJO = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activityJO.Call("OtvoriIgru",ind);
			}
         
		}
	}

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray2d = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray2d, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
