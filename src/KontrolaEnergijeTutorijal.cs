/*
 * Keeps four room energy values and a cleanliness value, and each frame eases every room button's
 * displayed progress toward its energy by a fixed Lerp step. Energy arrives through the public add
 * methods, through the SobaDnevnaTutorijal petting flag read in Update, and through a coroutine
 * that steps bathroom energy to 80. Cleanliness sets the alpha of the shared stroke material, but
 * while washing is active Update fades that alpha toward zero instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KontrolaEnergijeTutorijal : MonoBehaviour {
	public Material strokaMat;

	private bool pranjeAktivno = false;

	public DugmeSoba dnevnaDugme;
	public DugmeSoba kuhinjaDugme;
	public DugmeSoba kupatiloDugme;
	public DugmeSoba spavacaDugme;

	public GameObject coinReward;
	public GameObject zvezdiceReward;

	/// <summary>
	/// Displayed values start at 15 while the targets start at 10, so the bars animate down over
	/// the first frames.
	/// </summary>
	private float trenutnaVrednostDnevna = 15.0f, trenutnaVrednostKuhinja = 15.0f, trenutnaVrednostKupatilo = 15.0f, trenutnaVrednostSpavaca = 15.0f;
	private int energijaDnevnaSoba = 10, energijaKuhinjaSoba = 10, energijaKupatiloSoba = 10, energijaSpavacaSoba = 10 ;
	private int trenutnaVrednostCistoce = 100;

	private float brzinaLerpa = 0.1f;



	private float vremeMazenja;
	private bool poceoMazenje;


	/// <summary>
	/// Caps at 100, and at 100 also tells the 0SobaDnevna object, when it is present, to end the
	/// belly tickling.
	/// </summary>
	public void DodajEnergijuDnevna(int en) {
		energijaDnevnaSoba += en;
		if (energijaDnevnaSoba > 100)
			energijaDnevnaSoba = 100;

		if (energijaDnevnaSoba > 99) {
			if (GameObject.Find ("0SobaDnevna") != null)
				GameObject.Find ("0SobaDnevna").SendMessage ("ZavrsiStomakGolicanje");
		}
	}
	public void DodajEnergijuKuhinja(int en) {
		energijaKuhinjaSoba += en;
		if (energijaKuhinjaSoba > 100)
			energijaKuhinjaSoba = 100;
	}
	public void DodajEnergijuSpavanje(int en) {
		// Tests the energy before this call adds to it, so the notice fires only on a call made
		// when the value already stood at 100; RequireReceiver makes Unity log an error if no
		// receiver method exists.
		if (energijaSpavacaSoba > 99) {
			EnergyKontroler.umoranJe = false;
			GameObject.Find ("3SobaSpavaca").SendMessage ("NapunilaSeEnergija", SendMessageOptions.RequireReceiver);
		}
		energijaSpavacaSoba += en;
		if (energijaSpavacaSoba > 100)
			energijaSpavacaSoba = 100;
	}

	public void Pishkio(bool malaNuzda){
		trenutnaVrednostCistoce = 5;
		ProveriEnergijuCistoce ();
		StartCoroutine ("Nuzda", malaNuzda);
	}

	public void PrekiniNuzdu(){
		StopCoroutine ("Nuzda");
	}

	/// <summary>
	/// Moves bathroom energy toward 80 in 5 or 20 steps half a second apart, each step truncated to
	/// int, then sets exactly 80; from 10, the long case adds (int)3.5 = 3 per step and reaches 70
	/// before the final assignment. From above 80 the steps are negative.
	/// </summary>
	IEnumerator Nuzda(bool mala) {
		int razlika = 80 - energijaKupatiloSoba;
		if (mala) {
			for (int i = 0; i < 5; i++) {
				yield return new WaitForSeconds (0.5f);
				energijaKupatiloSoba += (int)(razlika / 5.0f);
			}
		} else {
			for (int i = 0; i < 20; i++) {
				yield return new WaitForSeconds (0.5f);
				energijaKupatiloSoba += (int)(razlika / 20.0f);
			}
		}
		energijaKupatiloSoba = 80;
	}

	public void Opran(){
		pranjeAktivno = false;
		Debug.Log ("daj mu coine");
		coinReward.SetActive (true);
		// After half a second UgasiReward spawns the star effect and hides the coin object.
		Invoke ("UgasiReward", 0.5f);
		energijaKupatiloSoba = 100;
		trenutnaVrednostCistoce = 100;
		ProveriEnergijuCistoce ();
	}

	public void Nasapunjan(){
		trenutnaVrednostCistoce = 20;
		ProveriEnergijuCistoce ();
	}

	public void KrecePranje(){
		pranjeAktivno = true;
	}

	void UgasiReward(){
		Instantiate (zvezdiceReward);
		coinReward.SetActive (false);
	}




	/// <summary>
	/// With cleanliness c the alpha becomes 1 - 0.02c: 5 gives 0.9, 20 gives 0.6, and 50 or more
	/// gives zero or below.
	/// </summary>
	void ProveriEnergijuCistoce(){
		Debug.Log ("cistoca je: " + trenutnaVrednostCistoce);
		if (!pranjeAktivno ) {
			Color bojaStroke = strokaMat.color;
			strokaMat.color = new Color (bojaStroke.r, bojaStroke.g, bojaStroke.b, 1.0f - trenutnaVrednostCistoce*0.02f);
		}
		else if (!pranjeAktivno ) {
			Color bojaStroke = strokaMat.color;
			strokaMat.color = new Color (bojaStroke.r, bojaStroke.g, bojaStroke.b, 0.0f);
		}
	}

	// Use this for initialization
	void Start () {
		ProveriEnergijuCistoce ();
	}

	// Update is called once per frame
	void Update () {

		if (pranjeAktivno) {
			Color bojaStroke = strokaMat.color;
			strokaMat.color = Color.Lerp (strokaMat.color, new Color (bojaStroke.r, bojaStroke.g, bojaStroke.b, 0.0f), 0.02f);
		}


		if (SobaDnevnaTutorijal.mazisGa) {
			if (!poceoMazenje)
				poceoMazenje = true;
			// Adds 10 at most once per second of petting; once petting has begun, every later
			// frame without it adds 100, which the cap holds at 100.
			if (Time.time - vremeMazenja > 1.0) {
				vremeMazenja = Time.time;
				DodajEnergijuDnevna (10);
			}
		} else {
			if (poceoMazenje) {
				DodajEnergijuDnevna (100);
			}
		}


		// Each frame closes 10 percent of the remaining gap, and stops updating once within 0.01.
		if (Mathf.Abs (trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f) { //Glatka animacija, Lerpovani
			trenutnaVrednostDnevna = Mathf.Lerp (trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
			dnevnaDugme.PodesiProgress (trenutnaVrednostDnevna);


		}
		if (Mathf.Abs (trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f) { //Glatka animacija, Lerpovani
			trenutnaVrednostKuhinja = Mathf.Lerp (trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);;
			kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
		}
		if (Mathf.Abs (trenutnaVrednostKupatilo - energijaKupatiloSoba) > 0.01f) { //Glatka animacija, Lerpovani
			trenutnaVrednostKupatilo = Mathf.Lerp (trenutnaVrednostKupatilo, energijaKupatiloSoba, brzinaLerpa);;
			kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
		}
		if (Mathf.Abs (trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f) { //Glatka animacija, Lerpovani
			trenutnaVrednostSpavaca = Mathf.Lerp (trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);;
			spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
		}

	}

}
