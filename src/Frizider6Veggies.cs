/*
 * Handles the veggies shelf: matched press-release raycasts under HudCamera become clicks. Arrow
 * buttons send UpaliFrizider with 4 or 6, and the coins button logs the visit before opening the
 * shop. "Hrana" clicks are level-checked and bought through KupiHranu, which spawns the prefab
 * into holderZaKupljenuHranu and saves per-item counts under "kolicinaNamirnicaVeggies". Item
 * indices 0-7 line up across prices, prefabs, markers and label arrays, and two lock groups open
 * at levels 4 and 20.
 */
using UnityEngine;

public class Frizider6Veggies : MonoBehaviour {
	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;

	/// <summary>
	/// Holds the mouse-down hit name until release, when it must match for a click.
	/// </summary>
	private string rez2dKamera;



	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;// u listi su hrane za coins i za money

	// coins
	public CoinsKontroler KontrolerNovcica;
	public GameObject notCoinsDijalog;

	public TextMesh[] ceneProizvoda;
	public TextMesh[] ceneProizvodaIza;

	public GameObject lock1;
	public GameObject lock2;
	public SpriteRenderer sp1;
	public SpriteRenderer sp2;
	public SpriteRenderer sp3;
	public SpriteRenderer sp4;

	/// <summary>
	/// Items 0-3 are open from the start, 4-5 need level 4 and 6-7 need level 20, matching
	/// OtkljucajPrvo and OtkljucajDrugo.
	/// </summary>
	private int[] ceneHraneVeggies={3,3,5,5,7,7,10,10};

	/// <summary>
	/// Per-item purchase counts; the saved array replaces this one in OnEnable.
	/// </summary>
	private int[] kolicinaNamirnicaVeggies= new int[8];

	private Transform prosli;

	private int pomCount;

	/// <summary>
	/// Repeats the unlocks already done by the first OnEnable, then copies every price into both
	/// label arrays.
	/// </summary>
	void Start () {
		if(LevelKontroler.level>=4)
		{
			OtkljucajPrvo();
		}
		if(LevelKontroler.level>=20)
		{
			OtkljucajDrugo();
		}
		for(int i=0;i<ceneHraneVeggies.Length;i++)
		{
			ceneProizvoda[i].text=ceneHraneVeggies[i].ToString();
			ceneProizvodaIza[i].text=ceneHraneVeggies[i].ToString();
		}
	}
	void OtkljucajPrvo()
	{
		lock1.SetActive(false);
		sp1.color=Color.white;
		sp2.color=Color.white;
	}
	void OtkljucajDrugo()
	{
		lock2.SetActive(false);
		sp3.color=Color.white;
		sp4.color=Color.white;
	}
	void OnEnable () {
		if(LevelKontroler.level>=4)
		{
			OtkljucajPrvo();
		}
		if(LevelKontroler.level>=20)
		{
			OtkljucajDrugo();
		}
		// Reloads the counts written by KupioHranu whenever the screen is enabled.
		kolicinaNamirnicaVeggies=PlayerPrefsX.GetIntArray("kolicinaNamirnicaVeggies",0,8);
	}
	
	void OnDisable () {

	}


	
	private void KupioHranu(int kojaHrana)
	{
		kolicinaNamirnicaVeggies[kojaHrana]++;
		// Writes the full array after each increment.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaVeggies",kolicinaNamirnicaVeggies);
	}
	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// While the Chartboost flag is set, Escape only sends SkloniChartboost.
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			if(!notCoinsDijalog.activeInHierarchy)
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
			}
		}

		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera= RaycastFunct2DCamera(Input.mousePosition);
		}
		else
			if(Input.GetMouseButtonUp(0))
		{


			string idRed2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			
			// A press and release that hit nothing both give an empty string, which matches but is
			// ignored by the handler.
			if(rez2dKamera==idRed2dKamera)
			{
				KlikNa2DObjekat(idRed2dKamera);
			}
		}
	}
		
	private void KlikNa2DObjekat(string imeObjekta)
	{
		
		Debug.Log("klik na "+imeObjekta);
		
		if(imeObjekta=="xDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}
		else 	if(imeObjekta=="CoinsHolderDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);


			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","IdeUShop:DugmeCoins:Frizider6");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","IdeUShop:DugmeCoins:Frizider6");
			}


			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		}
		
		else 	if(imeObjekta=="StrelicaLevoDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			int brSobe=4;
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider",brSobe);
		}
		else 	if(imeObjekta=="StrelicaDesnoDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			int brSobe=6;
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider",brSobe);
		}
		
		
			//HRANE
		else	if(imeObjekta.Contains("Hrana"))
		{
			// Drops "Hrana", e.g. "Hrana7" gives 7; the name must be "Hrana" followed by an int
			// from 0 to 7.
			int kojaHrana= int.Parse(imeObjekta.Substring(5));
			if(kojaHrana==6 || kojaHrana==7)
			{
				// Items 6-7 stay locked below level 20 and only play sound 5.
				if(LevelKontroler.level>=20)
				{
					KupiHranu(kojaHrana);
				}
				else
				{
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",5);
				}
			}
			else
				if(kojaHrana==4 || kojaHrana==5)
			{
				if(LevelKontroler.level>=4)
				{
					KupiHranu(kojaHrana);
				}
				else
				{
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",5);
				}
			}
			else
			{
				KupiHranu(kojaHrana);
			}
		}
		
	}

	
	private void KupiHranu(int kojaHrana)
	{
		// Spawning and counting happen only if the coin check passes; otherwise sound 5 plays and
		// the not-enough-coins dialog opens.
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHraneVeggies[kojaHrana]))
		{
			GameObject.Find("ZvuciSve").SendMessage("PrekiniPaPustiZvuk", 10);
			InstancirajHranu(kojaHrana);
			KupioHranu(kojaHrana);
		}
		else
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 5);

			Debug.Log("prikazi not enought coins");
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliNotEnoughCoinsDijalog");

		}
	}


	private void InstancirajHranu(int kojaHrana)
	{



		// Uses the same index for the prefab and for the marker that gives its spawn point.
		var HranaZaKupiti= Instantiate( hraneKojePadaju[kojaHrana],hraneZaPozicije[kojaHrana].position,Quaternion.identity);



		HranaZaKupiti.transform.parent=holderZaKupljenuHranu;
		// Puts the new item first so the holder's z spacing gives it 0.
		HranaZaKupiti.transform.SetAsFirstSibling();

		prosli=HranaZaKupiti.transform;
		Debug.Log("bacena");
		holderZaKupljenuHranu.SendMessage("DodataHrana");
	}




	private string RaycastFunct2DCamera(Vector3 tach)
	{
		var ray= HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		RaycastHit rayHit;
		
		// Casts up to 30 units against 3D colliders and returns the hit object's name.
		if( Physics.Raycast( ray,out rayHit,30.0f)    )
		{
			return (rayHit.transform.name);
		}
		return(string.Empty);
	}
	
}
