/*
 * Shows one food item at a time from 94 saved counts and lets the player drag it onto the
 * character to use it up. OnEnable loads the counts from PlayerPrefs through PlayerPrefsX and
 * shows the first item with a positive count, and OnDisable writes the counts back under the same
 * key. The next and previous buttons search forward or backward from the shown index, wrapping
 * around the array. Index 94 is the empty state: it shows holder child 94 with the text "Empty",
 * so the holder needs at least 95 children. Update pairs each mouse press with its release, and a
 * button acts only when both hit it.
 */
using UnityEngine;

public class Bot_interfejs_Kuhinja : MonoBehaviour
{		public Transform Top_interfejs;
		public Transform dugme_sledeci_item;
		public Transform dugme_prethodni_item;
		public Transform dugme_item;
		
		public Transform dugme_kupovina_namirnica;
		public GameObject Ekran_Grad;
		
		public TextMesh tekst_ispod_namirnice;
		public Transform Namirnice_Holder;
		
		
		private Transform temp_transform;
		private Transform transform_koji_se_animira;
		
		private bool pustena_animacija_dugmeta;
		private bool kliknuta_namirnica;
		
		public Transform Karakter;
		private bool hrani_govno;
		
		/// <summary>
		/// One count per holder child 0 to 93; index 94 is never stored here and only marks the
		/// empty state.
		/// </summary>
		private int[] namirnice = new int[94];
		/// <summary>
		/// Stays -1 until the first search runs, and becomes 94 when no count is positive.
		/// </summary>
		private int indeks_aktivne_namirnice=-1;
		
        /// <summary>
        /// Where a dragged item is put back after the mouse is released.
        /// </summary>
        private Vector3 reset_pozicija_namirnica = new Vector3(0.868f,-4f,0f);


	// Use this for initialization
	void Start ()
	{
	}
	
	void OnEnable ()
	{
	
		Proveri_namirnice_Pocetak();
		transform.localPosition = new Vector3 (0f, 0f, -1f);
		
	}
	
	void OnDisable ()
	{
		PlayerPrefsX.SetIntArray("namirnice", namirnice);
	}

	private void Proveri_namirnice_Pocetak ()
	{
		// Replaces the whole array with the saved one, so edits made before OnEnable are
		// discarded.
		namirnice = PlayerPrefsX.GetIntArray("namirnice", 0, 94);
		Proveri_namirnice(0, namirnice);
	}
	
	private void Proveri_namirnice (int pocetni_indeks, int[] namirnice)
	{
		// Searches forward from the start index to the end, then wraps from 0. Example: only slots
		// 3 and 10 are positive and the start is 11, so the first loop finds nothing and the wrap
		// shows 3.
		if (pocetni_indeks < 0)
			pocetni_indeks = 0;
		else if (pocetni_indeks > namirnice.Length)
			pocetni_indeks = namirnice.Length;

		bool nema_hrane = true;
		
		for(int i=pocetni_indeks;i<namirnice.Length;i++){
		//nema desno
			if(namirnice[i]>0){
			indeks_aktivne_namirnice=i;
				nema_hrane=false;
				Prikazi_namirnicu(i);
				break;
			}
		}
		
		if(nema_hrane == true)
		{
			for(int i=0;i<pocetni_indeks;i++){
			if(namirnice[i]>0){
				indeks_aktivne_namirnice=i;
					nema_hrane=false;
					Prikazi_namirnicu(i);
					break;
				}
			}
		}
		if(nema_hrane == true)
		{
			// Nothing is positive anywhere, so the empty entry is shown and item dragging is
			// blocked.
			indeks_aktivne_namirnice=94;
					Prikazi_namirnicu(94);
		}
	
	}
	
	private void Proveri_namirnice_unazad (int pocetni_indeks, int[] namirnice)
	{
		if (pocetni_indeks < 0)
			pocetni_indeks = 0;
		else if (pocetni_indeks > namirnice.Length)
			pocetni_indeks = namirnice.Length;

		bool nema_hrane = true;
		
		// Searches backward from the start index to 0, then wraps down from the end. Example: only
		// slots 3 and 10 are positive and the start is 2, so the wrap shows 10.
		for(int i=pocetni_indeks;i>-1;i--){
			if(namirnice[i]>0){
			indeks_aktivne_namirnice=i;
				nema_hrane=false;
				Prikazi_namirnicu(i);
				break;
			}
		}
		
		if(nema_hrane == true)
		{
			for(int i=namirnice.Length-1;i>pocetni_indeks;i--){
			if(namirnice[i]>0){
				indeks_aktivne_namirnice=i;
					nema_hrane=false;
					Prikazi_namirnicu(i);
					break;
				}
			}
		}
		
		if(nema_hrane == true)
		{
			indeks_aktivne_namirnice=94;
					Prikazi_namirnicu(94);
		}
	
	}
	
	private void Prikazi_namirnicu(int indeks){
			Deaktiviraj_Sve();
		
			if(indeks == 94)
			{
				tekst_ispod_namirnice.text = "Empty";
				Namirnice_Holder.GetChild(indeks).gameObject.SetActive(true);
				return;
			}
			Namirnice_Holder.GetChild(indeks).gameObject.SetActive(true);
			// The label is 10 characters of the child's name starting at position 4, plus the
			// count, so each item child's name must have at least 14 characters.
			tekst_ispod_namirnice.text = Namirnice_Holder.GetChild(indeks).gameObject.name.Substring(4,10) + " ( " + namirnice[indeks] + " ) ";
	}
	
	private void Deaktiviraj_Sve()
	{
		
			// Hides every child, the empty one included, so only the child chosen afterwards is
			// visible.
			for(int i=0;i<Namirnice_Holder.childCount;i++){
				Namirnice_Holder.GetChild(i).gameObject.SetActive(false); 
			}
		
	}

    private void Klik_na_dole_na_dugme(Transform dugme)
    {
        // Remembers the pressed button so that its Bounce3 animation plays on release.
        transform_koji_se_animira = dugme;
        pustena_animacija_dugmeta = true;
    }

	// Update is called once per frame
	void Update () {
		
		
		if (Input.GetMouseButtonDown (0)) {
				// Cleared on each press so that a release counts as a click only if this press hit
				// a button.
				temp_transform = null;
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
					if (hit.transform == dugme_kupovina_namirnica) {
						temp_transform = dugme_kupovina_namirnica;
						Klik_na_dole_na_dugme (dugme_kupovina_namirnica);
					}
					
					else if (hit.transform == dugme_sledeci_item) {
						temp_transform = dugme_sledeci_item;
						Klik_na_dole_na_dugme (dugme_sledeci_item);
					}
					
					else if (hit.transform == dugme_prethodni_item) {
						temp_transform = dugme_prethodni_item;
						Klik_na_dole_na_dugme (dugme_prethodni_item);
					}
					
					else if (hit.transform == dugme_item && indeks_aktivne_namirnice != 94) {
						hrani_govno = false;
						kliknuta_namirnica = true;
					}
					
				}
		} else if(Input.GetMouseButtonUp(0))
		{
			if (pustena_animacija_dugmeta) {
					// Rewinding to time 0 restarts the bounce even if it is still playing.
					transform_koji_se_animira.GetComponent<Animation> () ["Bounce3"].time = 0f;
						transform_koji_se_animira.GetComponent<Animation> ().Play ("Bounce3");						
						pustena_animacija_dugmeta = false; 
				}
			
			
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
					// A button acts only if the release hits the same transform as the press.
					if (hit.transform == temp_transform) {
						
							if (hit.transform == dugme_kupovina_namirnica) {
								PlayerPrefs.SetInt("grad_ukljucen_start",1);
								Ekran_Grad.SetActive(true);
							}
							if (hit.transform == dugme_sledeci_item) {
								// From the empty state the start is 95, which is clamped to 94, so
								// the search wraps around from 0.
								Proveri_namirnice(indeks_aktivne_namirnice +1,namirnice);
							}
							if (hit.transform == dugme_prethodni_item) {
								Proveri_namirnice_unazad(indeks_aktivne_namirnice-1, namirnice);
							}
							
						}
						// This test does not depend on temp_transform, so any drag released over
						// the character's first child counts.
						if (hit.transform == Karakter.GetChild(0)) {
							
							if(kliknuta_namirnica == true)
							{
								hrani_govno = true;
							}
						}
				}
			
			if(kliknuta_namirnica == true)
			{
				
				kliknuta_namirnica = false;
				
				if(hrani_govno == true)
				{
				hrani_govno = false;
				
				// One successful drop takes exactly one unit from the count.
				namirnice[indeks_aktivne_namirnice]--;
				
				}
				
				
				
				Namirnice_Holder.GetChild(indeks_aktivne_namirnice).localPosition = reset_pozicija_namirnica;
				
				// The search restarts one slot earlier. For example, after a drop on slot 5, slot
				// 4 is shown if it still has items; otherwise slot 5 is shown if it is still
				// positive. A start of -1 is clamped to 0.
				Proveri_namirnice(indeks_aktivne_namirnice -1,namirnice);
				
			}
		}
	
	
		
		// While dragging, the item follows the mouse's world x and y every frame, with z set to 0.
		if(kliknuta_namirnica == true)
			{
				Namirnice_Holder.GetChild(indeks_aktivne_namirnice).localPosition = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
				
			}

}

}
