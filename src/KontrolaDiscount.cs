/*
 * Runs the countdown for two timed special offers whose expiry times are saved in PlayerPrefs as
 * DateTime binary values. A ZakaziSpecialN key is turned into an expiry time of now plus
 * Komunikacija.duzinaPromocije minutes. ProveriSpecijalnePonude sets the static Komunikacija flags
 * for each offer. If any offer is still running, it shows the offer button and starts Timer once
 * per second. Timer counts trenutnaRazlika down, and when it runs out it clears both flags and
 * both expiry keys.
 */
using UnityEngine;
using System;

public class KontrolaDiscount : MonoBehaviour {
	
	
	public TextMesh counterText;
	public TextMesh counter2Text;
	
	/// <summary>
	/// Time left on the countdown. When both offers are still running, offer 2's value overwrites
	/// offer 1's because it is set last.
	/// </summary>
	private TimeSpan trenutnaRazlika;
	public GameObject specialOfferDugme;
	
	int vremaTrajanjaSpec = 1;


public void KupioSpec1()
{
	// Stops the countdown and deletes offer 1's expiry, so the next check will not show it again.
	CancelInvoke("Timer");
	PlayerPrefs.DeleteKey("vremeIstekaSpecial1");
	specialOfferDugme.SetActive(false);
}

	
public void KupioSpec2()
{
	CancelInvoke("Timer");
	PlayerPrefs.DeleteKey("vremeIstekaSpecial2");
	specialOfferDugme.SetActive(false);
}
	
void Start () {
vremaTrajanjaSpec = Komunikacija.duzinaPromocije;
}
	
/// <summary>
/// The duration is read again on every enable, and offers are checked only while
/// Komunikacija.mozeZakazivanje is true.
/// </summary>
void OnEnable() {
	vremaTrajanjaSpec = Komunikacija.duzinaPromocije;
	
	if(Komunikacija.mozeZakazivanje == true)
	{
	ProveriSpecijalnePonude();
	}
	else
	{
	specialOfferDugme.SetActive(false);
	}
}
	
void OnDisable()
{
	if(Komunikacija.upaliSpecialOffer1 == true)
	{
		Debug.Log("Ima specijal 1");
	}
	
	CancelInvoke("Timer");
}
	
void OnApplicationPause (bool paused) {
}
	
public void ProveriSpecijalnePonude()
{
	// Cancelling first keeps repeated calls from stacking several InvokeRepeating timers.
	CancelInvoke("Timer");
	
	if(PlayerPrefs.HasKey("ZakaziSpecial1")) //da pocne da broji od upisivanja do aktivacije
	{
		PlayerPrefs.DeleteKey("ZakaziSpecial1");
		// The expiry is stored as text because PlayerPrefs cannot hold a long; ToBinary keeps the
		// DateTime kind for FromBinary.
		PlayerPrefs.SetString("vremeIstekaSpecial1", DateTime.Now.AddMinutes(vremaTrajanjaSpec).ToBinary().ToString());
	}
	if(PlayerPrefs.HasKey("ZakaziSpecial2")) // da pocne da broji od upisivanja do aktivacije
	{
		PlayerPrefs.DeleteKey("ZakaziSpecial2");
		PlayerPrefs.SetString("vremeIstekaSpecial2", DateTime.Now.AddMinutes(vremaTrajanjaSpec).ToBinary().ToString());
	}
	
	specialOfferDugme.SetActive(false);
	
	
	if(PlayerPrefs.HasKey("vremeIstekaSpecial1")){
		
		long temp = Convert.ToInt64(PlayerPrefs.GetString("vremeIstekaSpecial1"));
		
		DateTime oldDate = DateTime.FromBinary(temp);
		// A positive difference means the expiry time has passed. Example: an expiry 90 seconds
		// ahead gives -90, so the countdown starts at 90.
		TimeSpan difference = DateTime.Now.Subtract(oldDate);
		
		Debug.Log("Razlikaaaaaa: " + difference.TotalSeconds);
		
		if(difference.TotalSeconds > 0)
		{
			//Specijalna1 je istekla i ne treba da je prikazem
			Komunikacija.upaliSpecialOffer1 = false;
		}
		else
		{
			//Specijalna1 fali jos dok je ne prikazem
			Komunikacija.upaliSpecialOffer1 = true;
			trenutnaRazlika = -difference;
		}
	}
	else
	{
		Komunikacija.upaliSpecialOffer1 = false;
	}
	
	if(PlayerPrefs.HasKey("vremeIstekaSpecial2")){
		
		long temp = Convert.ToInt64(PlayerPrefs.GetString("vremeIstekaSpecial2"));
		
		DateTime oldDate = DateTime.FromBinary(temp);
		TimeSpan difference = DateTime.Now.Subtract(oldDate);
		
		Debug.Log("Razlikaaaaaa222: " + difference.TotalSeconds);
		
		if(difference.TotalSeconds > 0)
		{
			//Specijalna2 je istekla i ne treba da je prikazem
			Komunikacija.upaliSpecialOffer2 = false;
		}
		else
		{
			//Specijalna2 fali jos dok je ne prikazem
			Komunikacija.upaliSpecialOffer2 = true;
			trenutnaRazlika = -difference;
		}
	}
	else
	{
		Komunikacija.upaliSpecialOffer2 = false;
	}
	
	
	//na kraju da provere da li imaju aktivnu specijalnu
	if(Komunikacija.upaliSpecialOffer1 == true)
	{
		//da ukljucis dugme i da pokrenes metodu za brojac
		specialOfferDugme.SetActive(true);
		// A first delay of 0 fills in the counter text right away.
		InvokeRepeating("Timer",0f, 1f);
	}
	else if(Komunikacija.upaliSpecialOffer2 == true)
	{
		//da ukljucis dugme i da pokrenes metodu za brojac
		specialOfferDugme.SetActive(true);
		InvokeRepeating("Timer",0f, 1f);
	}
	else
	{
		specialOfferDugme.SetActive(false);
	}
}
	
void Timer()
{
	// Shows the value first and then takes off one second. Starting from 2, it shows 2, 1 and 0,
	// then the value reaches -1 and the offer ends.
	PodesiBrojac((int)trenutnaRazlika.TotalSeconds);
	
	TimeSpan umanjivac = new TimeSpan(0,0,1);
	trenutnaRazlika = trenutnaRazlika.Subtract(umanjivac);
	
	Debug.Log("trenutnaRazlika: " + trenutnaRazlika.TotalSeconds);
	
	if(trenutnaRazlika.TotalSeconds < 0)
	{
		Debug.Log("Tajmer je istekao");
	
		Komunikacija.upaliSpecialOffer1 = false;
		Komunikacija.upaliSpecialOffer2 = false;
		specialOfferDugme.SetActive(false);
		
		PlayerPrefs.DeleteKey("vremeIstekaSpecial1");
		PlayerPrefs.DeleteKey("vremeIstekaSpecial2");
		
		CancelInvoke("Timer");
	}
}
	
void PodesiBrojac(int trenutnibrojac)
	{
		int minuti,sekunde;
		
		// Example: 125 seconds gives 2 minutes and 5 seconds, shown as 02:05.
		int sekunda = Mathf.CeilToInt(trenutnibrojac);
		sekunde = sekunda % 60;
		minuti = sekunda / 60;
		counterText.text = string.Format("{0:00}:{1:00}", minuti, sekunde);
		counter2Text.text = string.Format("{0:00}:{1:00}", minuti, sekunde);
	}
}
