/*
 * Shows a grid of flag sprites for choosing the language. OnEnable reads the saved language name
 * from PlayerPrefs and highlights its flag. A tap on JezikDugme plus a number turns that number
 * into an index into both zastaveDrzava and ImenaLok, so the two arrays must stay in the same
 * order. The chosen name goes to xmlParser.jezik and PlayerPrefs before JezikSkripta.PromeniJezik
 * is called.
 */
using UnityEngine;

public class JezikEkran : MonoBehaviour {

    public Transform sliderHolder;
	public static int brojJezika = 0;
	
	 private Vector3 pocetnaSlider;
    private float granicaDole;
    private float granicaGore;
    private Vector3 pocetnaMis;
    public Camera HudCamera;
    private float vremeKlika;

    private string rez2dKamera;
	
	 public xmlParser JezikSkripta;
	 
	public Transform Obelezivac;
	public GameObject[] zastaveDrzava;
	/// <summary>
	/// Index order matters: flag i, button JezikDugme i and name i all refer to one language, and
	/// the name is what PlayerPrefs stores.
	/// </summary>
	private string[] ImenaLok = {"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", 
	"Turski", "Danski", "Italijanski", "Vietnamski", "Malezijski"
	, "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Grcki"
	};
	
	public Color Providna;
	public Color Neprovidna;
	

	void OnEnable()
	{
		ProveriJezik();
	}
	
	void ProveriJezik()
	{
		string cuvaniStringJezik = PlayerPrefs.GetString("jezik", "Engleski");
		// Stays -1 if the saved name matches no entry; then every flag is dimmed and Obelezivac is
		// left where it was.
		int cuvaniIntJezik = -1;
		for(int i=0; i<zastaveDrzava.Length; i++)
		{
			if(ImenaLok[i] == cuvaniStringJezik)
			{
				cuvaniIntJezik = i;	
			}
		}
		for(int i=0; i<zastaveDrzava.Length; i++)
		{
			if(i == cuvaniIntJezik)
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				// Reparenting the marker and zeroing its local position centers it on the chosen
				// flag.
				Obelezivac.parent = zastaveDrzava[i].transform;
				Obelezivac.localPosition = new Vector3(0f,0f,0f);
			}
			else
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
			}
		}
		
	}

    // Use this for initialization
    void Start()
    {

       
    }
	
	void PromeniJezik(int jezikBroj)
	{
		
		for(int i=0; i<zastaveDrzava.Length; i++)
		{
			if(i == jezikBroj)
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
			Obelezivac.parent = zastaveDrzava[i].transform;
			Obelezivac.localPosition = new Vector3(0f,0f,0f);
			}
			else
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
			}
		}
		
		xmlParser.jezik = ImenaLok[jezikBroj];
		
		// Saving here lets ProveriJezik restore the choice the next time the screen is enabled.
		PlayerPrefs.SetString("jezik", ImenaLok[jezikBroj]);
		Debug.Log("Menja jezik na: " + ImenaLok[jezikBroj]);
		
		
		JezikSkripta.PromeniJezik();
	}

    // Update is called once per frame
    void Update()
    {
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
            {
                     GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
                  
            }
            
			
		}

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

        }
        else
        if (Input.GetMouseButtonUp(0))
        {

            string temp2dK = RaycastFunct2DCamera(Input.mousePosition);
            // There is no empty-string check here: a miss on both press and release reaches
            // KlikNa2DObjekat with an empty name, which matches neither branch.
            if (rez2dKamera == temp2dK )
            {
                    KlikNa2DObjekat(temp2dK);
            }


        }

    }
	 private void KlikNa2DObjekat(string imeObjekta)
    {
		
	
		if(imeObjekta.Contains("JezikDugme"))
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			
            // Skips the 10-character prefix, so JezikDugme3 gives 3 and PromeniJezik(3) selects
            // Ruski; a suffix that is not a number makes int.Parse throw.
            string zaObrezivanje = imeObjekta.Substring(10);
			
            int indZaJezikDugme = int.Parse(zaObrezivanje);

            PromeniJezik(indZaJezikDugme);
		}
		else
		if(imeObjekta == "xDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
			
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
