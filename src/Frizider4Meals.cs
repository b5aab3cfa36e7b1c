/*
 * Runs the meals shelf screen. Each frame, Escape either sends SkloniChartboost while
 * Komunikacija.Chartboost is set or goes back, and a press and release on the same object under
 * HudCamera becomes a click for KlikNa2DObjekat. Clicks on buttons navigate or open the coin shop.
 * A click on a "Hrana" object passes a level check and then goes to KupiHranu, which spawns that
 * item's prefab under holderZaKupljenuHranu and increments a per-item count saved under
 * "kolicinaNamirnicaMeals". The eight-entry arrays for prices, prefabs, spawn markers and price
 * labels all use the same item index.
 */
using UnityEngine;

public class Frizider4Meals : MonoBehaviour {
	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	
	/// <summary>
	/// Object name hit when the mouse button went down; on release it is compared so a click only
	/// counts if press and release hit the same object.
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
	public GameObject lock3;
	public SpriteRenderer sp1;
	public SpriteRenderer sp2;
	public SpriteRenderer sp3;
	public SpriteRenderer sp4;
	public SpriteRenderer sp5;
	public SpriteRenderer sp6;

	/// <summary>
	/// Price per item index. Items 0-1 are always open, while 2-3, 4-5 and 6-7 unlock at levels 16,
	/// 22 and 34, both visually and in KlikNa2DObjekat. ceneProizvoda and ceneProizvodaIza need at
	/// least this many entries for Start.
	/// </summary>
	private int[] ceneHraneMeals={8,8,12,12,15,15,20,20};

	/// <summary>
	/// Purchase count per item index; OnEnable replaces it with the saved array.
	/// </summary>
	private int[] kolicinaNamirnicaMeals= new int[8];

	private Transform prosli;
	
	private int pomCount;

	/// <summary>
	/// OnEnable already runs before Start on first activation, so the unlocks repeat here before
	/// each price is written into both label arrays.
	/// </summary>
	void Start () {
		if(LevelKontroler.level>=16)
		{
			OtkljucajPrvo();
		}
		if(LevelKontroler.level>=22)
		{
			OtkljucajDrugo();
		}
		if(LevelKontroler.level>=34)
		{
			OtkljucajTrece();
		}
		for(int i=0;i<ceneHraneMeals.Length;i++)
		{
			ceneProizvoda[i].text=ceneHraneMeals[i].ToString();
			ceneProizvodaIza[i].text=ceneHraneMeals[i].ToString();
		}
	}
	/// <summary>
	/// Hides the first lock and turns its two sprites white; the other two unlock methods do the
	/// same for their own lock and sprite pair.
	/// </summary>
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
	void OtkljucajTrece()
	{
		lock3.SetActive(false);
		sp5.color=Color.white;
		sp6.color=Color.white;
	}
	void OnEnable () {
		if(LevelKontroler.level>=16)
		{
			OtkljucajPrvo();
		}
		if(LevelKontroler.level>=22)
		{
			OtkljucajDrugo();
		}
		if(LevelKontroler.level>=34)
		{
			OtkljucajTrece();
		}
		// Reloads the counts from the key that KupioHranu writes, so the array matches saved state
		// each time the screen opens.
		kolicinaNamirnicaMeals=PlayerPrefsX.GetIntArray("kolicinaNamirnicaMeals",0,8);
	}
	
	void OnDisable () {
		
	}


	
	private void KupioHranu(int kojaHrana)
	{
		kolicinaNamirnicaMeals[kojaHrana]++;
		// Saves the whole array after every single increment.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaMeals",kolicinaNamirnicaMeals);
	}
	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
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
			
			
			// On a miss both raycasts return an empty string, so press and release over nothing
			// still match but reach no branch in KlikNa2DObjekat.
			string idRed2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			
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
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","IdeUShop:DugmeCoins:Frizider4");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","IdeUShop:DugmeCoins:Frizider4");
			}


			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		}
		
		else 	if(imeObjekta=="StrelicaLevoDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			int brSobe=2;
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider",brSobe);
		}
		else 	if(imeObjekta=="StrelicaDesnoDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			int brSobe=4;
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider",brSobe);
		}
		
		
			//HRANE
		else	if(imeObjekta.Contains("Hrana"))
		{
			// Drops the five-letter "Hrana" prefix, e.g. "Hrana6" gives 6. The rest of the name
			// must parse as an int from 0 to 7, since it indexes every item array.
			int kojaHrana= int.Parse(imeObjekta.Substring(5));
			if(kojaHrana==6 || kojaHrana==7)
			{
				if(LevelKontroler.level>=34)
				{
					KupiHranu(kojaHrana);
				}
				else
				{
					// A locked item only plays sound 5 and is not bought.
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",5);
				}
			}
			else
				if(kojaHrana==4 || kojaHrana==5)
			{
				if(LevelKontroler.level>=22)
				{
					KupiHranu(kojaHrana);
				}
				else
				{
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",5);
				}
			}
			else
				if(kojaHrana==2 || kojaHrana==3)
			{
				if(LevelKontroler.level>=16)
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
		// The coin check alone decides. On success the sound plays first, then the item spawns and
		// its count is saved.
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHraneMeals[kojaHrana]))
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
		
		
		
		// Spawns at the matching marker's position with no rotation; the prefab array and the
		// marker array share the price index.
		var HranaZaKupiti= Instantiate( hraneKojePadaju[kojaHrana],hraneZaPozicije[kojaHrana].position,Quaternion.identity);
		
		
		
		HranaZaKupiti.transform.parent=holderZaKupljenuHranu;
		// Placed first so HolderKorpa's restack gives the newest item index 0.
		HranaZaKupiti.transform.SetAsFirstSibling();
		
		prosli=HranaZaKupiti.transform;
		Debug.Log("bacena");
		// Lets the holder trim its children and restack them.
		holderZaKupljenuHranu.SendMessage("DodataHrana");
	}
	
	
	
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		// Casts from HudCamera through the pointer, up to 30 units, against 3D colliders.
		var ray= HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		RaycastHit rayHit;
		
		if( Physics.Raycast( ray,out rayHit,30.0f)    )
		{
			// Handlers compare this name, so object names act as button identifiers.
			return (rayHit.transform.name);
		}
		return(string.Empty);
	}
	
}
