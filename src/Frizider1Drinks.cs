/*
 * Runs a fridge screen that sells eight drinks and shows their prices. Items 4–5 unlock from level
 * 10 and items 6–7 from level 25. Update pairs each press with its release and passes the hit
 * object's name to KlikNa2DObjekat, which checks the level and calls KupiHranu. A paid purchase
 * spawns the item under the holder and adds one to its count, saved in PlayerPrefsX under
 * "kolicinaNamirnicaDrinks".
 */
using UnityEngine;

public class Frizider1Drinks : MonoBehaviour {


	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	private string rez2dKamera;

	public Transform[] hraneZaPozicije;

	public GameObject[] hraneKojePadaju;

	public CoinsKontroler KontrolerNovcica;



	public GameObject notCoinsDijalog;

	/// <summary>
	/// Price per item index 0–7. Start writes each price into both TextMesh arrays, so each array
	/// needs at least eight entries.
	/// </summary>
	private int[] ceneHraneDrinks=new int[]{3,3,5,5,7,7,10,10};
	public TextMesh[] ceneProizvoda;
	public TextMesh[] ceneProizvodaIza;

	public GameObject lock1;
	public GameObject lock2;
	public SpriteRenderer sp1;
	public SpriteRenderer sp2;
	public SpriteRenderer sp3;
	public SpriteRenderer sp4;

	/// <summary>
	/// Bought count per item. It is reloaded on every enable and saved back after each purchase.
	/// </summary>
	int[] kolicinaNamirnicaDrinks =new int[8];
	
	void Start () {


		if(LevelKontroler.level>=10){

			OtkljucajPrvo();
		}

		if(LevelKontroler.level>=25){
			
			OtkljucajDrugo();
		}



		for(int i=0;i<ceneHraneDrinks.Length;i++){
			ceneProizvoda[i].text=ceneHraneDrinks[i].ToString();
			ceneProizvodaIza[i].text=ceneHraneDrinks[i].ToString();
		}

	}

	void OtkljucajPrvo(){


		lock1.SetActive(false);
		sp1.color=Color.white;
		sp2.color=Color.white;
		
	}

	void OtkljucajDrugo(){


		lock2.SetActive(false);
		sp3.color=Color.white;
		sp4.color=Color.white;
		
	}



/// <summary>
/// Runs each time the screen is shown, so any unlock reached since the last visit appears. Counts
/// are reloaded here and default to eight zeros.
/// </summary>
void OnEnable () {

		if(LevelKontroler.level>=10){
			

			OtkljucajPrvo();
		}

		if(LevelKontroler.level>=25){
			
		
			OtkljucajDrugo();

		}

	kolicinaNamirnicaDrinks =PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks",0,8);
	}
	void OnDisable () {
		Debug.Log("gasi frizider");
		
	}
	/// <summary>
	/// Every case does the same thing: it adds one to that item's count and saves the whole array.
	/// An index outside 0–7 matches no case and changes nothing.
	/// </summary>
	private void KupioHranu(int kojaHrana){
		
		switch(kojaHrana){
			
		case 0:
			
			kolicinaNamirnicaDrinks[kojaHrana]++;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks",kolicinaNamirnicaDrinks);
			break;
			
		case 1:
			kolicinaNamirnicaDrinks[kojaHrana]++;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks",kolicinaNamirnicaDrinks);
			break;
			
		case 2:
			kolicinaNamirnicaDrinks[kojaHrana]++;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks",kolicinaNamirnicaDrinks);
			break;
			
		case 3:
			kolicinaNamirnicaDrinks[kojaHrana]++;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks",kolicinaNamirnicaDrinks);
			break;
			
			
		case 4:
			kolicinaNamirnicaDrinks[kojaHrana]++;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks",kolicinaNamirnicaDrinks);
			break;
			
			
		case 5:
			kolicinaNamirnicaDrinks[kojaHrana]++;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks",kolicinaNamirnicaDrinks);
			break;
			
		case 6:
			kolicinaNamirnicaDrinks[kojaHrana]++;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks",kolicinaNamirnicaDrinks);
			break;
			
			
		case 7:
			kolicinaNamirnicaDrinks[kojaHrana]++;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks",kolicinaNamirnicaDrinks);
			break;
			
			
			
		}
		
	}
	void Update () {
		
		
		
		
		
		// Escape first closes the ad when Komunikacija.Chartboost is set. Otherwise it returns to
		// the previous room, unless the not-enough-coins dialog is open.
		if (Input.GetKeyUp(KeyCode.Escape))
		{if(Komunikacija.Chartboost){
			
			GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			
			
		}else{
			
			
		if(!notCoinsDijalog.activeInHierarchy){
			
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
				
	}
		}}
		// A tap counts only when the press and the release hit objects of the same name. If both
		// miss, both names are empty, and an empty name matches no branch.
		if (Input.GetMouseButtonDown(0)) { 
			
			rez2dKamera= RaycastFunct2DCamera (Input.mousePosition);
			
		}
		else if (Input.GetMouseButtonUp (0)) { 
			string rez3 = RaycastFunct2DCamera (Input.mousePosition);
			
			
			if(rez2dKamera==rez3){
				
				KlikNa2DObjekat (rez3);
				
			}
			
		}
		
	}
	void KlikNa2DObjekat(string imeObjekta){



		Debug.Log("klik na "+imeObjekta);


		if(imeObjekta=="xDugme"){
			
			
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
			
		}else if(imeObjekta=="CoinsHolderDugme"){
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);

			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "IdeUShop:DugmeCoins:Frizider1");
				GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "IdeUShop:DugmeCoins:Frizider1");
}

			
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
			
			
		}else if(imeObjekta=="StrelicaLevoDugme"){
			
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			
			
			// The left arrow asks for fridge 6 and the right arrow for fridge 1.
			int sobaJe=6;
			
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider",sobaJe);
			
		}else if(imeObjekta=="StrelicaDesnoDugme"){
			
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			
			
			int sobaJe=1;
			
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider",sobaJe);
			
		}else if(imeObjekta.Contains("Hrana")){
			
			
			// Item names are "Hrana" followed by the index, so "Hrana5" gives 5.
			int kojaHrana=int.Parse(imeObjekta.Substring(5));
			
			// A locked item plays sound 5 and buys nothing. Items 0–3 are always offered.
			if(kojaHrana==6 || kojaHrana ==7 ){
				
				if(LevelKontroler.level>=25){
				KupiHranu(kojaHrana);

				}else{
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",5);
					}
				
			}else if(kojaHrana==4 || kojaHrana ==5 ){
				
				if(LevelKontroler.level>=10){
				
				KupiHranu(kojaHrana);
				
				}else{
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",5);
				}
				
			}else{
				
				
				KupiHranu(kojaHrana);
			}
			
			
		}
		
		
		
		
	}
	
	private void KupiHranu(int kojaHrana){
		
		
		// The coin controller decides whether the price is affordable. On true, the item is
		// spawned and then counted; otherwise the not-enough-coins dialog opens.
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHraneDrinks[kojaHrana])){
			
			GameObject.Find("ZvuciSve").SendMessage("PrekiniPaPustiZvuk",10);
			
			InstancirajHranu(kojaHrana);
			
			KupioHranu(kojaHrana);
			
		}else{
	
			
			
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",5);
			
			Debug.Log("prikazi not enought coins");
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliNotEnoughCoinsDijalog");
			
			
		}
		
	}
	
	private void InstancirajHranu(int kojaHrana){
		
		// Spawns the item at its shelf position and makes it the holder's first child. The holder
		// then receives DodataHrana with the new transform.
		GameObject hrana =Instantiate(hraneKojePadaju[kojaHrana], hraneZaPozicije[kojaHrana].position,Quaternion.identity);
		
		hrana.transform.parent=holderZaKupljenuHranu;
		hrana.transform.SetAsFirstSibling();
		
		
		holderZaKupljenuHranu.SendMessage("DodataHrana",hrana.transform);
		
	}
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		// Casts up to 30 units from the HUD camera through the pointer. It returns the hit
		// transform's name, or an empty string on a miss.
		Ray ray = HudCamera.ScreenPointToRay(tach+(Vector3.forward*4.71f ));
		if (Physics.Raycast(ray,out hit,30f)){
			
			return hit.transform.name;
		}else {
			
			return string.Empty;
		}	
		
	}
}
