/*
 * Runs the music room, where five AudioSource tracks play one at a time and advance to the next
 * when a clip ends, under HUD buttons for play, stop, previous, next, a playlist panel and mute.
 * Opening the screen starts a random track and a repeating reward that grants coins and energy
 * every 30 seconds, and closing it stops all tracks and the reward. PustiPesmu is the entry point
 * for starting or toggling a track, PustioPesmu updates the avatar animation and the playlist
 * visuals, and the PustiSledecuPesmu coroutine schedules the auto-advance. A tap acts only when
 * the raycast names on press and release match and are not empty.
 */
using UnityEngine;
using System.Collections;

public class SlushanjeMuzikeSoba : MonoBehaviour {

    public GameObject coinReward;
    public GameObject zvezdiceReward;

    public GameObject soundOfIco;

    public GameObject playDugme;
    public GameObject stopDugme;

    public GameObject[] ikonicePlay;
    public GameObject[] ikoniceStop;
    public Color crnaBoja;
    public Color zlatnaBoja;
    public Camera HudCamera;
    private string rez2dKamera = "";

    public GameObject[] imenaPesama;
    public TextMesh trenutnaPesmaText;
    public AudioSource[] pesmeAudio;

    public Animator playlistAnim;
    /// <summary>
    /// Whether the playlist panel is raised; it is kept in step with the animator's
    /// playlistPodignut bool, which Escape, track selection and OnDisable also lower.
    /// </summary>
    private bool playlistaPrikazana;

    /// <summary>
    /// pustenaPesma is the current track index, -1 until one is chosen, and pesmaJePustena says
    /// whether it is playing; PustiPesmu uses both to choose between switching, restarting and
    /// stopping.
    /// </summary>
    private bool pesmaJePustena;
    private int pustenaPesma = -1;

    /// <summary>
    /// Offset from 0 to 2 added to animation 36 for the avatar; PustioPesmu always changes it from
    /// its previous value.
    /// </summary>
    private int brojAnim;
    public Animator avatarAnim;
    public KontrolaAnimacijaAvatara kontrolaAnimacija;


    private void DodajNovcic()
    {
        StartCoroutine("DodavanjeNovcica");
    }

    /// <summary>
    /// Grants 3 coins and 5 daily energy after the half-second coin effect; it is called every 30
    /// seconds through InvokeRepeating while the room is enabled.
    /// </summary>
    IEnumerator DodavanjeNovcica()
    {
        coinReward.SetActive(true);
        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 51);
        yield return new WaitForSeconds(0.5f);

        Instantiate(zvezdiceReward);
        coinReward.SetActive(false);

        GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina", 3);
        GameObject.Find("EnergyKontroler").SendMessage("DodajEnergijuDnevna", 5);
    }

	void OnEnable () 
	{
        // Cancelling first keeps repeated enables from stacking several repeating rewards, and the
        // first reward comes 30 seconds after opening.
        CancelInvoke("DodajNovcic");
        InvokeRepeating("DodajNovcic", 30, 30);
        kontrolaAnimacija.ZaustaviCekanje();
        avatarAnim.SetInteger("BrojAnimacije", 36);

        // Any stored value other than 1 counts as music off, and ToggleSound writes 2 for off; the
        // setting mutes all audio through AudioListener.volume, not only these tracks.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            SettingsEkran.muzika = true;
        }
        else
            SettingsEkran.muzika = false;

        if (SettingsEkran.muzika)
        {
            soundOfIco.SetActive(false);
            AudioListener.volume = 1;
        }
        else
        {
            soundOfIco.SetActive(true);
            AudioListener.volume = 0;
        }

        // Integer Random.Range excludes 5, so one of tracks 0 to 4 starts; pustenaPesma is -1
        // here, so this always takes the switching branch.
        PustiPesmu(Random.Range(0, 5));
	}

    /// <summary>
    /// Works as a toggle: a different index stops all five sources and plays the new one, the same
    /// index while stopped plays it again from the start, and the same index while playing stops
    /// it. Both starting branches stop the auto-advance coroutine before restarting it with the
    /// clip length, so only one is pending.
    /// </summary>
    private void PustiPesmu(int song)
    {
       
        if (song != pustenaPesma)
        {
            StopCoroutine("PustiSledecuPesmu");
            for (int i = 0; i < 5; i++)
            {
                pesmeAudio[i].Stop();
            }
            pesmeAudio[song].Play();
            PustioPesmu(song);
            pustenaPesma = song;
            pesmaJePustena = true;
            StartCoroutine("PustiSledecuPesmu", pesmeAudio[song].clip.length);
        }
        else if (!pesmaJePustena)
        {
            StopCoroutine("PustiSledecuPesmu");
            pesmeAudio[song].Play();
            PustioPesmu(song);
            pustenaPesma = song;
            pesmaJePustena = true;
            StartCoroutine("PustiSledecuPesmu", pesmeAudio[song].clip.length);
        }
        else if (pesmaJePustena)
        {
            StopirajPesmu(song);
        }
    }

    void OnDisable ()
    {
        // Stopping every source and setting pustenaPesma to -1 makes the next OnEnable start
        // fresh, and cancelling the invoke ends timed rewards while the room is closed.
        CancelInvoke("DodajNovcic");
        for (int i=0; i<5; i++)
        {
            pesmeAudio[i].Stop();
        }
        pesmaJePustena = false;
        pustenaPesma = -1;
        playlistaPrikazana = false;
        playlistAnim.SetBool("playlistPodignut", false);
	}

    	private void PustioPesmu(int song)
	{
        // Picks an offset different from the last one: 0 becomes 1 or 2, 2 becomes 0 or 1, and 1
        // becomes 0 or 2 with even odds, so the animator gets 36, 37 or 38.
        if (brojAnim == 0)
            brojAnim = Random.Range(1, 3);
        else if (brojAnim == 2)
            brojAnim = Random.Range(0, 2);
        else if (Random.Range(0,100) < 50)
            brojAnim = 0;
        else
            brojAnim = 2;
		avatarAnim.enabled = true;
		avatarAnim.SetInteger("BrojAnimacije", 36+brojAnim);
		stopDugme.SetActive(true);
		playDugme.SetActive(false);
		
		// The header copies the chosen entry's TextMesh text; that entry turns gold, moves to x
		// 0.362 and shows its play icon, while the other four turn black at x 0.
		trenutnaPesmaText.text = imenaPesama[song].GetComponent<TextMesh>().text;
		
		
		for (int i=0; i<5; i++)
		{
			if (i == song)
			{
				imenaPesama[i].GetComponent<TextMesh>().color = zlatnaBoja;
				imenaPesama[i].transform.localPosition = new Vector3(0.362f, imenaPesama[i].transform.localPosition.y, 0);
				ikonicePlay[i].SetActive(true);
			}
			else
			{
				imenaPesama[i].GetComponent<TextMesh>().color = crnaBoja;
				imenaPesama[i].transform.localPosition = new Vector3(0, imenaPesama[i].transform.localPosition.y, 0);
				ikonicePlay[i].SetActive(false);
			}
		}
	}

    /// <summary>
    /// Waits the clip's length in scaled game time, then plays the next index with wrap-around, so
    /// track 4 is followed by track 0; manual stops and switches stop this by name before it fires.
    /// </summary>
    IEnumerator PustiSledecuPesmu(float vremeTrajanja)
    {
        yield return new WaitForSeconds(vremeTrajanja);

        int pom = pustenaPesma + 1;
        if (pom == 5)
            pom = 0;
        PustiPesmu(pom);
    }
	
	void Update () {
        // Escape closes layers in order: a Chartboost ad first, then the raised playlist, and only
        // then does it send UpaliSobuDnevnu.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else if (playlistaPrikazana)
            {
                playlistaPrikazana = false;
                playlistAnim.SetBool("playlistPodignut", false);
            }
            else
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuDnevnu");
            }

        }

		if (Input.GetMouseButtonDown(0)) 
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimateButton(rez2dKamera, true);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			AnimateButton(rez2dKamera, false);
			string rezUpKamera =RaycastFunct2DCamera(Input.mousePosition);
			// An empty press result is rejected, so a tap that misses every collider never reaches
			// KlikNa2DObjekat and its unconditional click sound.
			if (rez2dKamera != string.Empty && rez2dKamera == rezUpKamera)
				KlikNa2DObjekat(rezUpKamera);
		}

	}

		private void AnimateButton(string ime, bool pritisnuto)
	{
		if (ime.Contains("Dugme"))
		{
            if (GameObject.Find(ime).GetComponent<Animator>() != null)
				GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
		}
	}

	private void TogglePlaylist()
	{
        Debug.Log("toggle playlist");

        if (playlistaPrikazana)
        {
            playlistaPrikazana = false;
            playlistAnim.SetBool("playlistPodignut", false);
        }
        else
        {
            playlistaPrikazana = true;
            playlistAnim.SetBool("playlistPodignut", true);
        }
	}

	/// <summary>
	/// Keeps pustenaPesma so PlayDugme can start the same track again, and stopping the coroutine
	/// keeps the auto-advance from starting the next track after a manual stop. Only this track's
	/// play icon and offset are reset; its gold color stays.
	/// </summary>
	private void StopirajPesmu(int song)
	{
        avatarAnim.SetInteger("BrojAnimacije", 0);
		stopDugme.SetActive(false);
		playDugme.SetActive(true);
		pesmaJePustena = false;
		StopCoroutine("PustiSledecuPesmu");
		pesmeAudio[song].Stop();
		ikonicePlay[song].SetActive(false);
		imenaPesama[song].transform.localPosition = new Vector3(0, imenaPesama[song].transform.localPosition.y, 0);
	}

	private void NastaviPesmu(int song)
	{
		pesmaJePustena = true;
		PustiPesmu(song);
		ikonicePlay[song].SetActive(true);
		imenaPesama[song].transform.localPosition = new Vector3(0, imenaPesama[song].transform.localPosition.y, 0);
	}

	/// <summary>
	/// Flips the shared SettingsEkran.muzika flag and saves it as 1 for on and 2 for off, matching
	/// the read in OnEnable.
	/// </summary>
	private void ToggleSound()
	{
		if (SettingsEkran.muzika)
		{
			SettingsEkran.muzika = false;
            PlayerPrefs.SetInt("MuzikaOn", 2);
			soundOfIco.SetActive(true);
			AudioListener.volume = 0;
		}
		else
		{
			SettingsEkran.muzika = true;
            PlayerPrefs.SetInt("MuzikaOn", 1);
			soundOfIco.SetActive(false);
			AudioListener.volume = 1;
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
        Debug.Log("klik na "+imeObjekta);
		// The click sound plays for every name that reaches here, including names that match no
		// branch.
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
        if (imeObjekta == "BackDugme")
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuDnevnu");
		else if (imeObjekta == "PlaylistDugme")
			TogglePlaylist();
		else if (imeObjekta == "PreviousDugme")
		{
			// Previous wraps from 0 to 4 and next wraps from 4 to 0; both go through PustiPesmu,
			// which switches because the index differs.
			int pom = pustenaPesma - 1;
			if (pom == -1)
				pom = 4;
			PustiPesmu(pom);
		}
		else if (imeObjekta == "NextDugme")
		{
			int pom = pustenaPesma + 1;
			if (pom == 5)
				pom = 0;
			PustiPesmu(pom);
		}
		else if (imeObjekta == "StopDugme")
			StopirajPesmu(pustenaPesma);
		else if (imeObjekta == "PlayDugme")
		{
			// With the track stopped, passing its own index restarts it through the second branch
			// of PustiPesmu.
			PustiPesmu(pustenaPesma);
			stopDugme.SetActive(true);
			playDugme.SetActive(false);
		}
		else if (imeObjekta.Contains("PesmaDugme"))
		{
			// Entry names carry their index after the ten-character prefix PesmaDugme, so
			// PesmaDugme3 parses to 3, and a non-numeric suffix makes int.Parse throw; picking an
			// entry also lowers the playlist.
			int pom = int.Parse(imeObjekta.Substring(10));
            Debug.Log("pom je "+ pom);
			PustiPesmu(pom);
			playlistaPrikazana = false;
            playlistAnim.SetBool("playlistPodignut", false);
		}
		else if (imeObjekta == "MuteDugme")
			ToggleSound();
        else if (imeObjekta == "CoinsHolderDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "IdeUShop:DugmeCoins:SlushanjeMuzike");
                GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "IdeUShop:DugmeCoins:SlushanjeMuzike");
            }
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
        }
		
	}

	/// <summary>
	/// Same lookup as in the other room: up to 30 units from the HUD camera, returning the hit
	/// transform's name or an empty string.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))return hit.transform.name;
		return string.Empty;
	}


}
