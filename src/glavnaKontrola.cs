/*
 * Drives one tap-the-zombie minigame scene. It switches between the start, gameplay, pause and end
 * screens, raycasts touches to count kills, turns misses into lost hearts, and adds coins. When
 * the game ends it saves the best score and the coin total to PlayerPrefs and sends events to a
 * "Komunikacija" object. The static flags are read across the scene: restartujem survives a scene
 * reload, so Restartuj followed by Start skips the start screen. KrajIgre and upaljenaPauza gate
 * touch kills. Zombies call PodesiBrojPromasaja through SendMessage, and UpaliKraj can arrive from
 * both the miss path and the pass-zombie path.
 */
using UnityEngine;
using System.Collections;


public class glavnaKontrola : MonoBehaviour {
    //public variables

    public KontrolaZvukaBubble pustiZvuk;

    /// <summary>
    /// Heart objects hidden one per miss. PodesiBrojPromasaja indexes up to four, so at least five
    /// are needed.
    /// </summary>
    public GameObject[] srca;

    //gameobjects
    public Transform holderZombija;
    public GameObject gameplayEkran;
    public GameObject pauzaEkran;
    public GameObject pocetniEkran;
    public GameObject krajEkran;
    

    //privatni
    private int brojaUbistva;
    private int brojaPromasaja;
    /// <summary>
    /// Not assigned anywhere in this class, so it stays 0 and every reset writes 0.
    /// </summary>
    private int resetVrednost;
    /// <summary>
    /// Not reset in PodesiNaPocetku. It starts at 0 because a scene reload creates a new component.
    /// </summary>
    private int brojNovcica;

    //ui
    public TextMesh brojUbistvaTXT;
    public TextMesh brojCoinaTXT;
    public TextMesh vrednostScoreTXT;
    public TextMesh trenutnavrednostScoreTXT;
    public TextMesh BrojSakupljenihNovcicaTXT;
    
	/// <summary>
	/// Static, so zombie scripts and other components can see that the game is over. Taps on
	/// zombies stop while it is true.
	/// </summary>
	public static bool KrajIgre = false;

    public static bool upaljenaPauza;
    public static bool aktivanPocetniEkran;
    
    public static bool aktivanKrajEkran;
    /// <summary>
    /// Static so that it survives Application.LoadLevel in Restartuj. The new instance's
    /// PodesiNaPocetku reads it and clears it.
    /// </summary>
    private static bool restartujem;

    public int KojaIgrica;

    private string rez = string.Empty;

    public GameObject doubleDugme;
    /// <summary>
    /// Makes UpaliKraj run its body once per scene, even though it is reached both from
    /// UgasiPosleAnimacije and from upalikrajekran.
    /// </summary>
    private bool upalioKraj;

    //private variables
    private bool blokirajKliknaSek;

    public TextMesh coinsWon;
    public GameObject puta2;

    public GameObject loader;

    // Use this for initialization
  void  Start ()
  {
      //sve ugasimo ekrane
      if (Komunikacija.kupljenDoubleCoins)
      {
          doubleDugme.SetActive(false);
      }
      else
      {
          doubleDugme.SetActive(true);
      }

      // Time scale is global and keeps its value across a level load, so a restart pressed while
      // paused would otherwise start frozen.
      Time.timeScale = 1;
      gameplayEkran.SetActive(false);
      pauzaEkran.SetActive(false);
      pocetniEkran.SetActive(false);
      krajEkran.SetActive(false);

      PodesiNaPocetku();

      upalioKraj = false;
      

     
      		  
  }

  void  PodesiNaPocetku()
  {
      //ovde treba start ekran
      if (!restartujem)
      {
          // The Escape handling and OnApplicationPause use this flag to tell the start screen
          // apart from gameplay.
          pocetniEkran.SetActive(true);

          //ovu promenljivu u апдате се проверава за кратког
          aktivanPocetniEkran = true;
          

      }else
      {
          // Clearing the flag here means only the first Start after a restart skips the start
          // screen.
          restartujem = false;
          //ako sam pritisnuo replay odma da upali Гаме плаи...
          gameplayEkran.SetActive(true);

      }

      //iskljuci pauzu ako je palina sa replaya
      upaljenaPauza = false;

      
      KrajIgre = false;
      //iskljuci kraj ekran je replay pritisnut
      aktivanKrajEkran = false;

      brojaUbistva = resetVrednost;
      brojaPromasaja = resetVrednost;

      brojUbistvaTXT.text = resetVrednost.ToString();
      brojCoinaTXT.text = resetVrednost.ToString();
      vrednostScoreTXT.text = resetVrednost.ToString();
      trenutnavrednostScoreTXT.text = resetVrednost.ToString();
  }

  void  PodesiBrojUbisva(string arg)
  {      
      // Every tapped zombie counts as a kill, including a ZombiPropus, which then ends the game.
      brojaUbistva = brojaUbistva + 1;

      brojUbistvaTXT.text = brojaUbistva.ToString();

      //zvuk za ubistvo
      if (arg.Contains("ZombiPropus"))
      {
          // Tapping a name containing ZombiPropus ends the run after upalikrajekran's 0.6 s delay.
          StartCoroutine("upalikrajekran");
      }
      else if (arg.Contains("ZombiDuploJ"))
      {
          pustiZvuk.PustiZvuk(3);
      }
      else
      {
          // These ten specific instances are the coin zombies. The same names are checked again
          // below to pick the coin amount.
          if (arg == "ZombiObican5" ||
              arg == "ZombiCikCak16" ||
              arg == "ZombiObican59" ||
              arg == "ZombiObican70" ||
              arg == "ZombiObican36" ||
              arg == "ZombiObican31" ||
              arg == "ZombiCikCak44" ||
              arg == "ZombiObican65" ||
              arg == "ZombiObican80" ||
              arg == "ZombiObican72"
              )
          {
              pustiZvuk.PustiZvuk(6);
          }
          else
          {
              pustiZvuk.PustiZvuk(0);
          }
          
      }

      //dodajemo novcice
      if (arg == "ZombiObican5" ||
               arg == "ZombiCikCak16" ||
               arg == "ZombiObican59" ||
               arg == "ZombiObican70" ||
               arg == "ZombiObican36"
        )
      {
              // Coins arrive 0.5 s after the tap. For example, tapping ZombiObican31 plays sound 6
              // and adds 2 coins half a second later.
              StartCoroutine(DodajNovcice(1));
      }
      else if (arg == "ZombiObican31" ||
               arg == "ZombiCikCak44" ||
               arg == "ZombiObican65"
       )
      {
          StartCoroutine(DodajNovcice(2));
      }
      else if (arg == "ZombiObican80" ||
               arg == "ZombiObican72"
      )
      {
          StartCoroutine(DodajNovcice(3));
      }

  }

    System.Collections.IEnumerator DodajNovcice(int arg)
    {
        yield return new WaitForSeconds(.5f);
        brojNovcica = brojNovcica + arg;
        brojCoinaTXT.text = brojNovcica.ToString();
    }

  public void  PodesiBrojPromasaja()
  {      
      brojaPromasaja = brojaPromasaja + 1;
      // From the sixth miss on, nothing happens here, because the end has already been triggered
      // at five.
      if (brojaPromasaja <= 5)
      {
          // Plays the animation on every heart up to the current miss count and starts one
          // UgasiPosleAnimacije per heart. For example, the second miss animates hearts 0 and 1
          // and starts two coroutines, each hiding hearts 0 and 1.
          for (int i = 0; i < brojaPromasaja; i++)
          {
              srca[i].GetComponent<Animation>().Play("srca");
              StartCoroutine("UgasiPosleAnimacije", brojaPromasaja);
          }

          pustiZvuk.PustiZvuk(1);
          
      }
  }

    /// <summary>
    /// Hides the first arg hearts after 0.35 s, then ends the game 0.5 s later if five misses have
    /// been reached. Repeated UpaliKraj calls do nothing because of upalioKraj.
    /// </summary>
    System.Collections.IEnumerator UgasiPosleAnimacije(int arg)
    {
        yield return new WaitForSeconds(.35f);
        for (int i = 0; i < arg; i++)
        {
            srca[i].SetActive(false);
        }


        yield return new WaitForSeconds(.5f);
        if (brojaPromasaja >= 5)
        {
            UpaliKraj();
        }
    }

    System.Collections.IEnumerator upalikrajekran()
    {
        // Set before the wait so that further taps are blocked during the 0.6 s delay.
        KrajIgre = true;
        pustiZvuk.PustiZvuk(2);
        yield return new WaitForSeconds(.6f);
        UpaliKraj();
    }

  public void  UpaliKraj()
  {
      if (!upalioKraj)
      {
          //ovaj dodam jer se neki put ne zvali zovem dvaput
          InvokeRepeating("ProveriDouble", 1f, 1f);


          //zabrani dugmad za menjanje da izadju i da udju u replay

          blokirajKliknaSek = true;
          StartCoroutine("OdblokirajKlik");

          upalioKraj = true;
          KrajIgre = true;

          // Hides all zombies at once by deactivating their parent.
          holderZombija.gameObject.SetActive(false);

          // Returns 0 when no score has been saved yet, so any positive kill count becomes the
          // first best score.
          int vrendostScore = PlayerPrefs.GetInt("Score");

          //stavi novu vrednost score ako je veca od prethodne
          if (brojaUbistva > vrendostScore)
          {

              //upisi u memoriju
              PlayerPrefs.SetInt("Score", brojaUbistva);

          }
          BrojSakupljenihNovcicaTXT.text = brojNovcica.ToString();

          //POSTAVI BROJ KOJE IMA
          int vrendostBrojaNovcica = PlayerPrefs.GetInt("brojKoina");

          // Adds this run's coins to the stored lifetime total.
          int novaKolicinaNovcica = vrendostBrojaNovcica + brojNovcica;
          PlayerPrefs.SetInt("brojKoina", novaKolicinaNovcica);

          //pozovi kupovinu ako je bilo sta novcica                  
          if (GameObject.Find("Komunikacija") != null)
          {
              GameObject.Find("Komunikacija").SendMessage("OsvojioNovcice", brojNovcica);
          }

          //upali kraj ekran
          krajEkran.SetActive(true);
          aktivanKrajEkran = true;

          //upisi vrednost score na kraju
          int vrednostScore = PlayerPrefs.GetInt("Score");
          vrednostScoreTXT.text = vrednostScore.ToString();
          trenutnavrednostScoreTXT.text = brojaUbistva.ToString();

          //pusti zvuk za end
          pustiZvuk.PustiZvuk(4);

          //posalji score na goole play za leaderBoard
          if (GameObject.Find("Komunikacija") != null)
          {
              GameObject.Find("Komunikacija").SendMessage("ScoreZaSmash", vrednostScore);
          }

          Debug.Log("Trenutni Skor je: " + brojaUbistva + " Najveci Skor je: " + vrednostScore);

          //pusti reklame
          Debug.Log("Kraj Igre moze Reklame");
          // A static counter that survives restarts. Ads are requested on every even count, so on
          // the 2nd, 4th and later ends.
          KrajIgrice.BrojSmrti = KrajIgrice.BrojSmrti + 1;
          if (GameObject.Find("Komunikacija") != null)
          {
              GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "KrajIgrice:" + Application.loadedLevelName);
              GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "KrajIgrice:" + Application.loadedLevelName);
          }


          if (Komunikacija.kupljenDoubleCoins)
          {
              // Only runs when double coins has been bought.
              StartCoroutine("AnimacijaCoins");
          }

          if (KrajIgrice.BrojSmrti%2 == 0)
          {
              StartCoroutine("PustiReklame");
          }
      }
  }


  /// <summary>
  /// Parses coinsWon.text as an integer, so it must hold digits or int.Parse throws. It adds that
  /// value again to the stored coin total and to CoinsKontroler.brojKoina, then counts the display
  /// up from the value to double it over about one second. For example, with "5" each step waits
  /// 0.2 s and shows 6 through 10. With 0 there are no steps.
  /// </summary>
  IEnumerator AnimacijaCoins()
  {
      yield return new WaitForSeconds(.5f);

      int pomocni = 0;

      puta2.SetActive(true);

      string pom = coinsWon.text;
      int pom2 = int.Parse(pom);

      CoinsKontroler.brojKoina = PlayerPrefs.GetInt("brojKoina") + pom2;
      PlayerPrefs.SetInt("brojKoina", CoinsKontroler.brojKoina);

      Debug.Log("brojNovcica: " + pom2);
      float cekanje;
      if (pom2 > 1)
      {
          // Spreads the count-up over roughly one second. Values of 0 or 1 use a fixed 0.2 s.
          cekanje = 1.0f/pom2;
      }
      else
      {
          cekanje = .2f;
      }

      pomocni = pom2;

      for (int i = 0; i < pom2; i++)
      {
          yield return new WaitForSeconds(cekanje);

          pomocni++;
          coinsWon.text = pomocni.ToString();
      }

      yield return null;
  }


    IEnumerator PustiReklame()
    {
      yield return new WaitForSeconds(.5f);
      if (GameObject.Find("Komunikacija") != null)
      {
          GameObject.Find("Komunikacija").SendMessage("Reklame", "KrajMiniIgrice");
      }
  }

  IEnumerator OdblokirajKlik()
  {
      // Uses scaled time, so the unblock is delayed while the game is paused.
      yield return new WaitForSeconds(1f);
      blokirajKliknaSek = false;
  }

  void  UpaliPauzu()
  {
      Debug.Log("Palim pauzu");

      //ovde palim pauzu
      upaljenaPauza = true;
      pauzaEkran.SetActive(true);
      
      pustiZvuk.PauzirajPozadinsku();

    //stopiramo igricu
    Time.timeScale = 0;
      
      
  }

  void  UgasiPauzu()
  {
      Debug.Log("Gasim pauzu");
      Time.timeScale = 1;

      pustiZvuk.PustiPozadinskuMuziku();

      upaljenaPauza = false;
      //ugasi pauzu
      pauzaEkran.SetActive(false);
      
      
  }

  void  UpaliGamePlay()
  {
      pocetniEkran.SetActive(false);
      aktivanPocetniEkran = false;
      gameplayEkran.SetActive(true);
  }
  
  void  Restartuj()
  {
      //pokrece se levl i proveri u onStart da se da se start ekran ugasi if i вклучи ovaj ekran
      //ugasi kraj ekran
      aktivanKrajEkran = false;
      // Must be set before the reload, because the new scene's Start reads it.
      restartujem = true;
      //pokreni nov nivo
      Application.LoadLevel(Application.loadedLevel);
      
  }

    // Update is called once per frame
    void    Update()
    {
        if ( Input.GetKeyDown(KeyCode.Escape))
        {

            //ovde samo ako je na gameplay slike
            if (aktivanPocetniEkran == false && aktivanKrajEkran == false)
            {

                if (upaljenaPauza == false)
                {
                    UpaliPauzu();
                }
                else if (upaljenaPauza == true)
                {
                    UgasiPauzu();
                }


            }
            else if (aktivanPocetniEkran == true)
            {
                KontrolaProtokaKrozEkrane.izIgrica = true;
                loader.SetActive(true);
            }
            else if (aktivanKrajEkran == true)
            {
                KontrolaProtokaKrozEkrane.izIgrica = true;
                loader.SetActive(true);
            }
            

        }

        //ovde je odblokirano samo ako nije kraj
        if (Input.touchCount > 0 && KrajIgre == false && upaljenaPauza == false)
        {
            for (int touchaci = 0; touchaci < Input.touchCount; touchaci++)
            {

                if (Input.touches[touchaci].phase == TouchPhase.Began)
                {



                    string rezultat = RaycastFunct(Input.GetTouch(touchaci).position);

                    if (rezultat.Contains("Zombi"))
                    {
                        string nazivZombija = rezultat;
                        // The zombie-type prefixes used here (ZombiObican, ZombiCikCak,
                        // ZombiPropus, ZombiDuploJ, ZombiUbrzav) are all 11 characters long, so
                        // the rest of the name is the child index under holderZombija. For
                        // example, "ZombiCikCak16" gives child 16. A name without a numeric tail
                        // makes int.Parse throw.
                        rezultat = rezultat.Substring(11);
                        int broj = int.Parse(rezultat);

                        //odradi efekte za klik na zombija

                        holderZombija.GetChild(broj).GetComponent<kretanjeZombija>().KlikNaZombija(nazivZombija);

                        PodesiBrojUbisva(nazivZombija);



                    }

                }
            }
        }
        



        //funckije za instant dodir
        if (Input.GetMouseButtonDown(0))
        {

            // Buttons are handled through mouse events, separately from the touch loop above. The
            // name hit on press is kept for comparison on release.
            rez = RaycastFunct(Input.mousePosition);
            AnimateButton(rez, true);
            Vector3 worldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Pritisnuo sam na ekran

        }
        else if (Input.GetMouseButtonUp(0) && rez != string.Empty)
        {
            // Odlepio sam prst sa ekrana
            string rez2 = RaycastFunct(Input.mousePosition);
            AnimateButton(rez, false);

            // A button only fires when press and release hit the same object, so dragging off a
            // button cancels it.
            if (rez == rez2)
            {

                if (rez2 == "RestartDugme" && blokirajKliknaSek == false)
                {
                    pustiZvuk.PustiZvuk(7);
                    Restartuj();
                }
                else if (rez2 == "StartDugme")
                {
                    pustiZvuk.PustiZvuk(7);
                    UpaliGamePlay();
                }
                else if (rez2 == "ResumeDugme" || rez2 == "Resume2Dugme")
                {
                    pustiZvuk.PustiZvuk(7);
                    UgasiPauzu();
                }
                else if (rez2 == "QuitDugme" && blokirajKliknaSek == false)
                {
                    pustiZvuk.PustiZvuk(7);
                    // Quit can be pressed from the pause screen, so time is restored before
                    // leaving.
                    Time.timeScale = 1;
                    KontrolaProtokaKrozEkrane.izIgrica = true;
                    loader.SetActive(true);

                }
                else if (rez2 == "PauzaDugme")
                {
                    pustiZvuk.PustiZvuk(7);
                    UpaliPauzu();

                }
                else if (rez2 == "LeaderboardDugme" && blokirajKliknaSek == false)
                {
                    pustiZvuk.PustiZvuk(7);
                    Debug.Log("Prikazi LeaderBoard");
                    // Requires an object named "GooglePlay" with a GPlaySkripta component.
                    // KojaIgrica selects the leaderboard.
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(KojaIgrica);

                }
                else if (rez2 == "DoubleCoinsDugme")
                {
                    pustiZvuk.PustiZvuk(7);
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu", "double");
                    }
                }

            }

        }//kraj else if
    }//kraj update

    void AnimateButton(string ime, bool pritisnuto)
    {
        // Only objects whose name contains "Dugme" are animated. The Animator's "Kliknuo" bool
        // follows the press state.
        if (ime.Contains("Dugme"))
        {
            if (GameObject.Find(ime).GetComponent<Animator>() != null)
            {
                GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);

            }
        }
    }

    /// <summary>
    /// Keeps the double-coins button in line with the purchase flag. It is repeated from UpaliKraj
    /// and also run on app pause and resume.
    /// </summary>
    void ProveriDouble()
    {
       

        if (Komunikacija.kupljenDoubleCoins)
        {
            doubleDugme.SetActive(false);

        }
        else
        {
            doubleDugme.SetActive(true);
        }
    }

    void    OnApplicationPause(bool pause)
          {
            if (pause)
            {
                //aplikacija ugasena
                //promena scene
                //pozivanje telefona za obavestenja
                
                //ovde proveri da se zove samo na igrici ne i da je uopste palina pauza
                if (aktivanPocetniEkran == false && aktivanKrajEkran == false)
                {
                    UpaliPauzu(); 
                }
                   


            }
            else
            {
                //aplikacija upaljena
                //ako je palina samo da ne pevaju na funkciji iznad
                if (upaljenaPauza)
                {
                    // On return, if the game is paused, the background music is paused again.
                    pustiZvuk.PauzirajPozadinsku();
                }
                  

            }


        //////////////provera DOUBLE
        if (Komunikacija.kupljenDoubleCoins)
        {
            doubleDugme.SetActive(false);

        }
        else
        {
            doubleDugme.SetActive(true);
        }

    }

  /// <summary>
  /// Casts from the main camera up to 30 units and returns the name of the hit object, or an empty
  /// string when nothing is hit.
  /// </summary>
  string  RaycastFunct(Vector3 tach)
          {
        RaycastHit hit;
        //vracam rayt za camuu mene
        Ray ray = Camera.main.ScreenPointToRay(tach + (Vector3.forward*4.71f));
        if (Physics.Raycast(ray, out hit,30f))
        {
              
          return hit.transform.name;
              
      }
      return string.Empty;
  }

    
}
