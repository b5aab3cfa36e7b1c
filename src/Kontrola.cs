/*
 * Runs the flying mode. Start sets stronger gravity, loads HighScoreFlappy and gives ten poles
 * random heights. A tap or the A key starts the bird, and later taps give upward impulses. Each
 * PovecajBroj call raises the score and, from the fourth point on, moves a pole 35 units ahead,
 * cycling through the ten poles in order. KrajIgre banks the score as coins, saves the high score
 * and shows the end screen only once. The pause button, Escape or the application pausing set
 * timeScale to 0 and open the pause menu.
 */
using UnityEngine;
using System.Collections;

public class Kontrola : MonoBehaviour {
    public GameObject voda;
    public AudioSource KlikZvuk, GameOverZvuk,BonusZvuk;
    public Transform KameraSve;
    public Animator Pozadina,Pozadina2;
    public GameObject MajmunSlika;
    bool Umro = false;
    string rez;
    public Collider MajmunCol;
    public GameObject KrajEkran;
    public GameObject[] Bandere;
    public GameObject[] Bombone;
    bool PoceoIgru = false;
    public GameObject Ptica;
    private int Predjeni = 0;
    public TextMesh Broj;
    public TextMesh Broj2;
    private int KojaBandera = 0;
    private int High;
    public TextMesh ScoreText;
    public TextMesh HighScoreText;

    public GameObject PauzaMeni;

    public GameObject HUD;

    //kraj igre
    bool Kraj = false;

    public GameObject Objashnjenje;

    public TextMesh coinsWon;

    /// <summary>
    /// Caps only upward speed in Update; falling speed is left unlimited.
    /// </summary>
    float MaxSpeed = 6;
    // Use this for initialization
    void Start () {
        // Global setting, stronger than Unity's default of -9.81, and it affects every rigidbody
        // in the scene.
        Physics.gravity = new Vector3(0,-20,0);
        if(PlayerPrefs.HasKey("HighScoreFlappy"))
            High = PlayerPrefs.GetInt("HighScoreFlappy");
		else
            High = 0;
        Screen.orientation = ScreenOrientation.Portrait;
        PoredjajBandere();
	}


    ////////////////////////////////////////////////////////////KRAJ IGRE

    public void KrajIgre()
    {
        // Kraj makes the ending run once even if several obstacles are hit. Each point is one
        // coin, so a score of 12 adds 12 coins.
        if(!Kraj)
        {
            CoinsKontroler.brojKoina += Predjeni;
            PlayerPrefs.SetInt("brojKoina",CoinsKontroler.brojKoina);
            if(GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").SendMessage("OsvojioNovcice",Predjeni);

            Kraj = true;
            GameOverZvuk.Play();
            MajmunSlika.SetActive(false);
            Umro = true;
            // StopCoroutine with a string only stops coroutines that were started with the same
            // string name.
            StopCoroutine("PrvoCekanje");
            StopCoroutine("Cekanje");
            // Disabling the bird's collider stops any further trigger events from it.
            MajmunCol.enabled = false;
            if(Predjeni > High)
            {
                High = Predjeni;
                PlayerPrefs.SetInt("HighScoreFlappy",Predjeni);
            }
             if(GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").SendMessage("SkorZaFlappy",High);

            HighScoreText.text = High.ToString();
            ScoreText.text = Predjeni.ToString();
            coinsWon.text = Predjeni.ToString();
            PlayerPrefs.SetInt("brojKoina",CoinsKontroler.brojKoina);
            HUD.SetActive(false);
            KrajEkran.SetActive(true);
            // Waits one second of scaled time, then zeroes the bird's velocity and stops both
            // background animators.
            StartCoroutine("ZaustaviOstalo");
        }
    }

    IEnumerator ZaustaviOstalo()
    {
        yield return new WaitForSeconds(1);
        Ptica.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
        Pozadina.speed = 0;
        Pozadina2.speed = 0;
    }
    ////////////////////////////////////////////////////////////KRAJ IGRE

    void PoredjajBandere()
    {
        // Needs at least ten entries in Bandere. Heights are drawn from -0.6 up to 3.
        for(int i=0;i<10;i++)
        {
            Bandere[i].transform.position = new Vector3(Bandere[i].transform.position.x,Random.Range(-.6f,3f),0);
        }
    }
    
    ///pomeri bandere i povecaj za 1
    public void PovecajBroj()
    {
        Predjeni++;
        BonusZvuk.Play();
        Broj.text = Predjeni.ToString();
        Broj2.text = Predjeni.ToString();
        // The first three points leave the poles in place. After that, point 4 moves pole 0, point
        // 13 moves pole 9, and point 14 moves pole 0 again.
        if(Predjeni > 3)
        {
        PomeriBanderu();
        
        }
        
    }

    void PomeriBanderu()
    {
            Bandere[KojaBandera].transform.position = new Vector3(Bandere[KojaBandera].transform.position.x + 35,Random.Range(-.6f,3f),0);
            // Re-enables the pickup at the same index, so Bombone also needs ten entries.
            Bombone[KojaBandera].SetActive(true);
            KojaBandera++;
            if(KojaBandera==10)
                KojaBandera = 0;
    }   

    void OnApplicationPause(bool paused)
    {
        // Opens the pause menu only if it is not already open and the end screen is not showing.
        if(!PauzaMeni.activeInHierarchy && paused && !KrajEkran.activeInHierarchy)
        {
            Time.timeScale = 0;
            HUD.SetActive(false);
            PauzaMeni.SetActive(true);
        }
    }

	// Update is called once per frame
	void Update () {
        if(Input.GetKeyUp(KeyCode.Escape) && !PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy)
        {
            // When the static flag on Komunikacija is set, Escape sends SkloniChartboost instead
            // of pausing.
            if(!Komunikacija.Chartboost)
            {
                Time.timeScale = 0;
                HUD.SetActive(false);
                PauzaMeni.SetActive(true);
            }
            else
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
        }
        // Clamps upward speed to MaxSpeed and zeroes z velocity, keeping x.
        if(Ptica.GetComponent<Rigidbody>().velocity.y > MaxSpeed)
        {
            Ptica.GetComponent<Rigidbody>().velocity = new Vector3(Ptica.GetComponent<Rigidbody>().velocity.x, 
                   MaxSpeed, 
                   0);
        }
        if(Input.GetMouseButtonDown(0))
        {
            string el = RaycastFunct(Input.mousePosition);
            // Any click that does not land on PauzaDugme counts as gameplay input, including
            // clicks that hit nothing.
            if(el != "PauzaDugme")
            {
                // The first click starts the game; later clicks flap only while the bird is alive
                // and the pause menu is closed.
                if(!PoceoIgru && !PauzaMeni.activeInHierarchy)
                {
                    PoceoIgru = true;
                    Pocni();
                    KlikZvuk.Play();
                }
                else
                {
                    if(!Umro && !PauzaMeni.activeInHierarchy)
                    {
                        NaGore();   
                        KlikZvuk.Play();
                    }
                        
                }
            }
            else
            {
                Time.timeScale = 0;
                HUD.SetActive(false);
                PauzaMeni.SetActive(true);            
            }
        }
	    // The A key starts or flaps without the alive, pause and sound checks used by the mouse
	    // path.
	    if(Input.GetKeyDown(KeyCode.A))
        {
            if(!PoceoIgru)
            {
                PoceoIgru = true;
                Pocni();
            }
            else
            {
                
                NaGore();   
                    
                }
        }

	}
    ///POcni igru
    void Pocni()
    {
        if(GameObject.Find("Achievements") != null)
            GameObject.Find("Achievements").SendMessage("PovecajFlappy");
        Objashnjenje.SetActive(false);
        Ptica.GetComponent<Rigidbody>().isKinematic = false;
        // The bird gets a constant rightward speed of 2 and an upward impulse of 7 to begin.
        Ptica.GetComponent<Rigidbody>().velocity = new Vector3(2,0,0);
        Ptica.GetComponent<Rigidbody>().AddForce(0,7,0,ForceMode.Impulse);
    }
    IEnumerator PrvoCekanje()
    {
        yield return new WaitForSeconds(4.75f);
        PovecajBroj();
        StartCoroutine("Cekanje");
            
    }
    void PozoviOpet()
   {
        StopCoroutine("Cekanje");
        StartCoroutine("Cekanje");
   }

    IEnumerator Cekanje()
    {
        yield return new WaitForSeconds(1.75f);
        PovecajBroj();
        PozoviOpet();
    }

    void NaGore()
    {
            // Flaps are ignored at or above height 5.2, which acts as a ceiling.
            if(Ptica.transform.position.y<5.2f)
            Ptica.GetComponent<Rigidbody>().AddForce(0,13,0,ForceMode.Impulse);
    }


    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;      
        // The screen point is shifted 4.71 along z before conversion. The ray reaches 30 units,
        // and an empty string means nothing was hit.
        Ray ray = Camera.main.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

        if(Physics.Raycast(ray,out hit,30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

}
