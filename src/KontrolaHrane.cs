/*
 * Shows available foods on plates and swaps in another when one runs out. namirnice holds a count
 * per food index, and nizNamirnicaKojePostoje maps each slot to a food index or -1, with
 * indeks_max marking the last food brought onto a plate. OnEnable fills the counts and places the
 * first three available foods. Eating arrives as a food object's name through PojeoHranu. The left
 * arrow cycles the next available food onto the plate after srednjiTanjir.
 */
using UnityEngine;

public class KontrolaHrane : MonoBehaviour {

	public Transform[] TanjiriHolderiHrane;

	public GameObject strelice;

	public Transform[] hraneSve;

	int srednjiTanjir = 1;
	int[] namirnice = new int[94];
	int[] indeksHraneNaTanjiru = new int[4] { -1, -1, -1, -1 };
	int[] nizNamirnicaKojePostoje = new int[94];

	int indexLevi = -1, indexSrednji = -1, indexDesni = -1;
	int indeks_min = -1,indeks_max = -1;


	void OnEnable(){
		strelice.SetActive(true);
		// After these assignments and the clearing loop, indices 0 to 5 hold 2 and all others hold
		// 0, so six foods start available.
		namirnice[0] = 2;
		namirnice[1] = 2;
		namirnice[2] = 2;
		namirnice[3] = 2;
		namirnice[4] = 2;
		namirnice[5] = 2;

		for (int i = 4; i < 49; i++)
			namirnice [i] = 0;

		namirnice[3] = 2;
		namirnice[4] = 2;
		namirnice[5] = 2;

		for (int i = 0; i < 94; i++) {
			if (namirnice [i] > 0)
				nizNamirnicaKojePostoje [i] = i;
			else
				nizNamirnicaKojePostoje [i] = -1;
		}


		Proveri_namirnice_Pocetak ();

	}


	/// <summary>
	/// Takes the first three foods with a positive count, in index order, for plates 0, 1 and 2 and
	/// records the last as indeks_max; with fewer than three the arrows are hidden.
	/// </summary>
	void Proveri_namirnice_Pocetak(){
		bool nasaoPrvi = false;
		bool nasaoDrugi = false;
		bool nasaoTreci = false;

		for (int i = 0; i < namirnice.Length; i++) {
			if (namirnice [i] > 0) {
				if (!nasaoPrvi) {
					Debug.Log ("nasao prvi sa indeksom " + i);
					nasaoPrvi = true;
					indexLevi = i;
					indeks_min = indexLevi;

					indeks_max = i;
				} else if (!nasaoDrugi) {
					Debug.Log ("nasao drugi sa indeksom " + i);
					nasaoDrugi = true;
					indexSrednji = i;
					indeks_max = i;
				} else if (!nasaoTreci) {
					Debug.Log ("nasao treci sa indeksom " + i);
					nasaoTreci = true;
					indexDesni = i;
					indeks_max = i;
					break;
				}
			}
		}
		if (nasaoPrvi) {
			Debug.Log ("postavlja prvi " + nizNamirnicaKojePostoje[indexLevi]);
			PostaviHranu (nizNamirnicaKojePostoje[indexLevi], 0);
		}
		if (nasaoDrugi){
			Debug.Log ("postavlja drugi " + nizNamirnicaKojePostoje[indexSrednji]);
			PostaviHranu (nizNamirnicaKojePostoje[indexSrednji], 1);
		}
		if (nasaoTreci) {
			Debug.Log ("postavlja treci " + nizNamirnicaKojePostoje[indexDesni]);
			PostaviHranu (nizNamirnicaKojePostoje[indexDesni], 2);
		}else
			UgasiStrelice();

	}

	void UgasiStrelice(){
		strelice.SetActive(false);
	}
	 
	/// <summary>
	/// The number after a fixed-length prefix, which differs by category, is shifted by the
	/// category's offset: Drinks 0, Fast 8, Fruits 17, Sweet 29, Veggies 39, so a Fruits name
	/// ending in 3 gives index 20. The first matching word wins, and int.Parse throws if the
	/// remainder is not a number.
	/// </summary>
	void PojeoHranu(string ime){
		if (ime.Contains ("Drinks")) {
			int odg = int.Parse (ime.Substring (11));
			PojeoHranuStvarno (odg);
		} else if (ime.Contains ("Fast")) {
			int odg = int.Parse (ime.Substring (10));
			PojeoHranuStvarno (odg + 8);
		} else if (ime.Contains ("Fruits")) {
			int odg = int.Parse (ime.Substring (11));
			PojeoHranuStvarno (odg + 17);
		} else if (ime.Contains ("Sweet")) {
			int odg = int.Parse (ime.Substring (10));
			PojeoHranuStvarno (odg + 29);
		} else if (ime.Contains ("Veggies")) {
			int odg = int.Parse (ime.Substring (12));
			PojeoHranuStvarno (odg + 39);
		} 
	}

	void PojeoHranuStvarno(int indexHrane){
		Debug.Log ("pojeo je hranu sa indexom: " + indexHrane);
		int indexPojedene = -1;
		// Finds the plate showing this food; a later plate overwrites an earlier match.
		for (int i = 0; i < 4; i++) {
			if (indexHrane == indeksHraneNaTanjiru [i])
				indexPojedene = i;
		}


		namirnice[indexHrane]--;
		// At zero the food is replaced; otherwise PostaviHranu puts the same object back on its
		// plate.
		if (namirnice [indexHrane] == 0) {
			Debug.Log ("nema vise ta hrana");
			StaviDruguHranu (indexPojedene, indexHrane);
		} else {
			Debug.Log ("ima jos ta hrana");
			PostaviHranu (indexHrane, indexPojedene);
		}
	}

	void StaviDruguHranu(int tanjir,int pojedena){
		// Parks the eaten food at height 100 and detaches it before looking for a replacement.
		SkloniHranu (pojedena);
		bool nadjenPojedena = false;
		int  indexPojedene = -1;
		for (int i = 0; i < 94; i++) {
			if (nizNamirnicaKojePostoje [i] == pojedena) {
				indexPojedene = i;
				break;
			}
		}


		// Swaps the first available food after the last one brought onto a plate into the eaten
		// food's slot and puts it on the emptied plate; when none is found, the arrows are hidden.
		int pom = -1;
		for (int i = indeks_max + 1 ; i < 94; i++) {
			if ((nizNamirnicaKojePostoje [i] != -1)  &&  (namirnice [nizNamirnicaKojePostoje [i]] > 0)) {
				pom = nizNamirnicaKojePostoje [indexPojedene];
				nizNamirnicaKojePostoje [indexPojedene] = nizNamirnicaKojePostoje [i];
				nizNamirnicaKojePostoje [i] = pom;
				indeks_max = nizNamirnicaKojePostoje [indexPojedene];
				Debug.Log ("pom : " + pom + " a indeks_max : " + indeks_max + " a indexPojedene : " + indexPojedene);
				break;
			}
		}

		// pom stays -1 only when no later food is available; otherwise indeks_max holds the
		// replacement's food index, which PostaviHranu uses directly.
		if (pom == -1)
			UgasiStrelice ();
		else {
			Debug.Log ("PostaviHranu(nizNamirnicaKojePostoje[indeks_max],tanjir) : " + nizNamirnicaKojePostoje [indeks_max]);
			PostaviHranu (indeks_max,tanjir);
		}
	}

	public void StrelicaDesno(){
	}

	public void StrelicaLevo(){
		Debug.Log ("-----------------indeks_max : " + indeks_max);
		// srednjiTanjir cycles 1, 2, 3, 0 and the new food goes on plate (srednjiTanjir + 1) % 4,
		// so when the counter wraps from 3 to 0, plate 1 is filled.
		if (srednjiTanjir < 3)
			srednjiTanjir += 1;
		else
			srednjiTanjir = 0;

		bool imaTrecuHranu = false;
		int sledeciIndex = -1;
		for (int i = indeks_max + 1 ; i < 94; i++) {
			if ((nizNamirnicaKojePostoje [i] != -1)  &&  (namirnice [nizNamirnicaKojePostoje [i]] > 0)) {
				Debug.Log ("nasao sledeci desno: " + i);
				sledeciIndex = nizNamirnicaKojePostoje [i];
				imaTrecuHranu = true;
				break;
			}
		}
		// Wraps to the start when nothing lies after indeks_max; the wrap excludes indeks_max
		// itself. If nothing is found, the counter has still advanced but no food moves.
		if (!imaTrecuHranu) {
			for (int i = 0 ; i < indeks_max; i++) {
				if ((nizNamirnicaKojePostoje [i] != -1)  &&  (namirnice [nizNamirnicaKojePostoje [i]] > 0)) {
					sledeciIndex = nizNamirnicaKojePostoje [i];
					break;
				}
			}
		}

		if (sledeciIndex == -1)
			Debug.Log ("greska");
		else {
			indeks_max = sledeciIndex;
			int pozicija = ((srednjiTanjir+1)%4);
			Debug.Log ("-----------postavlja " + indeks_max + " na poziciji " + pozicija);
			PostaviHranu (indeks_max, pozicija);
		}

	}

	void PostaviHranu(int indexHrane, int indexTanjira){
		// The plate's current first child is parked at height 100 and detached before the new food
		// is parented.
		if (TanjiriHolderiHrane [indexTanjira].childCount > 0) {
			TanjiriHolderiHrane [indexTanjira].GetChild(0).position = new Vector3 (0.0f, 100.0f, 0.0f);
			TanjiriHolderiHrane [indexTanjira].GetChild(0).parent = null;
		}
		Debug.Log ("postavlja hranu " + indexHrane + " na poziciji " + indexTanjira);
		indeksHraneNaTanjiru [indexTanjira] = indexHrane;
		hraneSve [indexHrane].parent = TanjiriHolderiHrane [indexTanjira];
		hraneSve [indexHrane].position = TanjiriHolderiHrane [indexTanjira].position;
		hraneSve [indexHrane].gameObject.SetActive (true);
	}

	/// <summary>
	/// Moves the food out of view without deactivating it.
	/// </summary>
	void SkloniHranu(int indexHrane){
		Debug.Log ("sklanjaHranu " + indexHrane);
		hraneSve [indexHrane].parent = null;
		hraneSve [indexHrane].position = new Vector3 (0.0f, 100.0f, 0.0f);
	}
}
