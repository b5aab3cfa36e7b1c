/*
 * Keeps the player's coin total in a static field saved to PlayerPrefs under "brojKoina", and
 * animates every coin TextMesh toward it. Start loads the total (1000 when no key exists) and
 * shows it at once. PovecajBrojKoina and SmanjiBrojKoina change and save it, and
 * ProveriDaLiImaDovoljnoKoina spends coins only when enough are held. Update steps the shown
 * number toward the real one, at most once per 0.01 s, while ProveriBroj passes each text's parent
 * CoinsHolderSkripta a size class for the total.
 */
using UnityEngine;

public class CoinsKontroler : MonoBehaviour {

	/// <summary>
	/// Static, so every instance and other classes share one total; it reaches PlayerPrefs only
	/// through the add and spend methods and on pause.
	/// </summary>
	public static int brojKoina = 0;

	/// <summary>
	/// The number on screen, which lags behind brojKoina so that changes count visibly.
	/// </summary>
	int trenutnoPrikazanBroj = 0;

	public TextMesh brojCoinaSobeText;
	public TextMesh[] brojCoinaTextovi;

	/// <summary>
	/// Time.time of the last display step, used to throttle Update.
	/// </summary>
	float vremePromene =0;

	public void OsveziBrojKoina()
	{
		// Reads with no default, so a missing key gives 0 here, not the 1000 that Start uses.
		brojKoina = PlayerPrefs.GetInt("brojKoina");	
	}

	// Use this for initialization
	void Start () {
		if (Komunikacija.amazonJe)
		{
			brojKoina = PlayerPrefs.GetInt("brojKoina",1000);
		}
		else
		{
			brojKoina = PlayerPrefs.GetInt("brojKoina",1000);
		}

		// The Inspector test flag replaces the loaded total with 9999 without saving it.
		if (test)
		{
			brojKoina = 9999;
		}

		// The display starts equal to the total, so no count-up plays on load.
		trenutnoPrikazanBroj = brojKoina;
		brojCoinaSobeText.text = trenutnoPrikazanBroj.ToString();
		for (int i =0; i<brojCoinaTextovi.Length; i++)
		{
			brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
		}
		ProveriBroj();
	}

	void PovecajBrojKoinaTemp()
	{
		brojKoina = brojKoina + 150;
	}

	public void PovecajBrojKoina(int broj)
	{
		brojKoina = brojKoina + broj;
		PlayerPrefs.SetInt("brojKoina", brojKoina);
		ProveriBroj();
	}

	public void SmanjiBrojKoina(int broj)
	{
		brojKoina = brojKoina - broj;
		PlayerPrefs.SetInt("brojKoina", brojKoina);
		ProveriBroj();
	}

	/// <summary>
	/// Saving on pause keeps the total if the app is closed while in the background.
	/// </summary>
	void OnApplicationPause (bool paused)
	{
		if (paused)
		{
			PlayerPrefs.SetInt("brojKoina", brojKoina);
		}
	}


	/// <summary>
	/// Below 1000 gives 1, 1000 to 99999 gives 2, and 100000 or more gives 3; for example, 4500
	/// gives 2. The parent of each array text must carry a CoinsHolderSkripta.
	/// </summary>
	void ProveriBroj()
	{
		int trenutnaSlovaCoins=1;
		if (brojKoina < 1000)
		{
			trenutnaSlovaCoins = 1;
		}
		else if (brojKoina < 100000)
		{
			trenutnaSlovaCoins = 2;
		}
		else
		{
			trenutnaSlovaCoins = 3;
		}

		
		for (int i=0; i<brojCoinaTextovi.Length; i++)
		{
			brojCoinaTextovi[i].transform.parent.GetComponent<CoinsHolderSkripta>().PodesiDugme(trenutnaSlovaCoins); 
		}

	}

	public bool test =false;


	/// <summary>
	/// An exact balance succeeds and is spent; a shortfall plays sound 5 through ZvuciSve and
	/// changes nothing.
	/// </summary>
	public bool ProveriDaLiImaDovoljnoKoina(int broj)
	{
		if(broj <= brojKoina)
		{
			SmanjiBrojKoina(broj);
			return true;

		}
		else
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",5);
			return false;
		}
	}
		

	void Update()
	{	
		// The step shrinks as the gap closes and never overshoots: a gap of 6000 becomes 2000,
		// then 1500, then 1000, then 800; gaps above 100 move by 10, above 10 by 5, and otherwise
		// by 1.
		if (trenutnoPrikazanBroj < brojKoina && Time.time - vremePromene > 0.01f)
		{
			vremePromene = Time.time;

			if (brojKoina - trenutnoPrikazanBroj > 5000)
			{
				trenutnoPrikazanBroj = trenutnoPrikazanBroj + 4000;	
			}
			else if (brojKoina - trenutnoPrikazanBroj > 1000)
			{
				trenutnoPrikazanBroj = trenutnoPrikazanBroj + 500;	
			}
			else if (brojKoina - trenutnoPrikazanBroj > 500)
			{
				trenutnoPrikazanBroj = trenutnoPrikazanBroj + 200;	
			}
			else if (brojKoina - trenutnoPrikazanBroj > 100)
			{
				trenutnoPrikazanBroj = trenutnoPrikazanBroj + 10;	
			}
			else if (brojKoina - trenutnoPrikazanBroj > 10)
			{
				trenutnoPrikazanBroj = trenutnoPrikazanBroj + 5;	
			}
			else
			{
				trenutnoPrikazanBroj = trenutnoPrikazanBroj + 1;	
			}

			// The room text and every array text always show the same value.
			brojCoinaSobeText.text = trenutnoPrikazanBroj.ToString();
			for (int i =0; i<brojCoinaTextovi.Length; i++)
			{
				brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
			}
		}
		else if (trenutnoPrikazanBroj > brojKoina && Time.time - vremePromene > 0.01f)
		{
			vremePromene = Time.time;
			
			if (trenutnoPrikazanBroj - brojKoina > 5000)
			{
				trenutnoPrikazanBroj = trenutnoPrikazanBroj - 4000;	
			}
			else if (trenutnoPrikazanBroj - brojKoina > 1000)
			{
				trenutnoPrikazanBroj = trenutnoPrikazanBroj - 500;	
			}
			else if (trenutnoPrikazanBroj - brojKoina > 500)
			{
				trenutnoPrikazanBroj = trenutnoPrikazanBroj - 200;	
			}
			if (trenutnoPrikazanBroj - brojKoina > 100)
			{
				trenutnoPrikazanBroj = trenutnoPrikazanBroj - 10;	
			}
			else if (trenutnoPrikazanBroj - brojKoina > 10)
			{
				trenutnoPrikazanBroj = trenutnoPrikazanBroj - 5;	
			}
			else
			{
				trenutnoPrikazanBroj = trenutnoPrikazanBroj - 1;	
			}
			
			brojCoinaSobeText.text = trenutnoPrikazanBroj.ToString();
			for (int i =0; i<brojCoinaTextovi.Length; i++)
			{
				brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
			}
		}	
	}
}
