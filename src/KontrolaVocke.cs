/*
 * Runs the falling-item mode. One second after Start, Baci drops an item and reschedules itself,
 * picking a bad item 30% of the time and a good one otherwise. A drop moves a random child from a
 * waiting holder into its active holder and activates it. While the pause menu is closed, holding
 * the mouse slides Majmun sideways to follow the pointer. Releasing over PauzaDugme, pressing
 * Escape or the application pausing opens the pause menu.
 */
using UnityEngine;

public class KontrolaVocke : MonoBehaviour {


	//za pauzu
	public GameObject KrajEkranGame, Hud, PauseMeni;
	private float PocetnoVreme;
	public Transform Majmun;
	public Transform OkVockeHolder;
	public Transform PokvareneVockeHolder;
	public Transform OkVockeHolder2;
	public Transform PokvareneVockeHolder2;


	// Use this for initialization
	void Start () {
        if(GameObject.Find("Achievements") != null)
                    GameObject.Find("Achievements").SendMessage("PovecajFood");
		// Asks the engine for up to 300 frames per second.
		Application.targetFrameRate = 300;
		// Game time is used, so time spent paused does not raise the drop rate.
		PocetnoVreme = Time.time;
		Invoke("Baci",1);

	}

	//funckija koja pravi verovatnoce svakobaciaja
	void Baci()
	{
		// Random.Range with ints excludes 100, so the values 0 to 29 (30 of 100) pick a bad item.
		if(Random.Range(0,100)<30)
		{
			BaciPokvarenu();
		}
		else
		{
			BaciOk();
		}
		////u odnosu na vreme pravi
		if(Time.time- PocetnoVreme < 10)
			{
				Invoke("Baci",1.5f);
			}
			else if(Time.time- PocetnoVreme < 20)
			{
				Invoke("Baci",0.8f);
			}
			else if(Time.time- PocetnoVreme < 40)
			{
				Invoke("Baci",0.6f);
			}
			else if(Time.time- PocetnoVreme < 70)
			{
				Invoke("Baci",0.5f);
			}
			else if(Time.time- PocetnoVreme < 100)
			{
				Invoke("Baci",0.4f);
			}
			else if(Time.time- PocetnoVreme < 200)
			{
				Invoke("Baci",0.375f);
			}
			else 
			{
				Invoke("Baci",0.35f);
			}
		
	}

    void OnApplicationPause(bool paused)
    {
        if(paused && !PauseMeni.activeInHierarchy && !KrajEkranGame.activeInHierarchy)
        {
            Time.timeScale = 0;
            Hud.SetActive(false);
            PauseMeni.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyUp(KeyCode.Escape) && !PauseMeni.activeInHierarchy && !KrajEkranGame.activeInHierarchy)
        {
            if(!Komunikacija.Chartboost)
            {
                Time.timeScale = 0;
                Hud.SetActive(false);
                PauseMeni.SetActive(true);
            }
            else
            {
                if(GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
        }
        
                if(Input.GetMouseButton(0)  && !PauseMeni.activeInHierarchy)
		 {
			// Only x follows the pointer; y and z stay fixed.
			Majmun.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,Majmun.position.y,Majmun.position.z);             
		}
        if(Input.GetMouseButtonUp(0))
        {
            string hit = RaycastFunct(Input.mousePosition);
            // The pause button is checked on release, so a drag that ends on it also pauses.
            if(hit == "PauzaDugme")
            {
                Time.timeScale = 0;
                Hud.SetActive(false);
                PauseMeni.SetActive(true);
            }
        }
		
	}

	/// <summary>
	/// Makes the same 30/70 choice as Baci but schedules nothing afterwards.
	/// </summary>
	void BaciObjekat()
	{
		if(Random.Range(0,100)<30)
		{
			BaciPokvarenu();
		}
		else
		{
			BaciOk();
		}
	}
	
	
	
	void BaciOk()
	{
		// The waiting holder must have at least one child. Reparenting the chosen child removes it
		// from the pool until something moves it back.
		int r = Random.Range(0,OkVockeHolder.childCount);
		var izabrani = OkVockeHolder.GetChild(r);
		izabrani.parent = OkVockeHolder2;
		izabrani.gameObject.SetActive(true);
	}

	void BaciPokvarenu()
	{
		int r = Random.Range(0,PokvareneVockeHolder.childCount);
		var izabrani = PokvareneVockeHolder.GetChild(r);
		izabrani.parent = PokvareneVockeHolder2;
		izabrani.gameObject.SetActive(true);
	}
	
	
	
    /// <summary>
    /// Same lookup as in Kontrola: returns the name of the first object hit within 30 units, or an
    /// empty string.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;      
        Ray ray = Camera.main.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

        if(Physics.Raycast(ray,out hit,30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

}
