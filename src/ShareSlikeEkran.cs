/*
 * Runs a photo gallery over files named Photo0<n>.igo in the "My Talking Pinocchio" folder under
 * persistentDataPath, where n runs from 0 up to the PlayerPrefs value "brojka". Two picture
 * objects, each with its own material, take turns: each arrow step loads the next photo into the
 * one not on screen, flips prikazanPrimarni, and fires both animators so the pictures slide.
 * Browsing wraps around at both ends, and ProveriKolikoSlikaIma hides the arrows or leaves the
 * screen when too few files remain. Delete and share buttons act on trenutnoPrikazan, and messages
 * go to scene objects found by name. SkalirajPredefinisanu, ScrenShoot and CombineTextures run in
 * that order to lay predefinisanaTekstura over the current photo and write the result as a new
 * timestamped file.
 */
using UnityEngine;
using System.IO;

public class ShareSlikeEkran : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	private int brojka;
	public Material matGlavni;
	public Material matGlavni2;
	public Animator anim1Slika;
	public Animator anim2Slika;
	public GameObject slika;
	public GameObject slika2;

	private Texture2D pomocna;

	/// <summary>
	/// Index n of the photo on screen; delete and the share buttons build their file path from it.
	/// </summary>
	private int trenutnoPrikazan;
	/// <summary>
	/// True when slika (matGlavni) is on screen; the next photo is always loaded into the other
	/// picture.
	/// </summary>
	private bool prikazanPrimarni=true;
	public GameObject StrelicaLevo;
	public GameObject StrelicaDesno;
	public GameObject EkranSaSlikama;

	public Texture2D predefinisanaTekstura;
	string putanjaZaSerovanje=string.Empty;

	void OnEnable () {
		prikazanPrimarni=true;
		// The search starts one below brojka and walks down, so the newest file under that index
		// goes into slika2; trenutnoPrikazan stays at brojka.
		brojka=PlayerPrefs.GetInt("brojka");
		trenutnoPrikazan=brojka;
		int najvece=brojka;
		string putanja=string.Empty;
		bool nasao=false;
		for(int q=brojka-1;!nasao && q>-1;q--)
		{
			string imeFajla=Application.persistentDataPath + "/My Talking Pinocchio/" + "Photo0"+q.ToString()+".igo";
			if(File.Exists(imeFajla))
			{
				nasao=true;
				najvece=q;
				putanja=imeFajla;
			}
		}
		if(nasao)
		{
			PromeniMaterijal(putanja,false);
			StrelicaLevo.SetActive(true);
			StrelicaDesno.SetActive(true);
		}
		else 
		{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
		Resources.UnloadUnusedAssets();
	}

	void ProveriKolikoSlikaIma()
	{
		Resources.UnloadUnusedAssets();
		int brojka=PlayerPrefs.GetInt("brojka");
		int brojacSlika=0;
		// Counts every index from brojka down to 0, so gaps from deleted photos are skipped.
		for(int q=brojka;q>-1;q--)
		{
			string imeFajla=Application.persistentDataPath + "/My Talking Pinocchio/" + "Photo0"+q.ToString()+".igo";
			if(File.Exists(imeFajla))
			{
				brojacSlika++;
			}
		}
		// With one photo left there is nothing to browse to, and with none the screen goes back to
		// the previous room.
		if(brojacSlika<2)
		{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
		if(brojacSlika==0)
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}
	}

	private void PromeniMaterijal(string putanjaNew,bool primarni)
	{
		Texture2D tex=null;
		byte[] fileData;
		fileData=File.ReadAllBytes(putanjaNew);
		// The 2x2 size is a placeholder; LoadImage replaces it with the size of the stored image.
		tex=new Texture2D(2,2,TextureFormat.ARGB32,false);
		tex.LoadImage(fileData);
		int LoadedTextureWidth = tex.width;
		int LoadedTextureheight = tex.height;
		// Height stays at 6 units and width follows the image ratio; example: a 1920x1080 photo
		// gives odnos 1.78 and a width of about 10.7.
		float odnos=(float)LoadedTextureWidth/LoadedTextureheight;
		if(primarni==true)
		{
			Debug.Log("postavlja na primarni: "+putanjaNew);
			slika.transform.localScale=new Vector3(6*odnos,6,0.1f);
			matGlavni.mainTexture=tex;

		}
		else 
		{
			Debug.Log("postavlja na sekundardni: "+putanjaNew);
			slika2.transform.localScale=new Vector3(6*odnos,6,0.1f);
			matGlavni2.mainTexture=tex;
		}
		Resources.UnloadUnusedAssets();
	}

	private void PomeriLevo()
	{
		int najvece=trenutnoPrikazan;
		string putanja=string.Empty;
		bool nasao=false;
		// Looks for the nearest lower index that has a file.
		for(int q=trenutnoPrikazan-1;!nasao && q>-1;q--)
		{
			string imeFajla=Application.persistentDataPath + "/My Talking Pinocchio/" + "Photo0"+q.ToString()+".igo";
			if(File.Exists(imeFajla))
			{
				nasao=true;
				najvece=q;
				putanja=imeFajla;
			}
		}
		if(nasao)
		{
			trenutnoPrikazan=najvece;
			PromeniMaterijal(putanja,!prikazanPrimarni);
		}
		else 
		{
			int poslednje=brojka;
			string poslednjiKomad=string.Empty;
			bool nasaoPoslednje=false;
			// Wrap-around: with files 1, 3 and 5, brojka 5 and photo 1 on screen, no lower file
			// exists, so the search from 5 downward picks 5.
			for(int q=brojka;!nasaoPoslednje && q>-1;q--)
			{
				string imeFajla=Application.persistentDataPath + "/My Talking Pinocchio/" + "Photo0"+q.ToString()+".igo";
				if(File.Exists(imeFajla)&&q!=trenutnoPrikazan)
				{
					nasaoPoslednje=true;
					poslednje=q;
					poslednjiKomad=imeFajla;
				}
			}
			if(nasaoPoslednje)
			{
				nasao=true;
				trenutnoPrikazan=poslednje;
				PromeniMaterijal(poslednjiKomad,!prikazanPrimarni);
			}
			else 
			{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		// The shown picture and the animations switch only when some other photo was loaded.
		if(nasao)
		{
			prikazanPrimarni=!prikazanPrimarni;
			anim1Slika.SetTrigger("idiLevo");
			anim2Slika.SetTrigger("idiLevo");
		}

		ProveriKolikoSlikaIma();
	}
	private void PomeriDesno()
	{
		int sledece=trenutnoPrikazan;
		string putanja=string.Empty;
		bool nasao=false;
		// Looks for the nearest higher index up to brojka; if none exists, the search below wraps
		// to the lowest existing index.
		for(int q=trenutnoPrikazan+1;!nasao && q<brojka+1;q++)
		{
			string imeFajla=Application.persistentDataPath + "/My Talking Pinocchio/" + "Photo0"+q.ToString()+".igo";
			if(File.Exists(imeFajla))
			{
				nasao=true;
				sledece=q;
				putanja=imeFajla;
			}
		}
		if(nasao)
		{
			trenutnoPrikazan=sledece;
			PromeniMaterijal(putanja,!prikazanPrimarni);
		}
		else 
		{
			int najmanje=0;
			string najmanjiKomad=string.Empty;
			bool nasaoNajmanje=false;
			for(int q=0;!nasaoNajmanje && q<brojka+1;q++)
			{
				string imeFajla=Application.persistentDataPath + "/My Talking Pinocchio/" + "Photo0"+q.ToString()+".igo";
				if(File.Exists(imeFajla)&& q!=trenutnoPrikazan)
				{
					nasaoNajmanje=true;
					najmanje=q;
					najmanjiKomad=imeFajla;
				}
			}
			if(nasaoNajmanje)
			{
				nasao=true;
				trenutnoPrikazan=najmanje;
				PromeniMaterijal(najmanjiKomad,!prikazanPrimarni);
			}
			else 
			{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		if(nasao)
		{
			prikazanPrimarni=!prikazanPrimarni;
			anim1Slika.SetTrigger("idiDesno");
			anim2Slika.SetTrigger("idiDesno");
		}
		ProveriKolikoSlikaIma();
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape)) 
		{
			
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else 
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
			}
		}

		if(Input.GetMouseButtonDown(0)) 
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string temp=RaycastFunct2DCamera(Input.mousePosition);
			// Unlike the settings screen there is no time limit; press and release on the same
			// object is enough, and a press and release that both miss give empty names that match
			// no button.
			if(rez2dKamera==temp)
			{
				KlikNa2DObjekat(temp);
			}
			
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta=="StrelicaLevoDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			PomeriLevo();
		}
		else if(imeObjekta=="StrelicaDesnoDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			PomeriDesno();
		}
		else if(imeObjekta=="xDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}
		else if(imeObjekta=="DeleteDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			// After the file is deleted, PomeriLevo shows a neighbour, and its call to
			// ProveriKolikoSlikaIma leaves the screen if this was the last photo.
			System.IO.File.Delete(Application.persistentDataPath + "/My Talking Pinocchio/" + "Photo0"+trenutnoPrikazan.ToString() + ".igo");
			PomeriLevo();
		}
		else if(imeObjekta=="ShareFBDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			// Each share button sends only the file path; Komunikacija reads the image itself.
			string putanjaKomada=Application.persistentDataPath + "/My Talking Pinocchio/" + "Photo0"+trenutnoPrikazan.ToString() + ".igo";
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("ShareSlikeFB",putanjaKomada);
			}

		}
		else if(imeObjekta=="ShareTWDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			string putanjaKomada=Application.persistentDataPath + "/My Talking Pinocchio/" + "Photo0"+trenutnoPrikazan.ToString() + ".igo";
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("ShareSlikeTW",putanjaKomada);
			}
		}

		else if(imeObjekta=="ShareINDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			string putanjaKomada=Application.persistentDataPath + "/My Talking Pinocchio/" + "Photo0"+trenutnoPrikazan.ToString() + ".igo";
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("ShareSlikeIN",putanjaKomada);
			}
		}
		else if(imeObjekta=="ShareDefaulDugme") 
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			string putanjaKomada=Application.persistentDataPath + "/My Talking Pinocchio/" + "Photo0"+trenutnoPrikazan.ToString() + ".igo";
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("ShareSlikeDefault",putanjaKomada);
			}
		}
	}
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+new Vector3(0,0,4.71f));

		if( Physics.Raycast( ray,out hit, 30f )) 
		{
			
			return hit.transform.name;

		}
		return string.Empty;
	}
	
	/// <summary>
	/// Scales the overlay to the given width and keeps its ratio; example: 1000x500 scaled to 720
	/// gives a height of 360.
	/// </summary>
	void SkalirajPredefinisanu(int novaSirina)
	{
		Debug.Log("Sirina ekrana je: "+novaSirina);
		//koliko moram da promenim prvo
		float odnos=(float)predefinisanaTekstura.height/predefinisanaTekstura.width;
		float novaVisina=odnos*novaSirina;

		if(predefinisanaTekstura.width!=novaSirina)
		{
			Debug.Log("skalira predefinisanu ");
			TextureScale.Bilinear(predefinisanaTekstura,novaSirina ,(int)novaVisina);
		}
		ScrenShoot();
	}
	void ScrenShoot()
	{
		string putanjaKomada=Application.persistentDataPath + "/My Talking Pinocchio/" + "Photo0"+trenutnoPrikazan.ToString() + ".igo";
		Texture2D struja=null;
		byte[] fileData;		
		fileData=File.ReadAllBytes(putanjaKomada);
		// The screen size given here is replaced by the image size when LoadImage runs;
		// CombineTextures uses Screen.width as the row stride, so it needs a photo exactly the
		// size of the screen.
		struja=new Texture2D(Screen.width,Screen.height,TextureFormat.ARGB32,false);
		struja.LoadImage(fileData);
		struja.Apply();
		CombineTextures(predefinisanaTekstura,struja);
	}
	void CombineTextures(Texture2D predefinisana,Texture2D screen)
	{
		Debug.Log("CombineTextures");
		int xCoord=0;
		Texture2D gotovaSlika=new Texture2D(Screen.width,Screen.height,TextureFormat.ARGB32,true);
		// With integer division, the row offset H/2 - h/2 + yCoordPode comes out as 0 whenever H
		// and h are both even (example: H=1280, h=360 gives 640 - 180 - 460 = 0), so the overlay
		// starts at the bottom row; the column offset W/2 - w/2 centres it across.
		int yCoordPode=-((gotovaSlika.height-predefinisana.height)/2);
		Debug.Log(" "+yCoordPode);
		Color[] pixelsIzStruje=screen.GetPixels();
		Color[] pixelsIzPred=predefinisana.GetPixels();
		Color gasenje=new Color(0.3f,0.3f,0.3f,1f);
		for(int y=0;y<predefinisana.height;y++){
			for(int q=0;q<predefinisana.width;q++){
				// Where the overlay is not fully opaque, the photo pixel is lightened by adding
				// 0.3 to each colour channel; opaque overlay pixels replace the photo pixel.
				if(pixelsIzPred[q+y*predefinisana.width].a<1){
					pixelsIzStruje[gotovaSlika.width/2-predefinisana.width/2+xCoord+q+gotovaSlika.width*(gotovaSlika.height/2-predefinisana.height/2+yCoordPode+y)]=gasenje+pixelsIzStruje[gotovaSlika.width/2-predefinisana.width/2+xCoord+q+gotovaSlika.width*(gotovaSlika.height/2-predefinisana.height/2+yCoordPode+y)];
				}
				else 
				{
					pixelsIzStruje[gotovaSlika.width/2-predefinisana.width/2+xCoord+q+gotovaSlika.width*(gotovaSlika.height/2-predefinisana.height/2+yCoordPode+y)]=pixelsIzPred[q+y*predefinisana.width];
				}
			}
		}
		gotovaSlika.SetPixels(pixelsIzStruje);
		gotovaSlika.Apply();
		byte[] pngData=gotovaSlika.EncodeToPNG();
		// The file name comes from the current time down to the second, so two runs in the same
		// second write to the same path; putanjaZaSerovanje keeps that path.
		string putanja=Path.Combine(Application.persistentDataPath + "/My Talking Pinocchio/",System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".igo");
		Debug.Log(putanja);

		File.WriteAllBytes(putanja,pngData);
		putanjaZaSerovanje=putanja;
	}
}
