using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The pet's needs in the main scene: one energy per room (0 to 100) and the cleanliness, kept in the
/// PlayerPrefs keys SaveGame saves. They fall with time, in the app and while it is away (from
/// "StaroVremeIzlaz"), and rise by the rooms' care; the static flags follow them, the room buttons show
/// them as bars, and every point of energy gained is handed to the level as a point.
/// </summary>
public class EnergyKontroler : MonoBehaviour {
	public static bool kakiMuSe, pishkiMuSe, gladanJe, umoranJe, smorenJe, prljavJe, spavaTrenutno, poceoMiniIgricu, odigraoMiniIgricu;

	public Material strokaMat;

	public DugmeSoba dnevnaDugme;
	public DugmeSoba kuhinjaDugme;
	public DugmeSoba kupatiloDugme;
	public DugmeSoba spavacaDugme;

	public GameObject coinReward;
	public GameObject zvezdiceReward;

	public LevelKontroler kontrolaLevela;

	private bool pranjeAktivno = false;

	private float trenutnaVrednostDnevna = 15.0f, trenutnaVrednostKuhinja = 15.0f, trenutnaVrednostKupatilo = 15.0f, trenutnaVrednostSpavaca = 15.0f;
	private int energijaDnevnaSoba, energijaKuhinjaSoba, energijaKupatiloSoba, energijaSpavacaSoba;
	private int trenutnaVrednostCistoce;

	private float brzinaLerpa = 0.1f;

	// A need shows below 30 and the toilet is urgent below 10; dirt shows below 50, where the dirt
	// overlay starts to be visible.
	private int granicaPotrebe = 30, granicaNuzde = 10, granicaCistoce = 50;
	// Every energy falls by 1 each 3 minutes; sleep fills the bedroom by 1 each 3 seconds.
	private float sekundiPoPadu = 180.0f, sekundiPoSnu = 3.0f;

	private float vremeMazenja, vremePada, vremeSna;

	void Awake () {
		energijaDnevnaSoba = PlayerPrefs.GetInt ("EnergijaSobaIgra", 1);
		energijaKuhinjaSoba = PlayerPrefs.GetInt ("EnergijaKuhinja", 45);
		energijaKupatiloSoba = PlayerPrefs.GetInt ("EnergijaKupatilo", 65);
		energijaSpavacaSoba = PlayerPrefs.GetInt ("EnergijaSpavacaSoba", 85);
		trenutnaVrednostCistoce = PlayerPrefs.GetInt ("trenutnaVrednostCistoce", 85);
		ProteklaOdsutnost ();
	}

	void Start () {
		// A mini-game started from the list and played to its end screen amuses the pet and tires it.
		if (poceoMiniIgricu && odigraoMiniIgricu) {
			energijaSpavacaSoba = Mathf.Clamp (energijaSpavacaSoba - 10, 0, 100);
			DodajEnergijuDnevna (20);
		}
		poceoMiniIgricu = false;
		odigraoMiniIgricu = false;
		ProveriEnergijuCistoce ();
		dnevnaDugme.PodesiProgress (trenutnaVrednostDnevna);
		kuhinjaDugme.PodesiProgress (trenutnaVrednostKuhinja);
		kupatiloDugme.PodesiProgress (trenutnaVrednostKupatilo);
		spavacaDugme.PodesiProgress (trenutnaVrednostSpavaca);
	}

	/// <summary>
	/// Lowers the energies by the time since the energies were last saved; a pet left asleep fills
	/// its bedroom energy instead. The seconds short of a whole fall carry over to the next one.
	/// </summary>
	void ProteklaOdsutnost () {
		double ostatak = 0;
		if (PlayerPrefs.HasKey ("StaroVremeIzlaz")) {
			double sekunde = DateTime.Now.Subtract (DateTime.FromBinary (Convert.ToInt64 (PlayerPrefs.GetString ("StaroVremeIzlaz")))).TotalSeconds;
			if (sekunde > 0) {
				bool spavao = PlayerPrefs.GetString ("OstavljenDaSpava") == "da";
				Padni ((int)(sekunde / sekundiPoPadu), !spavao);
				if (spavao)
					energijaSpavacaSoba = Mathf.Clamp (energijaSpavacaSoba + (int)(sekunde / sekundiPoSnu), 0, 100);
				ostatak = sekunde % sekundiPoPadu;
			}
		}
		vremePada = Time.time - (float)ostatak;
		PodesiPotrebe ();
		SacuvajEnergije ();
	}

	/// <summary>
	/// The time is stamped less the seconds since the last fall, so they count toward the next one.
	/// </summary>
	public void SacuvajEnergije () {
		PlayerPrefs.SetInt ("EnergijaSobaIgra", energijaDnevnaSoba);
		PlayerPrefs.SetInt ("EnergijaKuhinja", energijaKuhinjaSoba);
		PlayerPrefs.SetInt ("EnergijaKupatilo", energijaKupatiloSoba);
		PlayerPrefs.SetInt ("EnergijaSpavacaSoba", energijaSpavacaSoba);
		PlayerPrefs.SetInt ("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
		PlayerPrefs.SetString ("StaroVremeIzlaz", DateTime.Now.AddSeconds (vremePada - Time.time).ToBinary ().ToString ());
	}

	void OnApplicationPause (bool pauza) {
		if (pauza)
			SacuvajEnergije ();
		else
			ProteklaOdsutnost ();
	}

	/// <summary>
	/// Not while a restored save reloads the scene (mozeDisable false): the restored values stay.
	/// </summary>
	void OnDisable () {
		if (GPlaySkripta.mozeDisable)
			SacuvajEnergije ();
	}

	void PodesiPotrebe () {
		smorenJe = energijaDnevnaSoba < granicaPotrebe;
		gladanJe = energijaKuhinjaSoba < granicaPotrebe;
		pishkiMuSe = energijaKupatiloSoba < granicaPotrebe;
		kakiMuSe = energijaKupatiloSoba < granicaNuzde;
		umoranJe = energijaSpavacaSoba < granicaPotrebe;
		prljavJe = trenutnaVrednostCistoce < granicaCistoce;
	}

	/// <summary>
	/// Adds en within 0..100, hands the gain to the level as points and updates the flags.
	/// </summary>
	int Dodaj (int energija, int en) {
		int nova = Mathf.Clamp (energija + en, 0, 100);
		if (nova > energija)
			kontrolaLevela.PovecajPoene (nova - energija);
		return nova;
	}

	public int VratiEnergijuKuhinja () {
		return energijaKuhinjaSoba;
	}
	public int VratiEnergijuKupatilo () {
		return energijaKupatiloSoba;
	}
	public int VratiEnergijuSpavaca () {
		return energijaSpavacaSoba;
	}

	public void DodajEnergijuDnevna (int en) {
		energijaDnevnaSoba = Dodaj (energijaDnevnaSoba, en);
		PodesiPotrebe ();
		// A full living-room bar ends the belly tickling in the room object.
		if (energijaDnevnaSoba > 99) {
			if (GameObject.Find ("0SobaDnevna") != null)
				GameObject.Find ("0SobaDnevna").SendMessage ("ZavrsiStomakGolicanje");
		}
	}
	public void DodajEnergijuKuhinja (int en) {
		energijaKuhinjaSoba = Dodaj (energijaKuhinjaSoba, en);
		PodesiPotrebe ();
	}
	void DodajEnergijuKupatilo (int en) {
		energijaKupatiloSoba = Dodaj (energijaKupatiloSoba, en);
		PodesiPotrebe ();
	}
	/// <summary>
	/// Once the bedroom is full while the pet sleeps, the bedroom is told to wake it.
	/// </summary>
	void DodajEnergijuSpavanje (int en) {
		energijaSpavacaSoba = Dodaj (energijaSpavacaSoba, en);
		PodesiPotrebe ();
		if (energijaSpavacaSoba > 99 && spavaTrenutno) {
			if (GameObject.Find ("3SobaSpavaca") != null)
				GameObject.Find ("3SobaSpavaca").SendMessage ("NapunilaSeEnergija", SendMessageOptions.RequireReceiver);
		}
	}

	public void PopioPotionEnergijaSpavanje () {
		DodajEnergijuSpavanje (100);
	}
	public void PopioPotionHungry () {
		DodajEnergijuKuhinja (100);
	}
	public void PopioPotionLove () {
		DodajEnergijuDnevna (100);
	}
	public void PopioPotionMax () {
		trenutnaVrednostCistoce = 100;
		ProveriEnergijuCistoce ();
		DodajEnergijuKupatilo (100);
		DodajEnergijuKuhinja (100);
		DodajEnergijuDnevna (100);
		DodajEnergijuSpavanje (100);
	}

	/// <summary>
	/// The toilet leaves the pet dirty and brings the bathroom to 80 in 5 (small) or 20 (big) steps
	/// of 0.5 s; the integer steps can stop short, so the last line sets 80.
	/// </summary>
	public void Pishkio (bool malaNuzda) {
		trenutnaVrednostCistoce = 5;
		ProveriEnergijuCistoce ();
		PodesiPotrebe ();
		StartCoroutine ("Nuzda", malaNuzda);
	}

	public void PrekiniNuzdu () {
		StopCoroutine ("Nuzda");
	}

	IEnumerator Nuzda (bool mala) {
		int koraka = mala ? 5 : 20;
		int korak = (int)((80 - energijaKupatiloSoba) / (float)koraka);
		for (int i = 0; i < koraka; i++) {
			yield return new WaitForSeconds (0.5f);
			DodajEnergijuKupatilo (korak);
		}
		DodajEnergijuKupatilo (80 - energijaKupatiloSoba);
	}

	public void Opran () {
		pranjeAktivno = false;
		coinReward.SetActive (true);
		Invoke ("UgasiReward", 0.5f);
		trenutnaVrednostCistoce = 100;
		ProveriEnergijuCistoce ();
		DodajEnergijuKupatilo (100);
	}

	public void Nasapunjan () {
		trenutnaVrednostCistoce = 20;
		ProveriEnergijuCistoce ();
		PodesiPotrebe ();
	}

	public void KrecePranje () {
		pranjeAktivno = true;
	}

	void UgasiReward () {
		Instantiate (zvezdiceReward);
		coinReward.SetActive (false);
	}

	/// <summary>
	/// Dirt alpha is 1 - cleanliness*0.02: 0.9 at 5, 0.6 at 20, none from 50 up. Washing fades it instead.
	/// </summary>
	void ProveriEnergijuCistoce () {
		if (!pranjeAktivno) {
			Color bojaStroke = strokaMat.color;
			strokaMat.color = new Color (bojaStroke.r, bojaStroke.g, bojaStroke.b, 1.0f - trenutnaVrednostCistoce*0.02f);
		}
	}

	void Update () {
		if (pranjeAktivno) {
			Color bojaStroke = strokaMat.color;
			strokaMat.color = Color.Lerp (strokaMat.color, new Color (bojaStroke.r, bojaStroke.g, bojaStroke.b, 0.0f), 0.02f);
		}

		// Tickling adds 10 at most once a second.
		if (DnevnaSoba.mazisGa && Time.time - vremeMazenja > 1.0f) {
			vremeMazenja = Time.time;
			DodajEnergijuDnevna (10);
		}

		if (!spavaTrenutno)
			vremeSna = Time.time;
		else if (Time.time - vremeSna >= sekundiPoSnu) {
			vremeSna = Time.time;
			DodajEnergijuSpavanje (1);
		}

		if (Time.time - vremePada >= sekundiPoPadu) {
			vremePada = Time.time;
			Padni (1, !spavaTrenutno);
			PodesiPotrebe ();
		}

		PomeriTraku (ref trenutnaVrednostDnevna, energijaDnevnaSoba, dnevnaDugme);
		PomeriTraku (ref trenutnaVrednostKuhinja, energijaKuhinjaSoba, kuhinjaDugme);
		PomeriTraku (ref trenutnaVrednostKupatilo, energijaKupatiloSoba, kupatiloDugme);
		PomeriTraku (ref trenutnaVrednostSpavaca, energijaSpavacaSoba, spavacaDugme);
	}

	/// <summary>
	/// The shown bar moves 10% of the remaining gap per frame and stops once within 0.01.
	/// </summary>
	void PomeriTraku (ref float prikazano, int energija, DugmeSoba dugme) {
		if (Mathf.Abs (prikazano - energija) > 0.01f) {
			prikazano = Mathf.Lerp (prikazano, energija, brzinaLerpa);
			dugme.PodesiProgress (prikazano);
		}
	}

	/// <summary>
	/// The energies fall by pad; the bedroom's only with iSpavaca (not while the pet sleeps).
	/// </summary>
	void Padni (int pad, bool iSpavaca) {
		energijaDnevnaSoba = Mathf.Clamp (energijaDnevnaSoba - pad, 0, 100);
		energijaKuhinjaSoba = Mathf.Clamp (energijaKuhinjaSoba - pad, 0, 100);
		energijaKupatiloSoba = Mathf.Clamp (energijaKupatiloSoba - pad, 0, 100);
		if (iSpavaca)
			energijaSpavacaSoba = Mathf.Clamp (energijaSpavacaSoba - pad, 0, 100);
	}
}
