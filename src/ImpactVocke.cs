/*
 * Handles items hitting one of two triggers. With Majmun true this is the catcher; otherwise it is
 * the zone that counts misses. Each item is hidden and reparented to OkVockeHolder or
 * PokvareneVockeHolder, so an item's parent name of OkVocke2 marks it as a good falling item.
 * Eating a bad item, or missing eight good ones, ends the run through Dead. Score, High and the
 * coin count are static, so every instance shares them, and each Start resets them.
 */
using UnityEngine;
using System.Collections;

public class ImpactVocke : MonoBehaviour {
	public AudioSource SkupioCoinZvuk,PojeoZvuk,UmroZvuk;
	public bool Majmun = true;

	public GameObject HUD,Vocke,Kontrola,ZadnjiEkran;
	public Transform OkVockeHolder,PokvareneVockeHolder;
	private int PromasheneVocke = 0;
	public TextMesh PromashajiText;
	bool Poginuo = false;
	public GameObject Otvorena,Zatvorena;
	public TextMesh ScoreText,HighScoreText;
	public static int Score=0,High;
	private static int brojSkupljenihCoina;
	public TextMesh brojCoina,brojCoinaKraj;

	// Use this for initialization
	void Start () {
        Score = 0;
		brojSkupljenihCoina = 0;
		if(!Majmun)
		{
		 // High is loaded only by the non-Majmun instance, but the Majmun instance's Dead still
		 // reads it through the shared static field.
		 if(PlayerPrefs.HasKey("HighScoreVocke"))
                High = PlayerPrefs.GetInt("HighScoreVocke");
            else
                High = 0;
		HighScoreText.text = High.ToString();
		}
	}
	
	IEnumerator Jedi()
	{
		Zatvorena.SetActive(false);
		Otvorena.SetActive(true);
		
		yield return new WaitForSeconds(0.2f);
		Otvorena.SetActive(false);
		Zatvorena.SetActive(true);
		
	}

	void OnTriggerEnter(Collider col)
	{
		Debug.Log("pogodjen");
		if(Majmun)
		{
			StartCoroutine("Jedi");
			col.gameObject.SetActive(false);
			// A coinHolder under OkVocke2 plays the coin sound instead of the eat sound, yet still
			// adds one to Score below.
			if(col.transform.parent.name == "OkVocke2")
			{
				if(col.transform.name == "coinHolder")
				{
					SkupioCoinZvuk.Play();
					brojSkupljenihCoina++;
					brojCoina.text = brojSkupljenihCoina.ToString();
					brojCoinaKraj.text = brojSkupljenihCoina.ToString();

					Debug.Log("dodaj koine");
				}
				else
				{
					PojeoVocku();
				}
				Debug.Log("majmun pojeo vocku");
				// Moving the item out of OkVocke2 means a later check of its parent no longer
				// treats it as a good falling item.
				col.transform.parent = OkVockeHolder;
				Score++;
			}
			else 
			{
				PojeoPogresnu();
				Debug.Log("majmun pojeo nesto drugo");
				col.transform.parent = PokvareneVockeHolder;
			}
		}
		else 
		{
			col.gameObject.SetActive(false);
			if(col.transform.parent.name == "OkVocke2")
			{
				PromashioVocku();
				Debug.Log("promashio vocku");
				col.transform.parent = OkVockeHolder;
			}
			else 
			{
				Debug.Log("promashio nesto drugo");
				col.transform.parent = PokvareneVockeHolder;
			}
		}
	}


	void PojeoVocku()
	{

		PojeoZvuk.Play();
	}

	void PojeoPogresnu()
	{
		UmroZvuk.Play();
	Poginuo = true;
	Kontrola.SetActive(false);
	ZadnjiEkran.SetActive(true);
	Vocke.SetActive(false);
	PromashajiText.text = string.Empty;
	Dead();
	}



	void PromashioVocku()
	{
		PromasheneVocke++;

		// PromasheneVocke belongs to this instance, so only the miss zone's count matters. The
		// seventh miss shows 7/8; the eighth ends the run and clears the text.
		if(PromasheneVocke >= 8)
		{
			Poginuo = true;
			UmroZvuk.Play();
		Dead();
		Kontrola.SetActive(false);
		ZadnjiEkran.SetActive(true);
		Vocke.SetActive(false);
		PromashajiText.text = string.Empty;
		}
		if(!Poginuo)
		PromashajiText.text = PromasheneVocke.ToString()+"/8";
		Debug.Log("Promashene vocke "+ PromasheneVocke);

	}
	
	void Dead()
	{
		// Adds this run's coins to the shared total and saves it under brojKoina. The score is
		// stored as HighScoreVocke only when it beats High, for example Score 14 against High 10.
		CoinsKontroler.brojKoina += brojSkupljenihCoina;
		if(GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").SendMessage("OsvojioNovcice",brojSkupljenihCoina);

		PlayerPrefs.SetInt("brojKoina",CoinsKontroler.brojKoina);
		if(Score > High)
		{
			PlayerPrefs.SetInt("HighScoreVocke",Score);
			High = Score;
		}
		if(GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").SendMessage("SkorZaFoodDrop",High);

		//ovde se pozivaju stvari za postaviti labele
		HighScoreText.text = High.ToString();
		ScoreText.text = Score.ToString();
		// Hiding the HUD leaves only the end-screen labels set above.
		HUD.SetActive(false);

	}

}
