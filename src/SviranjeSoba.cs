/*
 * Runs a multi-touch piano. Each touch that begins on, or slides onto, an object named "Nota" plus
 * a number plays that AudioSource, emits particles and briefly stops and restarts the avatar
 * animation. Per-finger state lives in three ten-slot arrays that Update rebuilds each frame to
 * decide which keys are drawn pressed. While the object is enabled, a repeating invoke grants a
 * reward 25 s after enabling and then every 30 s; disabling cancels it and returns the avatar to
 * idle.
 */
using UnityEngine;
using System.Collections;

public class SviranjeSoba : MonoBehaviour {

	private string rez;
	public Camera HudCamera;

	public Animator AvatarAnim;


    public AudioSource[] Note;

    /// <summary>
    /// pomNote maps a finger id to its note, or -1. pomTouches lists this frame's finger ids by
    /// touch index, with -2 when unused. pomZaPrepisivanje marks live finger ids with 11 and all
    /// others with -3.
    /// </summary>
    private int[] pomNote;
    private int[] pomTouches;
    private float duzineNota;
    private int []pomZaPrepisivanje;

	public GameObject klavirGame;

	public KontrolaAnimacijaAvatara kontrolaAnimacija;

	public Gradient gradientPar;
	public ParticleSystem parLevo;
	public ParticleSystem parDesno;
	public Transform HolderPiano;
	public GameObject []NoteNeaktivne;
	public GameObject []NoteAktivne;
	public GameObject DugmiciGlavni;
	public GameObject coinReward;

	public GameObject zvezdiceReward;
	

	void DodajNovcic()
	{
		StartCoroutine("DodavanjeNovcica");
	}

	/// <summary>
	/// Shows the coin, waits half a second, spawns the star effect, then sends messages adding 3
	/// coins and 5 energy.
	/// </summary>
	IEnumerator DodavanjeNovcica()
	{
		coinReward.SetActive(true);
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",51);
		yield return new WaitForSeconds(0.5f);
		Instantiate(zvezdiceReward);

		coinReward.SetActive(false);

		GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina",3);
		GameObject.Find("EnergyKontroler").SendMessage("DodajEnergijuDnevna",5);

	}
	
	void OnEnable()
    {
	    // Cancelling first stops a re-enable from stacking a second repeating timer.
	    CancelInvoke("DodajNovcic");
		InvokeRepeating("DodajNovcic",25,30);

				kontrolaAnimacija.ZaustaviCekanje();
				
				AvatarAnim.SetInteger("BrojAnimacije",55);
				StartCoroutine("cekajMalo");
    }

	IEnumerator cekajMalo()
	{
		yield return new WaitForSeconds(0.1f);
		AvatarAnim.StartPlayback();

	}
	
	void OnDisable()
	{
		CancelInvoke("DodajNovcic");

		klavirGame.SetActive(true);
		AvatarAnim.StopPlayback();
		
		kontrolaAnimacija.PustiIdle("klavir");
	}
	void Start () {
		
		PodesiScale();
		

         pomNote = new int[10]; // holds the iTouch mapping for each note
         pomTouches = new int[10];
         pomZaPrepisivanje = new int[10];

            for (int i = 0; i < 10; i++)
            {
                pomNote[i] = -1;
                pomTouches[i] = -2;
                pomZaPrepisivanje[i] = -3;

            }
 
			
	}

	/// <summary>
	/// Scales the piano by the screen aspect relative to 9:16. Example: 1080x1920 gives
	/// 0.5625/0.5625 = 1, while 1536x2048 gives 0.75/0.5625 ≈ 1.33.
	/// </summary>
	private void PodesiScale()
	{
		float sirina=Screen.width;
		float visina=Screen.height;

		float pomocna=sirina/visina;
		float pomocna1=9f/16;
		
		float pomocna2=pomocna/pomocna1;

		
		HolderPiano.transform.localScale=new Vector3(pomocna2,pomocna2,1);
	}

	public void PustiNotu(int nota)
	{
		// nota is 1-based, so key 1 plays Note[0]. Stopping before playing restarts a key that is
		// already sounding.
		Note[nota-1].Stop();

		Note[nota - 1].Play();

         // Restarting the coroutine on every note resets its 0.3 s wait, so rapid notes keep the
         // avatar stopped until 0.3 s after the last one.
         StopCoroutine("CekajAnim");

         StartCoroutine("CekajAnim");
         
				parLevo.startColor=gradientPar.Evaluate(Random.Range(0, 1.0f));
				parDesno.startColor=gradientPar.Evaluate(Random.Range(0, 1.0f));
				parLevo.Emit(1);
				parDesno.Emit(1);

								
	}
	


	IEnumerator CekajAnim()
	{
		AvatarAnim.StopPlayback();

 	yield return new WaitForSeconds(0.3f);
		AvatarAnim.StartPlayback();

	}
	void Update () {
	
///android back button
	    if (Input.GetKeyUp(KeyCode.Escape))
                {

				if(Komunikacija.Chartboost)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
				else
				{
					
					  GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuDnevnu");
				}
                        
                }


		    for(int i=0;i<Input.touchCount;i++)
		    {

                // get the fingerId
                int fingerId =Input.GetTouch(i).fingerId;
                pomTouches[i] = fingerId;

                // check for begining of the touch
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    // raycast to look for notes
                    rez = RaycastFunct(Input.GetTouch(i).position);
                    // check to see if a predefined note has been touched
                    if (rez.Contains("Nota"))
                    {
                        // get some info on the note
                        // Key names are "Nota" followed by the number, for example "Nota7" gives
                        // 7. Parse throws if the rest is not a number.
                        int ton = System.Int32.Parse(rez.Substring(4));
                        // Stored by finger id so that a Moved touch still on the same key does not
                        // retrigger it.
                        pomNote[fingerId] = ton;
                        // play sound and animate
                        PustiNotu(ton);
                    }
                    else if (rez == "CloseSviranjeDuggme")
                    {
						GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
					  Debug.Log("klik na close");
                        GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuDnevnu");
                        }
						else if(rez=="CoinsHolderDugme")
		                { 
							GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
						if(GameObject.Find("Komunikacija")!=null)
							{
								GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj","IdeUShop:DugmeCoins:SviranjeKlavira");
								GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB","IdeUShop:DugmeCoins:SviranjeKlavira");
							}
							GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");

		                }
                }
                else if (Input.GetTouch(i).phase == TouchPhase.Moved)
                {
                    rez = RaycastFunct(Input.GetTouch(i).position);
                    if (rez.Contains("Nota"))
                    {
                        // get some info on the note
                        int ton = System.Int32.Parse(rez.Substring(4));
                         

                        // don't retrigger because note is already active
                        if (pomNote[fingerId] != ton)
                        {
                            pomNote[fingerId] = ton;
                            // play sound and animate
                            PustiNotu(ton);
                        }
                    }
                }
			
			

            }
            
            // With no touches, all three arrays return to their empty markers.
            if (Input.touchCount == 0)
            {
                // reset all touches
                for (int i = 0; i < 10; i++)
				{
					pomNote[i] =-1;
					pomTouches[i] = -2;
					pomZaPrepisivanje[i] = -3;

				}
            }
            // Key i, counted from 1, is drawn pressed if any finger's pomNote equals i.
            // NoteNeaktivne is indexed the same way as NoteAktivne, so it must be at least as
            // long.
            for (int i = 1; i < NoteAktivne.Length + 1; i++)
            {
                // start as false until proven true
                bool SetActive = false;
                for (int j = 0; j < 10; j++)
                {
                    // any active pieces flagged active
                    if (pomNote[j] == i)
                    {
                        SetActive = true;
                    }
                }
               
				if(SetActive)
				{

					NoteAktivne[i-1].SetActive(true);
					NoteNeaktivne[i-1].SetActive(false);
				}
				else
				{

					NoteAktivne[i-1].SetActive(false);
					NoteNeaktivne[i-1].SetActive(true);
				}
            }
            // make sure that pomTouches are there for valid multi-touches
            for (int i = Input.touchCount; i < 10; i++)
            {
                pomTouches[i] = -2;
            }
            // guide for pomTouches
            for (int i = 0; i < 10; i++)
            {
                pomZaPrepisivanje[i] = -3;
            }
            // guide for pomTouches
            for (int i = 0; i < Input.touchCount; i++)
            {
                // Finger ids appear as indices here, so each id with a current touch gets the mark
                // 11.
                pomZaPrepisivanje[pomTouches[i]] = 11;
            }
            // if pomTouches doesn't apply, reset note to -1
            for (int i = 0; i < 10; i++)
            {
                // A finger id without a current touch loses its note, so its key is drawn released
                // on the next frame. Example: fingers 0 and 2 on keys 3 and 5; once finger 2 is
                // gone, pomNote[2] becomes -1 and key 5 is drawn released.
                if (pomZaPrepisivanje[i] < 0)
                {
                    pomNote[i] = -1;
                }
            }
            // for testing
            if (Input.GetKeyUp(KeyCode.A))
            {
                Debug.Log("pomTouches:");
                for (int i = 0; i < 10; i++)
                {
                    Debug.Log(pomTouches[i]);
                }
                Debug.Log("pomPrepisivanje:");
                for (int i = 0; i < 10; i++)
                {
                    Debug.Log(pomZaPrepisivanje[i]);
                }
                Debug.Log("pomNote:");
                for (int i = 0; i < 10; i++)
                {
                    Debug.Log(pomNote[i]);
                }
            }

        }
		
		
		private string RaycastFunct(Vector3 tach) {
     
		RaycastHit hit; 
		// Same offset-and-cast lookup as elsewhere: the first hit within 30 units gives its name,
		// and a miss gives an empty string.
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.710f);
		if (Physics.Raycast (ray,out hit, 30.0f))
		{	
				return hit.transform.name;
				
						
		}
		return string.Empty; 
	
	}

	/// <summary>
	/// Only for names containing "Duggme": with Onoff 1 it plays click_Button at double speed, and
	/// any other value does nothing.
	/// </summary>
	private void AnimateButton(GameObject btn,int Onoff)
	{
			
					if(Onoff==1)
					{
				
						if(btn.name.Contains("Duggme"))
							{
								
								btn.GetComponent<Animation>()["click_Button"].speed=2;
								btn.GetComponent<Animation>().Play ("click_Button");
							}
					}
					else
					{
						if(btn.name.Contains("Duggme"))
							{
							}
					
					}
			
	}
}
