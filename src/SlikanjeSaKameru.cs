/*
 * Shows a live device camera feed on a quad. The user can switch cameras, pause, unpause or reset
 * a model, and saved screenshots are shown back. OnEnable picks a camera index and starts
 * StartCamera, which creates and plays a WebCamTexture, waits until it reports a real size, then
 * scales and rotates SlikaPrava to fit the screen. Update raycasts taps through HudCamera and acts
 * only when press and release hit the same object name. The texture, KameraAktivna and
 * red_brojKamere are shared by the coroutine, Update, SlikaoJe and OnDisable.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;
using System.Collections.Generic;
using System;


public class SlikanjeSaKameru : MonoBehaviour {

	/// <summary>
	/// Static, so one value is shared by all instances; it is true while a press that began on any
	/// HUD object is held, and cleared on release.
	/// </summary>
	public static bool kliknuoNaDugme=false;
	private string rez = string.Empty; 

	public GameObject Tutorijal;
	public GameObject TutorijalSwitch;

	 
	 
	public GameObject interfaceGame;
	private string putanja=string.Empty;
	public Material finalalnaSlikaMat;
	public GameObject finalnaSlikaGame;

	public GameObject switchCameraDugme;
	public GameObject PauseDugme;
	public GameObject UnpauseDugme;


	/// <summary>
	/// Picks index 1 when the device lists two or more cameras, otherwise index 0, and resets the
	/// pause buttons to their unpaused state on each enable.
	/// </summary>
	void OnEnable()
	{
		PauseDugme.SetActive (true);
		UnpauseDugme.SetActive (false);

		WebCamDevice[] devices =WebCamTexture.devices;
		if(devices.Length<2)
		{
			red_brojKamere=0;
		}
		else
		{
			red_brojKamere=1;
		}
		StartCoroutine(StartCamera());
	}
	public Material Slika;


	/// <summary>
	/// TeksturaKamera is null if StartCamera never created it, hence the check before stopping the
	/// feed.
	/// </summary>
	void OnDisable()
	{
		if(TeksturaKamera!=null)
			TeksturaKamera.Stop();
		KameraAktivna=false;
	}

	public Camera HudCamera;

	private bool KameraAktivna;
	private WebCamTexture TeksturaKamera;
	private int red_brojKamere;

	private bool pauza_na_pokretanje_prednje_kamere=true;
	public string deviceName;

	public GameObject SlikaPrava;


	/// <summary>
	/// Runs on enable and after each camera switch, with red_brojKamere already set. The quad stays
	/// hidden until its size is known, so no stretched frame is shown.
	/// </summary>
	IEnumerator StartCamera()
	{
			Resources.UnloadUnusedAssets();

		SlikaPrava.SetActive(false);

		yield return new WaitForSeconds(0.2f);
		yield return new WaitForEndOfFrame();
		WebCamDevice[] devices =WebCamTexture.devices;
		
		yield return new WaitForEndOfFrame();

		//if statement checks for available devices and connected cameras  
				 
		try
		{
			if (WebCamTexture.devices != null)  
			{  
					deviceName = devices[red_brojKamere].name;


			}
			if(devices.Length<2)
			{
				switchCameraDugme.SetActive(false);
			}

			// The texture is requested at screen size, but the device may deliver another size,
			// which is why width and height are read back further down.
			TeksturaKamera = new WebCamTexture (devices[red_brojKamere].name,Screen.width,Screen.height);
			TeksturaKamera.Play ();
			KameraAktivna=true;

				Slika.mainTexture = TeksturaKamera;
				
			
		}catch(Exception e)
		{
					// Any exception while picking or starting the camera is logged and ends the
					// coroutine.
					Debug.Log (e.ToString());
					// No camera to show, so the quad stays hidden.
					yield break;
		}
	

		//sacekaj dok se teksturu ne ukaci
		
		Debug.Log("pre while: "+TeksturaKamera.height);
		// A width of 16 or less is treated as not yet started; the loop waits for the first
		// updated frame before reading pixels.
		if(TeksturaKamera.width<=16)
		{
					while (!TeksturaKamera.didUpdateThisFrame)
					{
						yield return new WaitForEndOfFrame();
						
					}

					Color32[] colors=TeksturaKamera.GetPixels32();
					yield return new WaitForEndOfFrame();
		}

			// A height under 50 is treated as not ready, so the coroutine polls every two frames;
			// the ratios below then use real dimensions rather than startup values.
			while(TeksturaKamera.height<50)
		{
			yield return null;
			yield return null;
			
		}
				Debug.Log("posle while: "+TeksturaKamera.height);

		bool rotiranaSlika=false;
		float odnosKamere;
		//postavljanje podesavanja za kameru  


		if(TeksturaKamera.videoRotationAngle==90||TeksturaKamera.videoRotationAngle==270)
		{
			rotiranaSlika=true;
			odnosKamere=((float)TeksturaKamera.width/TeksturaKamera.height);
		}
		else
		{
			rotiranaSlika=false;
			odnosKamere=((float)TeksturaKamera.height/TeksturaKamera.width);

		}

		float odnosEkrana=(float)Screen.height/Screen.width;

		Debug.Log(" odnosEkrana "+ odnosEkrana);
		Debug.Log(" odnosKamere "+ odnosKamere);

		float pomY;
		float pomX;
		// If the screen is relatively taller than the feed, the height is fixed at 6.7 and the
		// width follows the feed ratio; otherwise the width is fixed from the screen ratio and the
		// height follows. Example: an unrotated 1280x720 feed gives odnosKamere 0.5625, and a
		// 1080x1920 screen gives about 1.78, so pomY is 6.7 and pomX is 6.7*720/1280 ≈ 3.77.
		if (odnosEkrana>odnosKamere)
		{
			//kacim po Y
			Debug.Log(" odnosEkrana>odnosKamere YFIX");
			pomY=6.7f;

			if(rotiranaSlika)
			{
				
			pomX=pomY*TeksturaKamera.width/TeksturaKamera.height;
			Debug.Log("Rotirana slika "+pomX);
			}
			else
			{
			pomX=pomY*TeksturaKamera.height/TeksturaKamera.width;
			Debug.Log("Nije Rotirana slika "+pomX);

			}

		}
		else
		{
			//kacim po X
				Debug.Log(" odnosEkrana<odnosKamere XFIX");
			pomX=6.7f*Screen.height/Screen.width;
			if(rotiranaSlika)
			{
				
			pomY=pomX*TeksturaKamera.height/TeksturaKamera.width;
			Debug.Log("Rotirana slika "+pomY);
			}
			else
			{
			pomY=pomX*TeksturaKamera.width/TeksturaKamera.height;
			Debug.Log("NIJE Rotirana slika "+pomY);

			}
					

		}

				SlikaPrava.SetActive(true);

		
		Debug.Log(TeksturaKamera.videoRotationAngle);

		// Rear cameras get a negative Y scale, which flips the quad vertically, while the front
		// camera keeps a positive one. Both turn the quad by the negative of videoRotationAngle to
		// counter the reported rotation.
		if(!devices[red_brojKamere].isFrontFacing)
			{
				SlikaPrava.transform.localRotation=Quaternion.Euler (8.319f, 8.800034f, -TeksturaKamera.videoRotationAngle);
				
				SlikaPrava.transform.localScale=new Vector3(pomX,-pomY,1);

			Debug.Log("Zadnja Kamera "+pomX+" "+ -pomY);
			Debug.Log("SlikaPrava "+SlikaPrava.transform.localScale);

			}
			else
			{
				Debug.Log("Prednja Kamera");

				SlikaPrava.transform.localRotation=Quaternion.Euler (8.319f, 8.800034f, -TeksturaKamera.videoRotationAngle);
				
				SlikaPrava.transform.localScale=new Vector3(pomX,pomY,1);
				Debug.Log("Prednja Kamera "+pomX+" "+ pomY);
			Debug.Log("SlikaPrava "+SlikaPrava.transform.localScale);

			}

	}

	/// <summary>
	/// Delegates the photo to the object named ScreenshotKontroler through SendMessage;
	/// GameObject.Find returns null if that object is absent, and the call then throws.
	/// </summary>
	void ZavshiSlikanje()
	{
			GameObject.Find("ScreenshotKontroler").SendMessage("Slikaj");
	}

	/// <summary>
	/// The flag makes the feed stop only once, even if this is called repeatedly.
	/// </summary>
	public void SlikaoJe()
	{
				if(KameraAktivna)
		{
			KameraAktivna=false;
			TeksturaKamera.Stop();
		}
	}

		IEnumerator ScreenShot()
	{	
				interfaceGame.SetActive (false);

		int brojka;
		// The stored counter is advanced past any file already on disk, so numbers are not reused.
		// Example: a stored value of 3 with Photo04 and Photo05 present ends at 6, and 6 is saved.
		if(PlayerPrefs.HasKey("brojka"))
		{
			brojka=PlayerPrefs.GetInt("brojka");
		} 
		else
		{
			brojka=0;
		}

		brojka++;		

		                      while (System.IO.File.Exists(Application.persistentDataPath + "/TalkingPinockio/Photo0" + brojka.ToString() + ".png"))
                      {
                              brojka++;
                      }

                      PlayerPrefs.SetInt("brojka", brojka);
               

		putanja=Application.persistentDataPath+"/TalkingPinockio/Photo0"+brojka.ToString()+".png"; 
		Debug.Log (putanja);
	

		yield return new WaitForFixedUpdate();
				Resources.UnloadUnusedAssets();

			// Screens narrower than 800 pixels are captured at double size, passing 2 as the
			// supersize factor.
			if(Screen.width<800)
			{
			    Application.CaptureScreenshot("/TalkingPinockio/Photo0"+brojka.ToString()+".png",2);

			}
			else
			{
			    Application.CaptureScreenshot("/TalkingPinockio/Photo0"+brojka.ToString()+".png",1);

			}

			// The capture is written after this call returns, so the coroutine polls for the file
			// and then waits a further 0.3 s before reading it.
			while(!System.IO.File.Exists(putanja))
			{
				yield return null;
				yield return null;
			}

			yield return new WaitForSeconds(0.3f);

			QualitySettings.antiAliasing=2;

			string put=String.Empty;
			
			put=Application.persistentDataPath+"/TalkingPinockio/Photo0"+brojka.ToString()+".png"; 


			Texture2D tex=null;
			
			if(System.IO.File.Exists(put))
			{
				//variabla je potrebna da bi slika dobila tu velicinu          
			
				byte[] fileData = System.IO.File.ReadAllBytes(put);

				// The 2x2 size is only a placeholder, because LoadImage resizes the texture to the
				// PNG's own dimensions.
				tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
				tex.LoadImage(fileData);
			int sirina=tex.width;
			int visina=tex.height;
			float odnos=(float)sirina/visina;
			// The height is fixed at 10 and the width is scaled by the aspect ratio. Example: a
			// 1080x1920 capture gives odnos 0.5625 and a scale of 5.625 by 10.
			finalnaSlikaGame.transform.localScale=new Vector3(10*odnos,10,0.1f);

			 finalalnaSlikaMat.mainTexture=tex;
				finalnaSlikaGame.SetActive(true);
			}
			else
			{
					finalnaSlikaGame.SetActive(false);

			}
			interfaceGame.SetActive (true);

			// Only after the preview is set does it ask the screen-flow controller to show the
			// sharing view.
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("upaliShareSlike");
	}



	void Start()
	{
            // Creates the photo folder that ScreenShot checks and writes into.
            if (!System.IO.Directory.Exists(Application.persistentDataPath + "/TalkingPinockio"))
            {
                    System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/TalkingPinockio");
            }
        }

	private void AnimateButton(string ime,bool pritisnuto)
	{
			// Only names containing "Dugme" are animated, so an empty name from a missed raycast
			// skips the lookup.
			if(ime.Contains("Dugme"))
        if(GameObject.Find(ime).GetComponent<Animator>()!=null)
		{
			GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo",pritisnuto);
		}
	
	}
	   void Update () {
	    if (Input.GetKeyUp(KeyCode.Escape))
                {

				// The back key stops the feed and returns to the previous room, except while the
				// static flag on Komunikacija is set.
				if(!Komunikacija.Chartboost)
				{
						if(TeksturaKamera!=null)
							TeksturaKamera.Stop();
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
				}
	    }

	  if(Input.GetMouseButtonDown(0))
		{
				// rez holds the name under the press; on release a button acts only if the same
				// name is hit again, so dragging off a button cancels it.
				rez = RaycastFunct2DCamera (Input.mousePosition);
			AnimateButton(rez,true);

			if(rez!=string.Empty)
			{
				kliknuoNaDugme=true;
			}
				
		}
		else if(Input.GetMouseButtonUp(0))
		{
			kliknuoNaDugme=false;
			string rez2=RaycastFunct2DCamera(Input.mousePosition);
			AnimateButton(rez,false);
			if(rez==rez2)
			{
				// Flips the index between 0 and 1 and reruns StartCamera, which builds a new
				// texture for that device.
				if(rez2=="SwitchCameraDugme")
				{
						GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
					TeksturaKamera.Stop();
					if(red_brojKamere==0)
					{
						red_brojKamere=1;
					}
					else
					{
						red_brojKamere=0;
					}
						StartCoroutine(StartCamera());

				}
				else if(rez2=="DonePhotoDugme")
				{
											GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",4);

					  ZavshiSlikanje();
				}
				else if(rez2=="BackDugme")
				{
										GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
				if(TeksturaKamera!=null)
					TeksturaKamera.Stop();
					  GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
				}
				else if(rez2=="HelpDugme")
				{
										GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
					Tutorijal.SetActive(true);
					TutorijalSwitch.SetActive(true);
				}
				else if(rez2=="Tutorijal")
				{
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
					
					Tutorijal.SetActive(false);
					TutorijalSwitch.SetActive(false);
					
				
				}
				else if(rez2=="PauseDugme")
				{
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
					
				// Pause and Unpause swap which of the two buttons is visible, and send ZakociModel
				// or OtkociModel to KontrolaModela.
				PauseDugme.SetActive(false);
				UnpauseDugme.SetActive(true);
				GameObject.Find("KontrolaModela").SendMessage("ZakociModel");

				
				}
				else if(rez2=="UnpauseDugme")
				{
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
					
				PauseDugme.SetActive(true);
				UnpauseDugme.SetActive(false);
				GameObject.Find("KontrolaModela").SendMessage("OtkociModel");

				

				}
				else if(rez2=="ResetDugme")
				{
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
					
				GameObject.Find("KontrolaModela").SendMessage("ResetujModel");

					
				
				}
			}


		}

		
		}
	

	
	//GUI2d
	 private string RaycastFunct2DCamera(Vector3 tach) {
        
     
		RaycastHit hit; 
		// The screen point is moved 4.71 along z before the ray is built; the first hit within 30
		// units gives its object's name, and a miss gives an empty string.
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.710f);
		if (Physics.Raycast (ray,out hit, 30.0f))
		{	
				return hit.transform.name;
				
						
		}
		return string.Empty; 
	
	}
}
