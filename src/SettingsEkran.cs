/*
 * Drives the settings screen: it reads the music, chat-head widget and notification switches from
 * PlayerPrefs into static flags, shows them as check marks, and shows the flag and name of the
 * chosen language. Taps are found by raycasting from HudCamera, and a tap counts only when press
 * and release hit the same named object within 0.2 seconds. Button actions are sent by SendMessage
 * to scene objects found by name: ZvuciSve plays sounds, KontrolaProtokaKrozEkrane switches
 * screens, and GooglePlay and Komunikacija handle cloud saves and platform features. A reply to
 * ProveriGoogle arrives later through ProverioGoogle and sets how the Save button behaves.
 */
using UnityEngine;
using ArabicSupport;

public class SettingsEkran : MonoBehaviour
{
	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat;
	public Material ThaiMat;

	/// <summary>
	/// Set only by ProverioGoogle; when false, the Save button asks GooglePlay to sign in instead
	/// of saving to the cloud.
	/// </summary>
	private bool prijavljen;

	public Transform sliderHolder;
	Vector3 pocetnaSlider;
	private float granicaDole;
	private float granicaGore;
	private Vector3 pocetnaMis;
	private float vremeKlika;
	public Camera HudCamera;
	private string rez2dKamera;
	/// <summary>
	/// These flags are static, so other scripts see the current switch states; OnEnable reloads all
	/// three from PlayerPrefs.
	/// </summary>
	public static bool muzika=true;
	public static bool widget=true;
	public static bool notif=true;

	public GameObject checkMuzika;
	public GameObject checkWidget;
	public GameObject checkNotif;

	public GameObject[] zastaveDrzava;
	public GameObject loadDugme;
	public TextMesh imeJezika;
	/// <summary>
	/// ImenaLok holds the keys stored in PlayerPrefs "jezik", and Imena holds the matching display
	/// names; both use the same index as zastaveDrzava.
	/// </summary>
	private string[] ImenaLok= new string[]{"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski",
		"Turski","Danski","Italijanski","Vietnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Grcki"};
	private string[] Imena= new string[]{"English","FRANÇAIS","ESPAÑOL","PУССКИЙ","PORTUGUÊS","DEUTSCH","العربية","NEDERLANDS",
		"TÜRK","DANSKE","ITALIANO","VIỆT","MELAYU","INDONESIA","ภาษาไทย","POLSKI","SRPSKI","HRVATSKI","EΛΛΗΝΙΚΆ"};

	private bool imaSave;
	public GameObject restoreDugme;
	/// <summary>
	/// Shows the Load button only when the caller reports that saves exist.
	/// </summary>
	public void ImaSaveove(bool ima)
	{
		imaSave=ima;
		loadDugme.SetActive(ima);
	}

	/// <summary>
	/// The answer does not come back from this call; GooglePlay is expected to reply by calling
	/// ProverioGoogle.
	/// </summary>
	void ProveriGoogle()
	{
		if(GameObject.Find("GooglePlay")!=null)
		{
			GameObject.Find("GooglePlay").SendMessage("ProveriSignIn");
		}
	}
	/// <summary>
	/// Only the exact string "logovan" counts as signed in; any other reply clears the flag.
	/// </summary>
	public void ProverioGoogle(string pom)
	{
		Debug.Log("proverio google: "+pom);
		if(pom=="logovan")
		{
			prijavljen=true;
		}
		else
		{
			prijavljen=false;
		}
	}
	
	
	void OnApplicationPause(bool paused)
	{
	}
	
	void OnEnable()
	{
		ProveriGoogle();
		// Only a stored 1 means on, and the default of 1 means music is on until the player
		// changes it; ToggleSound stores 2 for off.
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1)
		{
			muzika=true;
		}
		else 
		{
			muzika=false;
		}

		// The default here is 2, so the widget counts as off until the player switches it on.
		if(PlayerPrefs.GetInt("KeepOnScreen",2)==1)
		{
			Debug.Log("upaljen head");
			widget=true;
		}
		else 
		{
			widget=false;
		}

		if(PlayerPrefs.GetInt("NotificationOn",1)==1)
		{
			notif=true;
		}
		else 
		{
			// When notifications are off, the Android activity's BrisiSveNotifikacije method is
			// called each time this screen opens.
			using (AndroidJavaClass cls = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))	
			{
				using(AndroidJavaObject activity = cls.GetStatic<AndroidJavaObject>("currentActivity"))	
				{
					activity.Call("BrisiSveNotifikacije");
				}
			}
			notif=false;
		}

		for(int q=0;q<zastaveDrzava.Length;q++)
		{
			if(JezikEkran.brojJezika==q)
			{
				zastaveDrzava[q].SetActive(true);
			}
			else 
			{
				zastaveDrzava[q].SetActive(false);
			}
		}

		imeJezika.text=Imena[JezikEkran.brojJezika];
		// Thai text needs its own font and material; every other language shares Normalan and
		// NormalanMat.
		if(ImenaLok[JezikEkran.brojJezika]=="Tajlandski")
		{
			imeJezika.font=thaiFont;
			imeJezika.GetComponent<Renderer>().material=ThaiMat;
		}
		else 
		{
			imeJezika.font=Normalan;
			imeJezika.GetComponent<Renderer>().material=NormalanMat;
		}

		// SrediJezik runs last, so the saved "jezik" key decides which flag and name stay visible;
		// if the key matches no ImenaLok entry, broj stays -1 and every flag is hidden while the
		// text keeps the value set above.
		SrediChecks();
		SrediJezik();
	}
	void SrediJezik()
	{
		string ime=PlayerPrefs.GetString("jezik","Engleski");
		int broj=-1;
		for(int q=0;q<zastaveDrzava.Length;q++)
		{
			if(ImenaLok[q]==ime)
			{
				broj=q;
			}
		}
		for(int q=0;q<zastaveDrzava.Length;q++)
		{
			if(q==broj)
			{
				zastaveDrzava[q].SetActive(true);
				imeJezika.text=Imena[q];
			}
			else 
			{
				zastaveDrzava[q].SetActive(false);
			}
		}
	}
	void SrediChecks()
	{
		if(muzika)
		{
			checkMuzika.SetActive(true);
		}
		else 
		{
			checkMuzika.SetActive(false);
		}

		if(widget)
		{
			checkWidget.SetActive(true);
		}
		else 
		{
			checkWidget.SetActive(false);
		}

		if(notif)
		{
			checkNotif.SetActive(true);
		}
		else 
		{
			checkNotif.SetActive(false);
		}
	}
	
	/// <summary>
	/// Also sets AudioListener.volume, so sound changes at once, not only after a restart.
	/// </summary>
	void ToggleSound()
	{
		if(muzika)//if sound is on
		{
			muzika=false;
			PlayerPrefs.SetInt("MuzikaOn",2);
			AudioListener.volume=0;
		}
		else 
		{
			muzika=true;
			PlayerPrefs.SetInt("MuzikaOn",1);
			AudioListener.volume=1;
		}
		SrediChecks();

	}

	void ToggleWidget()
	{
		if(widget)
		{
			widget=false;
			PlayerPrefs.SetInt("KeepOnScreen",2);
		}
		else 
		{
			widget=true;
			PlayerPrefs.SetInt("KeepOnScreen",1);
		}
		// Chathead is sent after the new value is stored, so the receiver can read the updated
		// KeepOnScreen preference.
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("Chathead");
		}
		SrediChecks();
	}

	void ToggleNotif()
	{
		if(notif)
		{
			notif=false;
			PlayerPrefs.SetInt("NotificationOn",2);
		}
		else 
		{
			notif=true;
			PlayerPrefs.SetInt("NotificationOn",1);
		}
		SrediChecks();
	}

	void Update()
	{


		if(Input.GetKeyUp(KeyCode.Escape)) 
		{

			// Escape first closes a shown ad, does nothing while a dialog is open, and otherwise
			// goes back one screen.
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
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
			}
		}

		if(Input.GetMouseButtonDown(0)) 
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			// The press records the object hit and the start time; the slider and mouse start
			// positions are stored but not read here.
			pocetnaSlider=sliderHolder.localPosition;
			pocetnaMis=HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika=Time.time;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string temp=RaycastFunct2DCamera(Input.mousePosition);
			// Example: press at 10.00 s on "ZvuciDugme" and release at 10.15 s on the same object,
			// and it counts as a tap; a release at 10.25 s or on empty space is ignored.
			if(rez2dKamera!=string.Empty && rez2dKamera==temp && Time.time-vremeKlika<0.2f)
			{
				KlikNa2DObjekat(temp);
			}
			
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta=="xSettingsDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}
		else if(imeObjekta=="ZvuciDugme") 
		{
			ToggleSound();
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",48);
		}
		else if(imeObjekta=="WidgetDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",48);
			ToggleWidget();
		}
		else if(imeObjekta=="NotifikacijeDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",48);
			ToggleNotif();
		}

		//jezik
		else if(imeObjekta=="JezikDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("upaliOdabirJezika");
		}

		else if(imeObjekta=="ContactDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliAboutUsEkran");
		}
		else if(imeObjekta=="HowToDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliHowToPlay");
		}
		else if(imeObjekta=="MoreGamesDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","MoreGames");
			}
		}
		else if(imeObjekta=="RestoreDugme")
		{
			
		}
		else if(imeObjekta=="SaveDugme")
		{
			// When signed in, Save uploads to the cloud; otherwise it starts a sign-in with the
			// argument true.
			if(prijavljen)
			{
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
				if(GameObject.Find("GooglePlay")!=null)
				{
					GameObject.Find("GooglePlay").SendMessage("_SaveToCloud");
				}
			}
			else 
			{
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
				if(GameObject.Find("GooglePlay")!=null)
				{
					GameObject.Find("GooglePlay").SendMessage("LogujSe",true);
				}
			}
		}
		else if(imeObjekta=="LoadDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			if(GameObject.Find("GooglePlay")!=null)
			{
				GameObject.Find("GooglePlay").SendMessage("_LoadFromCloud");
			}
		}
	}
	/// <summary>
	/// Returns the name of the first collider hit within 30 units of the HUD camera, or an empty
	/// string, which KlikNa2DObjekat matches to no button.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+new Vector3(0,0,4.71f));
		
		if( Physics.Raycast( ray,out hit, 30f )) 
		{
			
			return hit.transform.name;
		}
		return string.Empty;
	}
}
