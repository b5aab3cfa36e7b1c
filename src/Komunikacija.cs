using UnityEngine;

/// <summary>
/// Methods marked as triggered from Java are reached by name with one string argument. Renaming
/// one, or changing its single string parameter, breaks that call.
/// </summary>
public class Komunikacija : MonoBehaviour {
    public static bool upaliSpecialOffer1=false;
    public static bool upaliSpecialOffer2 = false;
    public static bool Chartboost=false;
    public static bool mozeMic=true;
    public static bool imaVideoReklame=false;
    public GameObject onemoguciKlikChartboost;
    public static int dobitakVideo=100;
    public static int duzinaPromocije=10;
    public static bool mozeZakazivanje=true;
    public static bool kupljenDoubleCoins=false;
    bool IzUnity = false;
    public GPlaySkripta googleSkripta;
    int brojIgrice;
    public static bool moguNotifikacije=true;
    public static bool imaVolume=true;
    public static bool amazonJe=true;
    //This is the interface between C# and Eclipse. Here you can find every method we can call on our Eclipse plugin.
    public void PodesiAmazon(string poruka) //Checks if the app was downloaded from an Amazon store, casting a boolean to say if that's the case. INPUT returns name of market.
    {
        // Any other answer, including an empty string, turns amazonJe off. Until an answer arrives
        // it keeps its initial true.
        if (poruka == "amazon")
            amazonJe = true;
        else
            amazonJe = false;
    }
    public void PodesiVolume(string poruka) //Checks if the game's volume is ON, casting a boolean to say if it's 0 or not. INPUT returns volume as a string.
    {
        // Only the exact text "nemaVolume" has an effect. Nothing in this class sets imaVolume
        // back to true, so once off it stays off for the run.
        if (poruka == "nemaVolume")
        {
            imaVolume = false;
        }
        
    }
    /// <summary>
    /// A string is always sent, so every Java method called through here needs a single String
    /// parameter, even where only a placeholder such as "aaa" is passed. The using blocks release
    /// the JNI references after each call.
    /// </summary>
    void PozoviEclipse(string imeFunkcije, string parametar) //Calls a Java method with the specified name and parameter. INPUT is the function name and it's parameter.
    {
        if (!IzUnity)
        {
            using (AndroidJavaClass lnp = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) //Tells where to find your unity activity.
            {
                using (AndroidJavaObject jo = lnp.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call(imeFunkcije,parametar); //Calls the method with name weInC# and passes it the param parameter.
                }
            }
        }
    }
    /// <summary>
    /// The number goes over as a double, so the Java method must take (String, double). Int callers
    /// such as OtkljucaoNivo are widened to double.
    /// </summary>
    void PozoviEclipseVerzija2(string imeFunkcije, string parametar, double brojka) //Calls a java function with parameter, useful when you want to pass a number or several variables.
    {
        Debug.Log("zove Eclipse "+imeFunkcije);
		if (!IzUnity) {
			using (AndroidJavaClass lnp = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = lnp.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call (imeFunkcije, parametar, brojka);
				}
			}
		}
    }
    public void ChartboostPrikazan(string pom) //Triggered from Java. Used to check if Chartboost reklama is displayed. INPUT is empty string
    {
        Chartboost = true;
        // This object stays active for exactly as long as Chartboost is true; ChartboostSklonjen
        // turns it off again.
        onemoguciKlikChartboost.SetActive(true);
    }
    public void ChartboostSklonjen(string pom) //Triggered from Java. Used to check if Chartboost reklama is hidden. INPUT is empty string
    {
        Chartboost = false;
        onemoguciKlikChartboost.SetActive(false);
    }
    //CHECK IF GAME IS UP TO DATE---------------
    public void ProveriUpdate() //Triggered from C#. Calls the java method that checks if an update is available to the game on the current market.
    {
        PozoviEclipse("ProveriUpdate", "path");
    }
    public void ImaUpdate(string pom) //Triggered from Java. Used to notify Unity that there is an update available. INPUT name of the market.
    {
        // GameObject.Find matches the scene object's name exactly, so "SofrwareCheck" must keep
        // this spelling in the scene.
        GameObject.Find("SofrwareCheck").SendMessage("ImaUpdate");
    }
    public void OsveziGaleriju(string path) //Triggered from C#. Used to refresh device gallery. INPUT file path.
    {
        PozoviEclipse("OsveziGaleriju",  path);
    }
    public void ShareSlikeFB(string path) //Triggered from C#. Used to share a screenshot on Facebook. INPUT file path
    {
        OnemoguciResume();
        PozoviEclipse("ShareSlikeFB", path);
    }
    public void ShareSlikeTW(string path) //Triggered from C#. Used to share a screenshot on Twitter. INPUT file path
    {
        OnemoguciResume();
        // A missing "jezik" key gives an empty string, because that is the GetString default, and
        // the call still goes ahead.
        PozoviShareSlikeTW(path,PlayerPrefs.GetString("jezik"));
    }
    void PozoviShareSlikeTW(string putanja,string jezik)//Triggered from C#. Used to share a screenshot on Twitter, twitter requires a language argument to its intent. INPUT file path, language
    {
        OnemoguciResume();
        if (!IzUnity)
        {
            using (AndroidJavaClass lnp = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) //Tells where to find your unity activity.
            {
                using (AndroidJavaObject jo = lnp.GetStatic<AndroidJavaObject>("currentActivity")) //points to the activity in subject
                {
                    jo.Call("ShareSlikeTW", putanja, jezik);
                }
            }
        }
    }
    public void ShareSlikeIN(string path) //Triggered from C#. Used to share a screenshot on Instagram. INPUT file path
    {
        OnemoguciResume();
        PozoviEclipse("ShareSlikeIN", path);
    }
    public void ShareSlikeDefault(string path) //Triggered from C#. Used to share a screenshot on to a default app used to share. INPUT file path
    {
        OnemoguciResume();
        PozoviEclipse("ShareSlikeDefault", path);
    }
    public void SkloniChartboost() //Triggered from C#. Used to hide Chartboost ads.
    {
        PozoviEclipse("SkloniChartboost", "aaa");
    }
    public void OnemoguciResume() //Triggered from C#. Used to disable resume check on some occasions, such as coming back from an ad or a shop. INPUT empty string.
    {
        // The flag is cleared here and nothing in this class sets it back to true.
        moguNotifikacije = false;
        PozoviEclipse("OnemoguciResume", "aaa");
    }
    void OnEnable() //Called when the gameobject is enabled; keeps it alive across scene loads and applies the stored settings
    {
        // This runs on every enable, not once per launch, so all of the setup below repeats each
        // time the object is re-enabled, including the session counter.
        DontDestroyOnLoad(gameObject);
        // Integer division makes this a step of 100 every 5 levels. Levels 1-5 give 100, 6-10 give
        // 200, and 21 gives 500; level 26 would give 600 and is capped at 500. Level 0 gives
        // (-1)/5 = 0, so 100.
        dobitakVideo = 100 + ((LevelKontroler.level-1) / 5)*100;
        if (dobitakVideo > 500)
            dobitakVideo = 500;
        PodesiShopInstalirane();
        // The counter rises by one per enable and halts once it equals 4. Only the exact value 4
        // stops it.
        int brojSesija4=PlayerPrefs.GetInt("Sesija",0);
        if (brojSesija4 != 4)
        {
            brojSesija4++;
        }
        PlayerPrefs.SetInt("Sesija",brojSesija4);

        // The defaults are written only once, the first time "pokrenuonekad" is absent. Its stored
        // value is never read; only its presence counts.
        if (!PlayerPrefs.HasKey("pokrenuonekad"))
        {

            // Stored as DateTime.ToBinary text, so a reader must use long.Parse and then
            // DateTime.FromBinary.
            PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetInt("MuzikaOn", 1);
            // 2 is the off default. Only the value 1 turns the head on in OnEnable and Chathead.
            PlayerPrefs.SetInt("KeepOnScreen", 2);
            PlayerPrefs.SetInt("NotificationOn", 1);
            PlayerPrefs.SetString("pokrenuonekad", "aaa");
        }
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
          SettingsEkran.muzika = true;
            AudioListener.volume = 1.0f;
            Debug.Log("zvuk upaljen");
        }
        else
        {
            SettingsEkran.muzika = false;
            AudioListener.volume = 0;
            Debug.Log("zvuk ugasen");
        }
        // The presence of the key is the purchase flag and its value is ignored. The static field
        // is only set to true here, never back to false.
        if (PlayerPrefs.HasKey("kupljenDoubleCoins"))
            kupljenDoubleCoins = true;
        
        

        if (PlayerPrefs.GetInt("NotificationOn", 1) == 1)
        {
            SettingsEkran.notif = true;
        }
        else
        {
            // This call bypasses PozoviEclipse, so the IzUnity check does not apply to it.
            using (AndroidJavaClass lnp = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = lnp.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("BrisiSveNotifikacije");
                }
            }
            SettingsEkran.notif = false;
        }
        int headOn = PlayerPrefs.GetInt("KeepOnScreen", 2);
        if (headOn == 1)
        {
            SettingsEkran.widget = true;
            PodesiChatHead("UpaliHead");
            Debug.Log("head upaljen");
        }
        else
        {
            SettingsEkran.widget = false;
            PodesiChatHead("UgasiHead");
            Debug.Log("head ugasen");
        }
    }
    public void Chathead() //Triggered from C#. Used to set the chathead functionality ON/OFF depending what the player stored in preferences.
    {
        int headOn = PlayerPrefs.GetInt("KeepOnScreen", 2);
        if (headOn == 1)
        {
            PodesiChatHead("UpaliHead");
        }
        else
        {
            PodesiChatHead("UgasiHead");
        }
    }
    public void Reklame(string lok) //Triggered from C#. Not called anymore, legacy method. Used to call unity plugin and show interstitials. INPUT empty string
    {
        // Interstitials are skipped entirely once double coins has been bought.
        if (!PlayerPrefs.HasKey("kupljenDoubleCoins"))
        {
            moguNotifikacije = false;
            OnemoguciResume();
            PozoviEclipse("Reklame", lok);
        }
    }
    public void LogujDogadjaj(string dog) //Triggered from C#. Used to log event on various analytics tools. INPUT event name.
    {
        PozoviEclipse("LogujDogadjaj", dog);
    }
    public void LogujDogadjajFB(string dog)
    {
        PozoviEclipse("LogujDogadjajFB", dog);
    }
    public void OtkljucaoNivo(int nivo) //Triggered from C#. Used to log events on various analytics and is facebook dependant. INPUT int level.
    {
        // The level is logged twice: once inside the event name, e.g. "DosaoNaNivo7", and once as
        // "DosaoNaNivo" carrying the value 7.
        PozoviEclipse("LogujDogadjaj","DosaoNaNivo"+nivo.ToString());
        LogujDogadjajSaVrednost("DosaoNaNivo", nivo);
    }
    public void LogujDogadjajSaVrednost(string dog,double parametar) //Triggered from C#. Used to log an event with a numerical value on FB. INPUT event name, event numerical value.
    {
        Debug.Log("facebook: "+dog+" sa parametar: "+ parametar);
        PozoviEclipseVerzija2("LogujDogadjajFbSaParam", dog, parametar);
    }
    public void OsvojioNovcice(int param) //Triggered from C#. Used to log an event on FB when the player collects coins. INPUT number of coins
    {
        // The scene name becomes part of the event name, e.g. "OsvojioNovcice:" followed by the
        // loaded level's name.
        LogujDogadjajSaVrednost("OsvojioNovcice:"+Application.loadedLevelName, param);
    }
    void PodesiChatHead(string par) //Triggered from C#. Used to initialize make or remove chatheads from the current activity. INPUT "UgasiHead" or "UpaliHead"
    {
        PozoviEclipse("PodesiChatHead",par);
    }
    public void ProveriDownload() //Triggered from C#. Used to call java method that checks if current game was downloaded from google's play market. INPUT empty string
    {
        PozoviEclipse("ProveriDownload","aaa");
    }
    public void OtvoriExternuIgru(string igra)//Triggered from C#. Used to open the external games market when the player clicks "More free games" INPUT path to market page.
    {
        OnemoguciResume();
        PozoviEclipse("OtvoriExternuIgru",igra);
    }
    public void UcitajReklame(string igrica) //Triggered from C#. Processes ad unit ids for InMobi and Hyperspace ad plugins. INPUT game name
    {
        PozoviEclipse("UcitajReklame",igrica);
    }
    public void SkorZaFlappy(int poeni) //Triggered from C#, useful only in Google markets. Not used anymore since annoucement on leaderboards. INPUT score
    {
        // Each score method below fixes its own index, from 0 to 8, and passes it to SendScore
        // unchanged.
        brojIgrice = 0;
        googleSkripta.SendScore(poeni,brojIgrice);
    }
    public void SkorZaFoodDrop(int poeni) //Triggered from C#, useful only in Google markets. Not used anymore since annoucement on leaderboards. INPUT score
    {
        brojIgrice = 1;
        googleSkripta.SendScore(poeni,brojIgrice);
    }
    public void ScoreZaWatchOut(int poeni) //Triggered from C#, useful only in Google markets. Not used anymore since annoucement on leaderboards. INPUT score
    {
        brojIgrice = 2;
        googleSkripta.SendScore(poeni,brojIgrice);
    }
    public void ScorezaCatSpikes(int poeni) //Triggered from C#, useful only in Google markets. Not used anymore since annoucement on leaderboards. INPUT score
    {
        brojIgrice = 3;
        googleSkripta.SendScore(poeni,brojIgrice);
    }
    public void ScorezaJump(int poeni) //Triggered from C#, useful only in Google markets. Not used anymore since annoucement on leaderboards. INPUT score
    {
        brojIgrice = 4;
        googleSkripta.SendScore(poeni,brojIgrice);
    }
    public void SkorZaMastermind(int poeni) //Triggered from C#, useful only in Google markets. Not used anymore since annoucement on leaderboards. INPUT score
    {
        brojIgrice = 5;
        googleSkripta.SendScore(poeni,brojIgrice);
    }
    public void ScoreZaEggs(int poeni) //Triggered from C#, useful only in Google markets. Not used anymore since annoucement on leaderboards. INPUT score
    {
        brojIgrice = 6;
        googleSkripta.SendScore(poeni,brojIgrice);
    }
    public void ScoreZaSmash(int poeni) //Triggered from C#, useful only in Google markets. Not used anymore since annoucement on leaderboards. INPUT score
    {
        brojIgrice = 7;
        googleSkripta.SendScore(poeni,brojIgrice);
    }
    public void ScoreZaBubble(int poeni) //Triggered from C#, useful only in Google markets. Not used anymore since annoucement on leaderboards. INPUT score
    {
        brojIgrice = 8;
        googleSkripta.SendScore(poeni,brojIgrice);
    }
    public void ProverioReklame(string pom)//Triggered from Java. Used to shut off video ad play image on the free coins screen. INPUT empty string
    {
        // Only the exact text "ima" means ads are available. Any other text clears the flag, and
        // ProveriVideoReklame uses "nema" to do so.
        if (pom == "ima")
        {
            imaVideoReklame = true;
        }
        else
            imaVideoReklame = false;
        
    }
    public void PoslaoInvite(string pom) //Triggered from Java. Used to update the player's preferences after sending an invite. INPUT empty string
    {
        // Every invite adds one to the stored count. From the fifth invite on, "Invite" is
        // rewritten each time and the count keeps growing past 5.
        int broj = PlayerPrefs.GetInt("brojInvite", 0);
        
        broj++;
        if (broj >= 5)
        {
            PlayerPrefs.SetString("Invite", "aaa");
            
        }
        PlayerPrefs.SetInt("brojInvite", broj);
        if (GameObject.Find("12ShopZaCoinsEkran") != null)
            GameObject.Find("12ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
		GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliRewardDijalog","fbinvite");
    }
    public void ProveriVideoReklame()//Triggered from C#. Checks if the video ad is allowed to be shown. INPUT empty string
    {
        // Once double coins has been bought, Java is not asked; the flag is cleared locally
        // through ProverioReklame.
        if(!PlayerPrefs.HasKey("kupljenDoubleCoins"))
            PozoviEclipse("ProveriVideoReklame", "aaaa");
        else
            ProverioReklame("nema");
    }
    public void Tvitni()//Triggered from C#. Used to share a twitter invite. Requires a language argument - INPUT empty string
    {
        OnemoguciResume();
        PozoviEclipse("Tvitni", PlayerPrefs.GetString("jezik"));
    }
    public void PustiVideoReklame()//Triggered from C#. Used to display the video ad. INPUT empty string
    {
        OnemoguciResume();
        PozoviEclipse("PustiVideoReklame", "aaaa");
    }
    void PustioVideoReklame(string pom)//Triggered from Java. Notifies C# that the video ad was displayed. INPUT empty string. WARNING Initialized by the answer from the Android native API.
    {
        // The volume is muted only when music is on, so ZavrsioVideoReklame restores 1 under the
        // same condition, and a player who turned music off stays silent.
        mozeMic = false;
        if (SettingsEkran.muzika)
            AudioListener.volume = 0;
    }
    public void ZavrsioVideoReklame(string pom)//Triggered from Java. Notifies C# that the video ad was closed. INPUT empty string. WARNING Initialized by the answer from the Android native API.
    {
        mozeMic = true;
        if (SettingsEkran.muzika)
            AudioListener.volume = 1;
    }
    public void RazneFunkcije(string param)//More free games. Forwards a command to the app that's handling free game cross promotion.
    {
        OnemoguciResume();
        PozoviEclipse("RazneFunkcije", param);
    }
    public void PodesiShopInstalirane()//Calls the method that checks if the player has downloaded the social media apps or not.
    {
        PozoviEclipse("ProveriInstaliraneAplikacije", "sss");
    }
    public void PodesavamAkoNemaInstalirane(string arg)//Triggered from Java. Notifies C# that the player does not have one of the social media apps installed. INPUT string with name of app.
    {
        // The names are compared case-sensitively: "Facebook" and "Twitter" are capitalised and
        // the others are lower case. An unknown name deletes nothing, but the shop still
        // refreshes.
        if(arg == "Facebook")
            PlayerPrefs.DeleteKey("ImaFacebook");
        else if (arg == "Twitter")
            PlayerPrefs.DeleteKey("ImaTwitter");
        else if (arg == "vkontakte")
            PlayerPrefs.DeleteKey("ImaVK");
        else if (arg == "youtube")
            PlayerPrefs.DeleteKey("ImaYoutube");
        else if (arg == "instagram")
            PlayerPrefs.DeleteKey("ImaInstagram");

        // The shop reads the Ima* keys, so they must be written before it is told to refresh.
        if (GameObject.Find("12ShopZaCoinsEkran") != null)//If the ShopCoins screen is active
            GameObject.Find("12ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
    }
    public void OdgledaoVideoReklame(string pom)//Triggered from C#. Notifies C# that the player has finished the video ad. WARNING Initialized by the answer from the Android native API.
    {
        GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalog", "video");
    }
    public void NotifikacijaPosleDesetDanaReward()
    {
        GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalog", "notif");
    }
    public void PodesavamAkoImaInstalirane(string arg)//Triggered from Java. Notifies C# that the player has one of the social media apps installed. INPUT string with name of app.
    {
        // The presence of an Ima* key is the flag and its value is not read. An unknown name sets
        // nothing.
        if (arg == "Facebook")
            PlayerPrefs.SetString("ImaFacebook", "sadsad");
        else if (arg == "Twitter")
            PlayerPrefs.SetString("ImaTwitter", "sadsad");
        else if (arg == "vkontakte")
            PlayerPrefs.SetString("ImaVK", "sadsad");
        else if (arg == "youtube")
            PlayerPrefs.SetString("ImaYoutube", "sadsad");
        else if (arg == "instagram")
            PlayerPrefs.SetString("ImaInstagram", "sadsad");

        if (GameObject.Find("12ShopZaCoinsEkran") != null)
            GameObject.Find("12ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
    }
        public void ProveriCene(string pom)//Triggered from C#. Used to get the price of IAPs from Android native API. INPUT empty string.
    {
            PozoviEclipse("ProveriCene", "cene");
    }
    public void CenaDoubleText(string pom)//Triggered from Java. Forwards the value of the IAP Double Coins to the game. INPUT string with price as in store.
    {
        if (GameObject.Find("12ShopZaCoinsEkran") != null)
            GameObject.Find("12ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().PodesiCenu(pom, 0);
    }
    public void Cena1Text(string pom)//Triggered from Java. Forwards the value of the IAP for 5k Coins to the game. INPUT string with price as in store.
    {
        if (GameObject.Find("12ShopZaCoinsEkran") != null)
            GameObject.Find("12ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().PodesiCenu(pom, 1);

    }
    public void Cena2Text(string pom)//Triggered from Java. Forwards the value of the IAP for 15k Coins to the game. INPUT string with price as in store.
    {
        if (GameObject.Find("12ShopZaCoinsEkran") != null)
            GameObject.Find("12ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().PodesiCenu(pom, 2);

    }
    public void Cena3Text(string pom)//Triggered from Java. Forwards the value of the IAP for 40k Coins to the game. INPUT string with price as in store.
    {
        if (GameObject.Find("12ShopZaCoinsEkran") != null)
            GameObject.Find("12ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().PodesiCenu(pom, 3);

    }
    public void Cena4Text(string pom)//Triggered from Java. Forwards the value of the IAP for 60k Coins to the game. INPUT string with price as in store.
    {
        if (GameObject.Find("12ShopZaCoinsEkran") != null)
            GameObject.Find("12ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().PodesiCenu(pom, 4);
    }
    public void Cena5Text(string pom)//Triggered from Java. Forwards the value of the IAP for 200k Coins to the game. INPUT string with price as in store.
    {
        if (GameObject.Find("12ShopZaCoinsEkran") != null)
            GameObject.Find("12ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().PodesiCenu(pom, 5);
    }
    public void CenaSpecial1(string pom)//Triggered from Java. Forwards the value of the first Special Offer to the game. INPUT string with price as in store.
    {
        if (GameObject.Find("12ShopZaCoinsEkran") != null)
            GameObject.Find("12ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().PodesiCenu(pom, 6);
        if (GameObject.Find("7SpecialOfferiOSWindows") != null)
            GameObject.Find("7SpecialOfferiOSWindows").GetComponent <SpecialOfferDijalog>().PodesiCenu1(pom);
    }
    public void CenaSpecial2(string pom)//Triggered from Java. Forwards the value of the Special Offer to the game. INPUT string with price as in store.
    {
        if (GameObject.Find("12ShopZaCoinsEkran") != null)
            GameObject.Find("12ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().PodesiCenu(pom, 7);
        if (GameObject.Find("7SpecialOfferiOSWindows") != null)
            GameObject.Find("7SpecialOfferiOSWindows").GetComponent<SpecialOfferDijalog>().PodesiCenu2(pom);
    }


    //KUPOVINE
    public void PozoviKupovinu(string param) //Triggered from C#. Initialized when the player clicks a purchase button. INPUT string with product ID (which is the same among stores).
    {
        Resources.UnloadUnusedAssets();

        // Java is called for every id before any logging, so an id not listed below is still sent
        // and only goes unlogged.
        PozoviEclipse("PozoviKupovinu",param);
        if (param == "double")
        {
            Debug.Log("pokrece kupovinu double coins");
            LogujDogadjaj("PokreceKupovinu DoubleCoins");
        }
        else if (param == "inapp1")
        {
            Debug.Log("pokrece kupovinu 5k");
            LogujDogadjaj("PokreceKupovinu inapp1");
        }
        else if (param == "inapp2")
        {
            Debug.Log("pokrece kupovinu 15k");
            LogujDogadjaj("PokreceKupovinu inapp2");
        }
        else if (param == "inapp3")
        {
            Debug.Log("pokrece kupovinu 40k");
            LogujDogadjaj("PokreceKupovinu inapp3");
        }
        else if (param == "inapp4")
        {
            Debug.Log("pokrece kupovinu 120K");
            LogujDogadjaj("PokreceKupovinu inapp4");
        }
        else if (param == "inapp5")
        {
            Debug.Log("pokrece kupovinu 350K");
            LogujDogadjaj("PokreceKupovinu inapp5");
        }
        else if(param=="special1")
		{
            Debug.Log ("pokrece kupovinu special1");
			// The promotion length is appended to the event name, e.g. "PokreceKupovinu
			// malapromocija10" with the default 10.
			LogujDogadjaj("PokreceKupovinu malapromocija"+duzinaPromocije.ToString());
            LogujDogadjajFB("PokreceKupovinu malapromocija" + duzinaPromocije.ToString());
		}
            else if(param=="special2")
		{
			Debug.Log ("pokrece kupovinu special2");
            LogujDogadjaj("PokreceKupovinu velikapromocija" + duzinaPromocije.ToString());
            LogujDogadjajFB("PokreceKupovinu velikapromocija" + duzinaPromocije.ToString());
		}
    }
    /// <summary>
    /// The ids that arrive here differ from those sent by PozoviKupovinu: packs come back as
    /// "consumable1"-"consumable5", and double coins as either "Double Coins" or "double".
    /// </summary>
    public void KupioInApp(string param) //Triggered from Java. Notifies C# that a purchase went through. INPUT string with product ID.
    {
 
        // An unknown id adds 0 coins, but the prefs are still saved and the shop still refreshes.
        int brojKoinaZaDodavanje = 0;
        if (param == "Double Coins" || param == "double")
        {
			// "NeDozvoliReklame" is set for double coins and the first three packs only. Packs 4
			// and 5 and the special offers do not set it.
			PlayerPrefs.SetString("NeDozvoliReklame", "aaa");
            Debug.Log("kupio double coins");
            LogujDogadjaj("Kupio DoubleCoins");
            kupljenDoubleCoins = true;
            PlayerPrefs.SetString("kupljenDoubleCoins", "aaa");
        }
        else if (param == "consumable1")
        {           
			PlayerPrefs.SetString("NeDozvoliReklame", "aaa");
            Debug.Log("kupio 12K");
            LogujDogadjaj("Kupio inapp1");
            brojKoinaZaDodavanje = 5000;
        }
        else if (param == "consumable2")
        {
			PlayerPrefs.SetString("NeDozvoliReklame", "aaa");
            Debug.Log("kupio 25K");
            LogujDogadjaj("Kupio inapp2");
            brojKoinaZaDodavanje = 15000;
        }
        else if (param == "consumable3")
        {
			PlayerPrefs.SetString("NeDozvoliReklame", "aaa");
            Debug.Log("kupio 50K");
            LogujDogadjaj("Kupio inapp3");
            brojKoinaZaDodavanje = 40000;

        }
        else if (param == "consumable4")
        {
            Debug.Log("kupio 150K");
            LogujDogadjaj("Kupio inapp4");
            brojKoinaZaDodavanje = 120000;

        }
        else if (param == "consumable5")
        {
            Debug.Log("kupio 500K");
            LogujDogadjaj("Kupio inapp5");
            brojKoinaZaDodavanje = 350000;

        }
        else if(param == "special1")
		{
            Debug.Log("kupio special1");
			brojKoinaZaDodavanje=12000;
			upaliSpecialOffer1=false;
            LogujDogadjaj("Kupio malapromocija" + duzinaPromocije.ToString());
            LogujDogadjajFB("Kupio malapromocija" + duzinaPromocije.ToString());
 		// Removing the expiry key ends the offer, and DugmiciKontrolaDiscount is told only if it
 		// is in the scene.
 		PlayerPrefs.DeleteKey("vremeIstekaSpecial1");
			if(GameObject.Find("DugmiciKontrolaDiscount")!=null)
			{
				GameObject.Find("DugmiciKontrolaDiscount").SendMessage("KupioSpec1");
			}	
		}
        else if(param == "special2")
		{
            Debug.Log("kupio special2");
			brojKoinaZaDodavanje=35000;
			upaliSpecialOffer2=false;
            LogujDogadjaj( "Kupio velikapromocija" + duzinaPromocije.ToString() );
            LogujDogadjajFB("Kupio velikapromocija" + duzinaPromocije.ToString());

			PlayerPrefs.DeleteKey("vremeIstekaSpecial2");
			if(GameObject.Find("DugmiciKontrolaDiscount")!=null)
			{
				GameObject.Find("DugmiciKontrolaDiscount").SendMessage("KupioSpec2");
			}	
		}
        // Coins go through CoinsKontroler when it exists. Otherwise they are added straight to the
        // stored "brojKoina": 1000 stored plus consumable1 gives 6000. Double coins adds 0.
        if (GameObject.Find("CoinsKontroler") != null)
			GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina",brojKoinaZaDodavanje);
		else
		{
			int coinsc=PlayerPrefs.GetInt("brojKoina");
			coinsc+=brojKoinaZaDodavanje;
			PlayerPrefs.SetInt("brojKoina",coinsc);
		}
        // Unity otherwise writes PlayerPrefs only on a normal quit. Saving here keeps the purchase
        // if the app is killed.
        PlayerPrefs.Save();
        if (GameObject.Find("12ShopZaCoinsEkran") != null)
            GameObject.Find("12ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
    }

   
}
