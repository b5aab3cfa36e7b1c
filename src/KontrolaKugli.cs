using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The board of the ball game: rows of coloured balls under this object, every other row shifted by half a ball.
/// A ball's colour is its sprite, in KuglaIspaljivanje's order (0 plava, 1 zelena, 2 crvena, 3 narandzasta,
/// 4 ljubicasta). It aims and shoots the ball, joins it to the board, drops three or more of one colour and any ball
/// left hanging, brings a new row down every fifth shot, counts score and coins, and ends the game when a ball
/// sits too low.
/// </summary>
public class KontrolaKugli : MonoBehaviour 
{
	/// <summary>
	/// Rows brought onto the board in this game, the first five included.
	/// </summary>
	public static int trenutniBrojRedova;
	public KuglaIspaljivanje kugla;
	public kontrolerEkrana ekrani;
	public KontrolaZvukaBubble pustiZvuk;
	public TextMesh poeniText,novciciText,coinsWon;

	const float precnik=1f,visina=0.866f;
	// A cell is kept as red*8+kolona; unshifted rows hold 8 balls, shifted ones 7.
	List<Transform[]> redovi=new List<Transform[]>();
	Sprite[] boje;
	int pomak,maxRedova,pucanj,poeni,brojNovcica;
	bool nisan,leti;
	float ugao;

	void Awake()
	{
		// Static, so it would keep the last game's count after a reload.
		trenutniBrojRedova=0;
	}

	void Start () 
	{
		boje=new Sprite[]{kugla.plava,kugla.zelena,kugla.crvena,kugla.narandzasta,kugla.ljubicasta};
		// Rows whose balls stay at least two balls above the launcher; a ball lower down ends the game.
		maxRedova=(int)((transform.position.y-kugla.transform.position.y-2*precnik)/visina)+1;
		for(int i=0;i<5;i++)
		{
			NoviRed();
		}
	}

	void Update () 
	{
		if(kontrolerEkrana.Pauza || kontrolerEkrana.KrajIgre || leti)
		{
			return;
		}
		if(Input.GetMouseButtonDown(0))
		{
			// Presses on the pause and swap buttons and on the tutorial parts belong to kontrolerEkrana.
			string rez=RaycastFunct(Input.mousePosition);
			nisan=!rez.Contains("Dugme") && !rez.Contains("ZamenaLoptice") && !rez.Contains("Deo");
		}
		if(nisan && Input.GetMouseButton(0))
		{
			Vector3 smer=Camera.main.ScreenToWorldPoint(Input.mousePosition)-kugla.transform.position;
			// Always upward, and never so flat that the ball would go on bouncing between the walls.
			ugao=Mathf.Clamp(Mathf.Atan2(Mathf.Abs(smer.y),smer.x)*Mathf.Rad2Deg,10,170);
			kugla.laserPrvi.SetActive(true);
			kugla.laserPrvi.transform.eulerAngles=new Vector3(0,0,ugao-90);
		}
		else if(nisan && Input.GetMouseButtonUp(0))
		{
			nisan=false;
			leti=true;
			kugla.laserPrvi.SetActive(false);
			pustiZvuk.PustiZvuk(0);
			kugla.PodesiStranu(ugao);
		}
	}

	/// <summary>
	/// The ball touched hit, cpX/cpY from its centre. It takes the free cell nearest to it that hangs on the board;
	/// the fire ball (105) burns the balls around that cell instead.
	/// </summary>
	public void UdarioKuglu(Transform hit,float cpX,float cpY,int boja)
	{
		leti=false;
		int mesto=SlobodnoMesto(hit.position+new Vector3(cpX,cpY,0));
		List<int> nestaju;
		if(boja==105)
		{
			pustiZvuk.PustiZvuk(1);
			nestaju=Susedi(mesto).FindAll(c=>Kugla(c)!=null);
		}
		else
		{
			while(redovi.Count<=mesto/8)
			{
				redovi.Add(new Transform[8]);
			}
			NovaKugla(mesto,boja);
			nestaju=Povezane(new List<int>{mesto},boja);
			if(nestaju.Count<3)
			{
				pustiZvuk.PustiZvuk(3);
				nestaju.Clear();
			}
		}
		foreach(int c in nestaju)
		{
			pustiZvuk.PustiZvuk(2);
			Destroy(Kugla(c).gameObject);
			redovi[c/8][c%8]=null;
			poeni+=10;
			brojNovcica++;
		}
		List<int> sve=Sve();
		List<int> drze=Povezane(sve.FindAll(c=>c<8),-1);
		foreach(int c in sve.FindAll(c=>!drze.Contains(c)))
		{
			// Left hanging: it falls and is gone after a second.
			Transform t=Kugla(c);
			redovi[c/8][c%8]=null;
			t.parent=null;
			t.GetComponent<Collider>().enabled=false;
			t.gameObject.AddComponent<Rigidbody>();
			t.gameObject.AddComponent<unistiSebubble>().time=1;
			pustiZvuk.PustiZvuk(6);
			poeni+=20;
			brojNovcica++;
		}
		pucanj++;
		if(pucanj%5==0 || drze.Count==0)
		{
			NoviRed();
		}
		poeniText.text=poeni.ToString();
		novciciText.text=brojNovcica.ToString();
		if(Sve().Exists(c=>c/8>=maxRedova))
		{
			Kraj();
		}
	}

	void Kraj()
	{
		PlayerPrefs.SetInt("LastScore",poeni);
		if(poeni>PlayerPrefs.GetInt("BestScore"))
		{
			PlayerPrefs.SetInt("BestScore",poeni);
		}
		CoinsKontroler.brojKoina+=brojNovcica;
		PlayerPrefs.SetInt("brojKoina",CoinsKontroler.brojKoina);
		coinsWon.text=brojNovcica.ToString();
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("OsvojioNovcice",brojNovcica);
			GameObject.Find("Komunikacija").SendMessage("ScoreZaBubble",PlayerPrefs.GetInt("BestScore"));
		}
		// Screen 0 is the end screen; its KrajEkranbubble sets KrajIgre and shows the scores.
		ekrani.UpaliEkran(0);
	}

	/// <summary>
	/// A new row of random colours at the top; the others move down one row.
	/// </summary>
	void NoviRed()
	{
		redovi.Insert(0,new Transform[8]);
		// The rows below keep their shift, so the new top row takes the other one.
		pomak=1-pomak;
		for(int k=0;k<Kolona(0);k++)
		{
			NovaKugla(k,Random.Range(0,5));
		}
		trenutniBrojRedova++;
		foreach(int c in Sve())
		{
			Kugla(c).position=Pozicija(c);
		}
	}

	void NovaKugla(int c,int boja)
	{
		GameObject g=new GameObject("Kugla");
		g.transform.parent=transform;
		g.AddComponent<SpriteRenderer>().sprite=boje[boja];
		g.AddComponent<BoxCollider>();
		g.transform.position=Pozicija(c);
		redovi[c/8][c%8]=g.transform;
	}

	bool Pomeren(int r)
	{
		return (r+pomak)%2==0;
	}

	int Kolona(int r)
	{
		return Pomeren(r)?7:8;
	}

	Vector3 Pozicija(int c)
	{
		return transform.position+new Vector3(c%8*precnik+(Pomeren(c/8)?precnik/2:0),-(c/8)*visina,0);
	}

	Transform Kugla(int c)
	{
		return c/8<redovi.Count?redovi[c/8][c%8]:null;
	}

	List<int> Sve()
	{
		List<int> sve=new List<int>();
		for(int c=0;c<redovi.Count*8;c++)
		{
			if(Kugla(c)!=null)
			{
				sve.Add(c);
			}
		}
		return sve;
	}

	/// <summary>
	/// The cells touching c, the row below the last one included.
	/// </summary>
	List<int> Susedi(int c)
	{
		List<int> susedi=new List<int>();
		for(int r=c/8-1;r<=c/8+1;r++)
		{
			for(int k=c%8-1;k<=c%8+1;k++)
			{
				if(r>=0 && k>=0 && k<Kolona(r) && r*8+k!=c && Vector3.Distance(Pozicija(c),Pozicija(r*8+k))<precnik*1.1f)
				{
					susedi.Add(r*8+k);
				}
			}
		}
		return susedi;
	}

	/// <summary>
	/// Grows lista by every ball touching it of that colour (-1: of any colour).
	/// </summary>
	List<int> Povezane(List<int> lista,int boja)
	{
		for(int i=0;i<lista.Count;i++)
		{
			foreach(int c in Susedi(lista[i]))
			{
				if(Kugla(c)!=null && !lista.Contains(c) && (boja<0 || System.Array.IndexOf(boje,Kugla(c).GetComponent<SpriteRenderer>().sprite)==boja))
				{
					lista.Add(c);
				}
			}
		}
		return lista;
	}

	int SlobodnoMesto(Vector3 tacka)
	{
		int mesto=0;
		float najbliza=float.MaxValue;
		for(int c=0;c<(redovi.Count+1)*8;c++)
		{
			if(c%8<Kolona(c/8) && Kugla(c)==null && (c<8 || Susedi(c).Exists(s=>Kugla(s)!=null)) && Vector3.Distance(Pozicija(c),tacka)<najbliza)
			{
				najbliza=Vector3.Distance(Pozicija(c),tacka);
				mesto=c;
			}
		}
		return mesto;
	}

	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray=Camera.main.ScreenPointToRay(tach+(Vector3.forward*4.71f));
		if (Physics.Raycast(ray, out hit,30f))
		{	
			return hit.transform.name;
		}
		return string.Empty;
	}
}
