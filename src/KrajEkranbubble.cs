/*
 * Runs the end-of-game screen. On Start it shows the last and best scores from PlayerPrefs and
 * hides the double-coins button when Komunikacija.kupljenDoubleCoins is set, in which case
 * AnimacijaCoins credits the shown coin count again. It logs the level end through a Komunikacija
 * object when one exists, and on every second death it asks that object for ads. Update resolves
 * touches to object names by raycast, and a button acts only when press and release hit the same
 * object.
 */
using UnityEngine;
using System.Collections;

public class KrajEkranbubble : MonoBehaviour 
{
	public TextMesh lastScore,bestScore;
	string rez = string.Empty;
	public int KojaIgrica; // 1 bombardovanje, 2 mini pinball, 3 ne mrdaj, 4 popni se, 5 skapi vazduh
	public GameObject doubleDugme,puta2;
	public TextMesh coinsWon;
	public GameObject loader;
	
	IEnumerator AnimacijaCoins()
	{
		yield return new WaitForSeconds(0.5f);
		int pomocni = 0;
		puta2.SetActive(true);
		string pom = coinsWon.text;
		// int.Parse throws if the text is not a plain integer.
		int pom2=int.Parse(pom);
		CoinsKontroler.brojKoina += pom2;
		// The extra coins are saved before the count-up starts, so the stored total does not
		// depend on the animation finishing.
		PlayerPrefs.SetInt("brojKoina", CoinsKontroler.brojKoina);
		Debug.Log("brojNovcica: "+ pom2);
		float cekanje;
		// With 20 coins each step waits 1/20 = 0.05 s, so the count-up lasts about one second;
		// with 1 coin it waits 0.2 s, and with 0 the loop never runs.
		if(pom2>1){cekanje = 1f/pom2;}else{cekanje = 0.2f;}

		// Counting starts from the won amount and adds one per step, so 20 is shown rising from 21
		// to 40.
		pomocni = pom2;
		for(int i = 0; i< pom2 ; i++)
		{
		yield return new WaitForSeconds(cekanje);
			pomocni ++;
				coinsWon.text = pomocni.ToString();
		}
		yield return null;
	}
	/// <summary>
	/// Button visibility is recomputed each time the app pauses or resumes, not only on Start.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(Komunikacija.kupljenDoubleCoins){
			doubleDugme.SetActive(false);
		}
		else
		{
			doubleDugme.SetActive(true);
		}
	}

	void Start () 
	{
		if(Komunikacija.kupljenDoubleCoins)
		{
			doubleDugme.SetActive(false);
			StartCoroutine("AnimacijaCoins");
		}
		else
		{
			doubleDugme.SetActive(true);
		}
		if(GameObject.Find("Komunikacija") !=null){
					GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","KrajIgrice:"+Application.loadedLevelName);
					GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","KrajIgrice:"+Application.loadedLevelName);
				
				}
	
		KrajIgrice.BrojSmrti ++;
		// BrojSmrti is static and grows by one per end screen, so ads are requested on the 2nd,
		// 4th, 6th and so on.
		if(KrajIgrice.BrojSmrti%2==0)
		{
			StartCoroutine("PustiReklame");
		}

		int poslednjiRezultat = PlayerPrefs.GetInt("LastScore");
		int najboljiRezultat = PlayerPrefs.GetInt("BestScore");

		lastScore.text = poslednjiRezultat.ToString();
		bestScore.text = najboljiRezultat.ToString();
	}

	IEnumerator PustiReklame()
	{
		yield return new WaitForSeconds(0.5f);
		if(GameObject.Find("Komunikacija") !=null){
				GameObject.Find("Komunikacija").SendMessage("Reklame","KrajMiniIgrice");
		
		}
		yield break;
	}

	void OnEnable () 
	{
		// Setting this static flag makes kontrolerEkrana ignore Escape and skip auto-pause from
		// now on.
		kontrolerEkrana.KrajIgre=true;
	}

	void Update() 
	{
			if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape shows the loader, unless the Chartboost flag is set, in which case
			// Komunikacija is asked to close it instead.
			if(!Komunikacija.Chartboost)
			{loader.SetActive(true);}
			else{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}

		if (Input.GetMouseButtonDown(0))
		{	
			rez=RaycastFunct(Input.mousePosition);
			
			if(rez.Contains("Dugme")){
					AnimateButton(rez,true);
			}
		}
		else if(Input.GetMouseButtonUp(0) && rez.Contains("Dugme"))
			{
				AnimateButton(rez,false);
				
				string rezUp=RaycastFunct(Input.mousePosition);
				
				if(rez==rezUp)
				{
					if(rez.Contains("RestartDugme"))
					{
						Application.LoadLevel(Application.loadedLevel);
					
					}
					else if(rez.Contains("LeaderboardDugme"))
					{
					
					}
					
					else if(rez.Contains("QuitDugme"))
					{
						loader.SetActive(true);
					}
					else if(rezUp=="DoubleCoinsDugme"){
						if(GameObject.Find("Komunikacija") !=null)
						{
						GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu","double");
						}
					}
				}
				
			}


	}
	
	void AnimateButton(string ime, bool pritisnuto){
			
		if(ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>()!=null){
			GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo",pritisnuto);
		}
	}


	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		Ray ray=Camera.main.ScreenPointToRay(tach+(Vector3.forward*4.71f));
		if (Physics.Raycast(ray, out hit,30f))
		{	
			// Returns the name of the first collider within 30 units, or an empty string, which
			// makes every Contains check above fail.
			return hit.transform.name;
		}
		return string.Empty;
	}
}
