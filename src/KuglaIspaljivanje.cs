/*
 * Drives the shooter ball. PodesiStranu launches it at an angle, and FixedUpdate moves it each
 * physics step. OnCollisionEnter either bounces it off the two named side walls or, on the first
 * other hit, passes the hit offset and colour code to KontrolaKugli.UdarioKuglu and resets it.
 * After each shot, VratiDole returns it to its start position and IzaberiBojeLoptica chooses the
 * next loaded and spare colours. PromeniLopticu swaps the two, and promena records which of the
 * pair is loaded. Colours 0–4 are plain sprites, while 5 is the fire ball, sent as code 105.
 */
using UnityEngine;
using System.Collections;

public class KuglaIspaljivanje : MonoBehaviour 
{
	public KontrolaZvukaBubble pustiZvuk;
	public GameObject tutorijalVarena;
	public GameObject zamenaLopticaIcon;
	public GameObject vatraEfekat;
	public GameObject laserPrvi,laserDrugi;
	public Sprite crvena,ljubicasta,narandzasta,plava,zelena,vatrena;
	public Color[] BojaLasera;
	int trenutnaBoja;
	public KontrolaKugli Kontrola;
	GameObject _bubblesContainer;
	Vector3 PocetnaPoz;
	/// <summary>
	/// jednom lets only one hit per shot be reported; PodesiStranu and cekaj, 0.2 s after the
	/// reset, reopen it.
	/// </summary>
	bool kreceSe,jednom=true;
	bool smerDesno;
	float speed;
	float ugao;
	bool promena;

	int staraBoja;
	int novaBoja;


	public GameObject zaAnimLoptica1,zaAnimLoptica2,zaAnimLopticaSve;
	/// <summary>
	/// Sign applied to the sideways motion; the walls flip it.
	/// </summary>
	int smer=1;
	bool promeniLopticu=true;

	/// <summary>
	/// Colour code sent with a hit: the colour index 0–4, or 105 for fire.
	/// </summary>
	int konacnaBojaZaSlanje;

	int bojaZaPucanje1,bojaZaPucanje2;
	/// <summary>
	/// Tells PodesiStranu which helper sprite to hide at launch, depending on the direction of the
	/// last swap animation.
	/// </summary>
	bool gasimPrvu=true;
	void VratiDole()
	{
		GetComponent<SpriteRenderer>().sortingOrder=3 ;
		transform.localScale = new Vector3(0.9f,0.9f,0.9f);

		transform.position=PocetnaPoz;
		IzaberiBojeLoptica();
		smer=1;

		StartCoroutine("cekaj");
	}

	IEnumerator cekaj()
	{

		yield return new WaitForSeconds(0.2f);
		jednom=true;
	}
	void OnCollisionEnter(Collision collider)
	{
		
		// Only the two walls matched by exact name bounce the ball; any other collider ends the
		// shot.
		if(jednom && collider.gameObject.name != "CubeZidLevo" && collider.gameObject.name != "CubeZidDesno")
		{
			jednom=false;

			kreceSe=false;
			transform.eulerAngles=Vector3.zero;

			// Offset of this ball from the struck object; for example, (1.2, 3) against (1, 3.5)
			// gives (0.2, −0.5).
			float cpX = transform.position.x-collider.transform.position.x;
			float cpY = transform.position.y-collider.transform.position.y;
			


			Kontrola.UdarioKuglu(collider.transform, cpX,cpY,konacnaBojaZaSlanje);


			
			
			// Kinematic again, so physics no longer pushes it while it waits at the start.
			GetComponent<Rigidbody>().isKinematic=true;
			VratiDole();
			promeniLopticu=true;
		}
				
		else if(collider.gameObject.name == "CubeZidLevo")
		{
			
			pustiZvuk.PustiZvuk(0);
			// Whatever the sign of cos(ugao), smer·cos becomes positive here, so the ball heads
			// right after the left wall; at 120°, cos is −0.5 and smer becomes −1.
			if(smerDesno)
				smer=1;
			else
				smer=-1;
		}
		else if(collider.gameObject.name == "CubeZidDesno")
		{
			// Mirror of the left wall: smer·cos becomes negative, so the ball heads left.
			pustiZvuk.PustiZvuk(0);
			if(smerDesno)
				smer=-1;
			else
				smer=1;
		}
	}

	void PodesiPoziciju()
	{


	}
	
	void FixedUpdate()
	{
	
		if(kreceSe)
		{
	
	// At speed 17 and 60 degrees the ball moves 8.5 units/s sideways and about 14.7 up.
	transform.Translate(Vector3.right*smer*speed*Mathf.Cos(Mathf.Deg2Rad*ugao) *Time.deltaTime);
			transform.Translate(Vector3.up*speed*Mathf.Sin(Mathf.Deg2Rad*ugao) *Time.deltaTime);
		}


		}

	void Start () 
	{
		speed=17f;
		PocetnaPoz= transform.position;

		// Index 5, the fire ball, can be drawn only when more than 6 rows are in play, except at
		// exactly 9 or 10 rows.
		if(KontrolaKugli.trenutniBrojRedova>6 && KontrolaKugli.trenutniBrojRedova!=9 && KontrolaKugli.trenutniBrojRedova!=10)
		{
			trenutnaBoja=Random.Range(0,6);
		}
		else{
			trenutnaBoja=Random.Range(0,5);
		}
		novaBoja=trenutnaBoja;

		VratiDole();

	}
	public void PodesiStranu(float arg)
	{
		
		// Drawn at order 2 while flying and at order 3 once back at rest.
		GetComponent<SpriteRenderer>().sortingOrder=2 ;
		if(gasimPrvu){zaAnimLoptica1.SetActive(false);}else{zaAnimLoptica2.SetActive(false);}

		transform.position=PocetnaPoz;
		jednom=true;
	
		// Angles from 0 to 90 count as rightward, and above 90 up to 180 as leftward; any other
		// angle leaves smerDesno as it was.
		if(arg>=0 && arg<=90)
		{
			smerDesno=true;
		}
		else if(arg>90 && arg<=180)
		{
		smerDesno=false;

		}
		
		ugao=arg;
		kreceSe=true;
		transform.eulerAngles=Vector3.zero;

		GetComponent<Rigidbody>().isKinematic=false;
	}
	public void PromeniLopticu()
	{pustiZvuk.PustiZvuk(5);
		if(!promena)
		{
		GetComponent<SpriteRenderer>().enabled=false;
		AnimacijaZameneLoptica(1);
		promena=true;

		
		// novaBoja takes the colour just set aside, so after the next shot IzaberiBojeLoptica
		// loads it as staraBoja.
		novaBoja=bojaZaPucanje1;
		
		PodesiBojuOsnovneZaPucanje(bojaZaPucanje2);
			zamenaLopticaIcon.GetComponent<SpriteRenderer>().material.color=BojaLasera[bojaZaPucanje1];
		}
		else{
		GetComponent<SpriteRenderer>().enabled=false;
		AnimacijaZameneLoptica(2);
		promena=false;
		
		novaBoja=bojaZaPucanje2;
		
		PodesiBojuOsnovneZaPucanje(bojaZaPucanje1);
			zamenaLopticaIcon.GetComponent<SpriteRenderer>().material.color=BojaLasera[bojaZaPucanje2];
		}
	}

	void IzaberiBojeLoptica()
	{
		


		staraBoja=novaBoja;
	

		if(KontrolaKugli.trenutniBrojRedova>6 && KontrolaKugli.trenutniBrojRedova!=9 && KontrolaKugli.trenutniBrojRedova!=10)
		{
			trenutnaBoja=Random.Range(0,6);
		}
		else{
			trenutnaBoja=Random.Range(0,5);
		}


		// A repeat steps up by one and wraps past 4 to 0; a repeated 2 becomes 3, and a repeated 4
		// or 5 becomes 0.
		if(staraBoja==trenutnaBoja)
		{

			trenutnaBoja=trenutnaBoja+1;

			
			if(trenutnaBoja>4)
			{
				trenutnaBoja=0;
			}
		}


		novaBoja=trenutnaBoja;
		
		

		// The loaded ball is staraBoja in both branches. The pair order flips with promena, so
		// that PromeniLopticu, which loads bojaZaPucanje2 when promena is false and bojaZaPucanje1
		// when it is true, always brings in the spare.
		if(!promena)
		{
			
			
			PodesiBojuOsnovneZaPucanje(staraBoja);

		
			BojaPrvePomocne(staraBoja);
			BojaDrugePomocne(novaBoja);

			bojaZaPucanje1=staraBoja;
			bojaZaPucanje2=novaBoja;

			zamenaLopticaIcon.GetComponent<SpriteRenderer>().material.color=BojaLasera[bojaZaPucanje2];
			

		}
		else{
			PodesiBojuOsnovneZaPucanje(staraBoja);

			
			BojaPrvePomocne(novaBoja);
			BojaDrugePomocne(staraBoja);

			bojaZaPucanje1=novaBoja;
			bojaZaPucanje2=staraBoja;
			zamenaLopticaIcon.GetComponent<SpriteRenderer>().material.color=BojaLasera[bojaZaPucanje1];
		}
		
	}



	void AnimacijaZameneLoptica(int arg)
	{
		zaAnimLoptica1.SetActive(true);
		zaAnimLoptica2.SetActive(true);
		if(arg==1)
		{
			// The first swap direction plays the clip forward; the other plays it backward from
			// its end, so the helpers move in opposite ways.
			zaAnimLopticaSve.GetComponent<Animation>()["zamenaLoptica"].speed=1;
			zaAnimLopticaSve.GetComponent<Animation>().Play("zamenaLoptica");
			gasimPrvu=false;
		}
		else{
			zaAnimLopticaSve.GetComponent<Animation>()["zamenaLoptica"].speed=-1;
			zaAnimLopticaSve.GetComponent<Animation>()["zamenaLoptica"].normalizedTime = 1f;
			zaAnimLopticaSve.GetComponent<Animation>().Play("zamenaLoptica");
			gasimPrvu=true;
		}
		// The main sprite, hidden at the start of the swap, reappears 0.3 s later.
		StartCoroutine("UpaliDefaultKuglu");
		
	}
	IEnumerator UpaliDefaultKuglu()
	{
		yield return new WaitForSeconds(0.3f);
		GetComponent<SpriteRenderer>().enabled=true;
		
	}
	void BojaPrvePomocne(int arg)
	{
		if(arg==5)
		{
			zaAnimLoptica1.GetComponent<SpriteRenderer>().sprite=vatrena;
		}
		else if(arg==0)
		{
			zaAnimLoptica1.GetComponent<SpriteRenderer>().sprite=plava;
		}
		else if(arg==1)
		{	
			zaAnimLoptica1.GetComponent<SpriteRenderer>().sprite=zelena;
		}
		else if(arg==2)
		{
			zaAnimLoptica1.GetComponent<SpriteRenderer>().sprite=crvena;
		}
		else if(arg==3)
		{
			zaAnimLoptica1.GetComponent<SpriteRenderer>().sprite=narandzasta;
		}
		else if(arg==4)
		{
			zaAnimLoptica1.GetComponent<SpriteRenderer>().sprite=ljubicasta;
		}
	}

	void BojaDrugePomocne(int arg)
	{
		if(arg==5)
		{
			zaAnimLoptica2.GetComponent<SpriteRenderer>().sprite=vatrena;
		}
		else if(arg==0)
		{
			zaAnimLoptica2.GetComponent<SpriteRenderer>().sprite=plava;
		}
		else if(arg==1)
		{	
			zaAnimLoptica2.GetComponent<SpriteRenderer>().sprite=zelena;
		}
		else if(arg==2)
		{
			zaAnimLoptica2.GetComponent<SpriteRenderer>().sprite=crvena;
		}
		else if(arg==3)
		{
			zaAnimLoptica2.GetComponent<SpriteRenderer>().sprite=narandzasta;
		}
		else if(arg==4)
		{
			zaAnimLoptica2.GetComponent<SpriteRenderer>().sprite=ljubicasta;
		}
	}
	void PodesiBojuOsnovneZaPucanje(int arg)
	{

		if(arg==5)
		{
			pustiZvuk.PustiZvuk(7);
			StartCoroutine("VatraEfekat");
			trenutnaBoja=5;
			// 105 is the code sent for fire, as distinct from the plain indices 0–4.
			konacnaBojaZaSlanje=105;
			SpriteRenderer sprite= GetComponent<SpriteRenderer>();
			sprite.sprite=vatrena;
			// sharedMaterial is the material shared by every renderer that uses it, so they all
			// get the tint.
			laserPrvi.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", BojaLasera[5]);
			laserDrugi.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", BojaLasera[5]);

			// The fire tutorial is shown once, remembered by its PlayerPrefs key, and not while
			// another tutorial is active.
			if(PlayerPrefs.HasKey("tutVatrena")==false && kontrolerEkrana.aktivanTutorijal==false)
			{
				PlayerPrefs.SetString("tutVatrena","sadsa");
				StartCoroutine("tutorijalVatrena");
			}
		}
		else
		{
			// Leaving fire cancels a pending VatraEfekat and hides an effect that is already
			// showing.
			StopCoroutine("VatraEfekat");
			vatraEfekat.SetActive(false);
			SpriteRenderer sprite= GetComponent<SpriteRenderer>();
			if(arg==0)
			{
				sprite.sprite=plava;
			}
			else if(arg==1)
			{
				sprite.sprite=zelena;
			}
			else if(arg==2)
			{
				sprite.sprite=crvena;
			}
			else if(arg==3)
			{
				sprite.sprite=narandzasta;
			}
			else if(arg==4)
			{
				sprite.sprite=ljubicasta;
			}
			konacnaBojaZaSlanje=arg;
			laserPrvi.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", BojaLasera[arg]);
			laserDrugi.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", BojaLasera[arg]);
		}
	}

	IEnumerator tutorijalVatrena()
	{
		yield return new WaitForSeconds(0.2f);
		tutorijalVarena.SetActive(true);
	}
	IEnumerator VatraEfekat()
	{
		yield return new WaitForSeconds(0.3f);
		vatraEfekat.SetActive(true);
	}
}
