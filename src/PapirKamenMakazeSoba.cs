/*
 * Runs a rock-paper-scissors minigame against the avatar. A tap on one of three choice buttons
 * starts the Igra coroutine, which hides the buttons, lets the avatar pick at random and play its
 * animation, reveals both picks, and plays a result animation that may come with a coin reward
 * before it restores the buttons. Update resolves taps by raycasting from the HUD camera on press
 * and on release. Other objects are reached by name through GameObject.Find and SendMessage, and
 * OnEnable and OnDisable reset the round counter, the tutorial and the icons each time the screen
 * is shown or hidden.
 */
using UnityEngine;
using System.Collections;

public class PapirKamenMakazeSoba : MonoBehaviour {

    public GameObject[] IgracIkonice;
    public GameObject[] KucheIkonice;

    public GameObject PKMDugmici;

    public KontrolaAnimacijaAvatara kontrolaAvatara;

	public Camera HudCamera;
	private string rez2dKamera = "";

    public GameObject coinReward;
    public GameObject zvezdiceReward;

    public GameObject tutorijalGame;

    /// <summary>
    /// Rounds finished since the screen was last enabled; OnEnable sets it to 0, and every fifth
    /// finished round requests ads.
    /// </summary>
    private int brojpartija;
	
	void Start () {
	
	}
	
	void Update () {
        // Escape first dismisses a showing Chartboost ad, and only when none is up does it send
        // UpaliMiniGames.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliMiniGames");
            }
        }

		// A click counts only when the object under the pointer on release has the same name as
		// the one under it on press, so dragging off a button cancels it; the pressed button's
		// animation is released either way.
		if (Input.GetMouseButtonDown(0)) 
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimateButton(rez2dKamera, true);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rezUpKamera =RaycastFunct2DCamera(Input.mousePosition);
			AnimateButton(rez2dKamera, false);
			if (rez2dKamera == rezUpKamera)
				KlikNa2DObjekat(rezUpKamera);
		}
	}

    private void DodajNovcic()
    {
        StartCoroutine("DodavanjeNovcica");
    }

    /// <summary>
    /// Shows the coin effect for half a second, then spawns the star effect and adds 2 coins when
    /// double coins were bought, otherwise 1.
    /// </summary>
    IEnumerator DodavanjeNovcica()
    {
        coinReward.SetActive(true);
        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 51);
        yield return new WaitForSeconds(0.5f);

        Instantiate(zvezdiceReward);
        coinReward.SetActive(false);

        if (Komunikacija.kupljenDoubleCoins)
        {
            GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina", 2);
        }
        else
        {
            GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina", 1);
        }

    }

	void OnEnable () 
	{
        // Restarting at 0 makes the ad cadence count from the start of each visit, and the
        // tutorial overlay is shown again every time.
        brojpartija = 0;
        tutorijalGame.SetActive(true);
        kontrolaAvatara.PKMPocni();
	}

	void OnDisable () 
	{
        GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "KrajIgrice:PapirKamenMakaze");
        GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "KrajIgrice:PapirKamenMakaze");
        tutorijalGame.SetActive(false);

		// Stopping Igra by name works because Odabir started it by name; the icons and buttons are
		// then reset so a round cut off midway leaves no revealed picks behind.
		StopCoroutine("Igra");

		for (int i=0; i<3; i++)
		{
			IgracIkonice[i].SetActive(false);
			KucheIkonice[i].SetActive(false);
		}
		PKMDugmici.SetActive(true);
        Debug.Log("disablePKM");
	}

    public void Odabir(int izbor)
    {
        StartCoroutine("Igra", izbor);
    }

	/// <summary>
	/// Picks are 1, 2 and 3 as sent by PapirDugme, KamenDugme and MakazeDugme, and they index the
	/// icon arrays as value minus one. A round lasts about 3.1 seconds: 1.5 for the avatar's pick
	/// animation, 0.5 after the reveal and 1.1 for the result.
	/// </summary>
	IEnumerator Igra(int odabir)
    {
		PKMDugmici.SetActive(false);
		IgracIkonice[odabir-1].SetActive(true);

		// Random.Range with int arguments excludes the upper bound, so the avatar's pick is 1, 2
		// or 3 with equal chance.
		int random = Random.Range(1,4);
		
		if (random == 1)
		{
            kontrolaAvatara.PKMIzabraoPapir();
			yield return new WaitForSeconds(1.5f);
            kontrolaAvatara.PKMZavrshiPapir();
		}
		else if (random == 2)
		{
            kontrolaAvatara.PKMIzabraoKamen();
			yield return new WaitForSeconds(1.5f);
            kontrolaAvatara.PKMZavrshiKamen();
		}
		else
		{
            kontrolaAvatara.PKMIzabraoMakaze();
			yield return new WaitForSeconds(1.5f);
            kontrolaAvatara.PKMZavrshiMakaze();
		}
		KucheIkonice[random-1].SetActive(true);
		yield return new WaitForSeconds(0.5f);

		// Equal picks draw with no reward. The pairs (player 1, avatar 2), (2, 3) and (3, 1) run
		// PKMIzgubio and award a coin, and the other three pairs run PKMPobedio with no coin; for
		// example, odabir 3 with random 1 lands in the last branch and pays out.
		if (odabir == random)
		{
            kontrolaAvatara.PKMNereseno();
		}
		else if (odabir == 1)
		{
			if (random == 2)
			{
                kontrolaAvatara.PKMIzgubio();
                DodajNovcic();
			}
			else
			{
                kontrolaAvatara.PKMPobedio();
			}
		}
		else if (odabir == 2)
		{
			if (random == 1)
			{
                kontrolaAvatara.PKMPobedio();
			}
			else 
			{
                kontrolaAvatara.PKMIzgubio();
                DodajNovcic();
			}
		}
		else if (odabir == 3)
		{
			if (random == 1)
			{
                kontrolaAvatara.PKMIzgubio();
                DodajNovcic();
			}
			else 
			{
                kontrolaAvatara.PKMPobedio();
			}
		}
		yield return new WaitForSeconds(1.1f);

        kontrolaAvatara.PKMPocni2();

		// This reset mirrors OnDisable, so the next round starts with no icons showing and the
		// buttons back.
		for (int i=0; i<3; i++)
		{
			IgracIkonice[i].SetActive(false);
			KucheIkonice[i].SetActive(false);
		}
		PKMDugmici.SetActive(true);

        ++brojpartija;
        GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "KrajPartije:PapirKamenMakaze");
        GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "KrajPartije:PapirKamenMakaze");

        // The request starts at counts 5, 10, 15 and so on, once per fifth round, because the
        // counter rises exactly once per round above.
        if (brojpartija % 5 == 0)
            StartCoroutine("ReklameSaKashnjenje");

	}

    /// <summary>
    /// Sends Reklame with MiniIgrice to Komunikacija and skips it when that object is absent; the
    /// single yield only makes this a coroutine.
    /// </summary>
    IEnumerator ReklameSaKashnjenje()
    {
        {
            if (GameObject.Find("Komunikacija") != null)  
                GameObject.Find("Komunikacija").SendMessage("Reklame", "MiniIgrice");

        }
        Debug.Log("reklame");


        yield return null;
    }

	/// <summary>
	/// Sets the Animator's Kliknuo flag on objects whose name contains Dugme; an empty name from a
	/// missed raycast fails the Contains test and does nothing.
	/// </summary>
	private void AnimateButton(string ime, bool pritisnuto)
	{
		if (ime.Contains("Dugme"))
		{
            if (GameObject.Find(ime).GetComponent<Animator>() != null)
				GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
		}
	}

	/// <summary>
	/// Each choice button plays click sound 1 and passes the value Igra expects. BackDugme and
	/// CoinsHolderDugme hand control to KontrolaProtokaKrozEkrane, the latter after logging the
	/// shop visit when Komunikacija exists, and TutorialPKM just hides the tutorial.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta)
	{
        if (imeObjekta == "PapirDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			Odabir(1);
		}
		else if (imeObjekta == "KamenDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			Odabir(2);
		}
		else if (imeObjekta == "MakazeDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
			Odabir(3);
		}
        else if (imeObjekta == "BackDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliMiniGames");
		}

        else if (imeObjekta == "CoinsHolderDugme")
        {
            GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "IdeUShop:DugmeCoins:PapirKamenMakaze");
                GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "IdeUShop:DugmeCoins:PapirKamenMakaze");
            }
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
        }
        else if (imeObjekta == "TutorialPKM")
        {
            tutorijalGame.SetActive(false);
        }
    }


	/// <summary>
	/// Casts up to 30 units from the HUD camera through the screen point and returns the hit
	/// transform's name, or an empty string when nothing is hit; callers compare these names, so
	/// buttons need unique names.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))return hit.transform.name;
		return string.Empty;
	}

}
