/*
 * Runs the potions shelf. It has the same click, Escape and buying flow as the food shelves but no
 * level locks, so any "Hrana" click goes straight to KupiHranu. Four items are priced from 100 to
 * 450, and counts are saved under "kolicinaNamirnicaPotions". Arrow buttons send UpaliFrizider
 * with 5 or 0. Every purchase spawns a prefab into holderZaKupljenuHranu, which restacks it.
 */
using UnityEngine;

public class Frizider7Potions : MonoBehaviour {
	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	
	/// <summary>
	/// Object name hit on mouse-down; a click needs the same name on release.
	/// </summary>
	private string rez2dKamera;



	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;// u listi su hrane za coins i za money
	
	// coins
	public CoinsKontroler KontrolerNovcica;
	public GameObject notCoinsDijalog;
	
	public TextMesh[] ceneProizvoda;
	public TextMesh[] ceneProizvodaIza;
	
	/// <summary>
	/// Four prices, so the prefab, marker, label and count arrays need at least four entries and
	/// item indices run from 0 to 3.
	/// </summary>
	private int[] ceneHranePotions={100,150,300,450};

	private int[] kolicinaNamirnicaPotions= new int[4];

	private Transform prosli;
	
	private int pomCount;

	/// <summary>
	/// Fills both label sets from the price table; no unlock step is needed.
	/// </summary>
	void Start () {
		for(int i=0;i<ceneHranePotions.Length;i++)
		{
			ceneProizvoda[i].text=ceneHranePotions[i].ToString();
			ceneProizvodaIza[i].text=ceneHranePotions[i].ToString();
		}
	}
	void OnEnable () {

		// Reloads the four saved counts each time the screen is enabled.
		kolicinaNamirnicaPotions=PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
	}
	
	void OnDisable () {
		
	}


	
	private void KupioHranu(int kojaHrana)
	{
		kolicinaNamirnicaPotions[kojaHrana]++;
		// Saves the whole array after each increment.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions",kolicinaNamirnicaPotions);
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
			
			
			string idRed2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			
			// Dragging from one object to another gives different names, so no click fires.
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
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","IdeUShop:DugmeCoins:FriziderPotions");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","IdeUShop:DugmeCoins:FriziderPotions");
			}
			
			
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		}
		
		else 	if(imeObjekta=="StrelicaLevoDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			int brSobe=5;
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider",brSobe);
		}
		else 	if(imeObjekta=="StrelicaDesnoDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			int brSobe=0;
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider",brSobe);
		}
		
		
			//HRANE
		else	if(imeObjekta.Contains("Hrana"))
		{
			// "Hrana2" gives 2; the name must be "Hrana" followed by an int from 0 to 3.
			int kojaHrana= int.Parse(imeObjekta.Substring(5));
			KupiHranu(kojaHrana);
		}
		
	}

	
	private void KupiHranu(int kojaHrana)
	{
		// The coin check alone decides; on failure sound 5 plays and the not-enough-coins dialog
		// opens.
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHranePotions[kojaHrana]))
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
		
		
		
		// Spawns at the marker sharing the item's index, with no rotation.
		var HranaZaKupiti= Instantiate( hraneKojePadaju[kojaHrana],hraneZaPozicije[kojaHrana].position,Quaternion.identity);
		
		
		
		HranaZaKupiti.transform.parent=holderZaKupljenuHranu;
		// First sibling, so HolderKorpa's restack places the newest item at z 0.
		HranaZaKupiti.transform.SetAsFirstSibling();
		
		prosli=HranaZaKupiti.transform;
		Debug.Log("bacena");
		holderZaKupljenuHranu.SendMessage("DodataHrana");
	}
	
	
	
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		var ray= HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		RaycastHit rayHit;
		
		if( Physics.Raycast( ray,out rayHit,30.0f)    )
		{
			// A miss falls through to an empty string, which matches no button.
			return (rayHit.transform.name);
		}
		return(string.Empty);
	}
	
}
