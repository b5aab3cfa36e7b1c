/*
 * Tracks the player's level and points and saves both in PlayerPrefs under "TrenutniLevel" and
 * "TrenutniPoeni". Each frame, Update turns points into a ratio against the current level's
 * threshold, eases a displayed ratio toward it, and drives a material cutoff with the eased value.
 * Once that eased ratio passes 0.99, the level-up check runs. A level-up resets points, schedules
 * one of two special timers, notifies other scene objects by SendMessage, and awards coins through
 * kontrolaNovcica. Points arrive through PovecajPoene, which saves at once.
 */
using System;
using UnityEngine;

public class LevelKontroler : MonoBehaviour {
	
	public CoinsKontroler kontrolaNovcica;
	
	public LevelItem[] nizItema;
	
	public string[] putanjePoTipu = new string[]{"MenjanjeSoba/Dnevna/PaterniPodDnevna","MenjanjeSoba/Dnevna/PaterniTepihDnevna","MenjanjeSoba/Dnevna/PaterniZid"};
	
	public static int level = 1;
	
	public Material[] Dobici;
	
	public Color32[] Boje;
	
	private int Poeni; 
	
	
	public Material LevelCuttOfMat;
	
	public TextMesh LevelTXT;
	public TextMesh LevelCongradTxt;
	
	private float OdnosTemp;
	
	/// <summary>
	/// Coin reward indexed by the new level after level++, used only while that level is below 62;
	/// for example, reaching level 2 awards dobitakCoinaLeveli[2] = 300.
	/// </summary>
	private int[] dobitakCoinaLeveli = new int[]{0,300,300,350,400,400,500,500,500,600,600,700,700,750,800,800,850,900,1000,1000
	                                            ,1000,1000,1100,1100,1200,1200,1200,1300,1300,1300,1400,1400,1400,1400,1400,1400
	                                            ,1600,1600,1600,1600,1800,1800,1800,1800,1800,2000,2000,2000,2000,2000,2000,2000,2000,2000,2000
	                                            ,2000,2000,2000,2000,2000,2000,2000,2000,2000,2000,2000,2000,2000,2000,2000,2000,2000,2000,2000
	                                            ,2000,2000,2000,2000,2000,2000,2000};
	
	public bool testirajSpecijal = true;
	
	/// <summary>
	/// Points needed to leave a level, indexed by level-1; from level 62 on, the code uses a fixed
	/// 1000 instead.
	/// </summary>
	private float[] MaxPoeniLevel = new float[]{20,40,50,60,80,100,100,200,200,200,250,300,350,400,400,400,400,450,500,500,500,500,550,550
				,600,600,600,650,700,700,800,800,850,850,900,900,900,900,900,900,900,950,950,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000
				,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000};
	
    private void Awake() {
		// Defaults are level 1 and 5 points when nothing is saved.
		level = PlayerPrefs.GetInt("TrenutniLevel", 1);

		LevelTXT.text = level.ToString();		
		Poeni = PlayerPrefs.GetInt("TrenutniPoeni", 5);

	}

    void OnDisable() {
		// Points are written back only while GPlaySkripta.mozeDisable is true.
		if (GPlaySkripta.mozeDisable == true) {
			PlayerPrefs.SetInt ("TrenutniPoeni", Poeni);
		}

	}
	
	/// <summary>
	/// Tiered award: below level 5 gives 30, levels 5 to 9 give 50, 10 to 14 give 100, and 15 and
	/// up give 200; for example, level 7 adds 50.
	/// </summary>
	private void PovecajTemp() {
		if (level < 5) {
			PovecajPoene(30);
		}else if (level < 10) {
			PovecajPoene(50);
		}else if (level < 15) {
			PovecajPoene(100);
		}else {
			PovecajPoene(200);
		}
	}
	
	public void PovecajPoene(int broj) {
		Poeni += broj;
		PlayerPrefs.SetInt("TrenutniPoeni",Poeni);
	}
	
    /// <summary>
    /// Runs only when the smoothed ratio passes 0.99, so level-up waits for the bar to catch up.
    /// </summary>
    private void ProveriPoene() { 
		if (level < 62) {
			if (Poeni >= MaxPoeniLevel[level-1]) {
				PovecajLevel();
			}
		}else {
			if (Poeni >= 1000) {
				PovecajLevel();
			}
			
		}

	}
	
	private void PovecajLevel() {
		Poeni = 0;
		level++;
		// Levels 6 and 11 schedule special 1, and levels 16, 21, 26 and so on (level % 5 == 1)
		// schedule special 2. Any other level, with testirajSpecijal on, picks at random: 0 to 49
		// gives special 2 and 50 to 99 gives special 1. Each branch stores the current time as a
		// DateTime.ToBinary string and sets mozeZakazivanje to false.
		if (level == 6 || level == 11) {
			Komunikacija.mozeZakazivanje = false;
			PlayerPrefs.SetString("vremeLevelaSpecial1",System.DateTime.Now.ToBinary().ToString());
			PlayerPrefs.SetString("ZakaziSpecial1","aaa");

			
		}else if (level > 11 && level % 5 == 1) {
			Komunikacija.mozeZakazivanje = false;
			PlayerPrefs.SetString("vremeLevelaSpecial2",System.DateTime.Now.ToBinary().ToString());
			PlayerPrefs.SetString("ZakaziSpecial2","aaa");
			
		}else if (testirajSpecijal == true) {
			int specijal1_2 = UnityEngine.Random.Range(0,100);
			if (specijal1_2 < 50) {
				Komunikacija.mozeZakazivanje = false;
				PlayerPrefs.SetString("vremeLevelaSpecial2",System.DateTime.Now.ToBinary().ToString());
				PlayerPrefs.SetString("ZakaziSpecial2","aaa");
			}else {
				Komunikacija.mozeZakazivanje = false;
				PlayerPrefs.SetString("vremeLevelaSpecial1",System.DateTime.Now.ToBinary().ToString());
				PlayerPrefs.SetString("ZakaziSpecial1","aaa");
			}
		
		}
		// Komunikacija is optional here, but KontrolaProtokaKrozEkrane below is looked up without
		// a null check.
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("OtkljucaoNivo", level);
		}
		LevelTXT.text = level.ToString();
		LevelCongradTxt.text = level.ToString();
		PlayerPrefs.SetInt ("TrenutniLevel",level);
		PlayerPrefs.SetInt ("TrenutniPoeni",0);

		Debug.Log ("odnos na level up:" + OdnosTemp);
		// Reset so the bar starts empty for the new level and ProveriPoene cannot run again until
		// the ratio refills.
		OdnosTemp = 0;
		if (level < 62) {
			kontrolaNovcica.PovecajBrojKoina(dobitakCoinaLeveli[level]);
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage("UpaliLevelUp");

		}else {
			kontrolaNovcica.PovecajBrojKoina(2000);
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage("UpaliLevelUp");

		}
		
	}
	
	/// <summary>
	/// Serializable so Unity can show and save the nizItema entries in the Inspector; level
	/// defaults to 2.
	/// </summary>
	[Serializable]
	public class LevelItem {
		public string imeItema;
    	public int level = 2;
    	public int tipItema;
    	public int redniBroj;
    	public bool koristiBoju;
    	public int boja;
    	public int scaleX;
    	public int scaleY;
	}
    void Update () {
		if (Input.GetKeyUp(KeyCode.U)) {
			// Pressing U adds 500 points without saving them right away.
			Poeni+=500;
		}
		
		float temp = 0;
		if (level < 62) {
			// An int divided by a float gives a float ratio; for example, 10 points at level 1
			// gives 10/20 = 0.5.
			temp = Poeni/MaxPoeniLevel[level-1];
		}else {
			temp = Poeni/1000.0f;
		}
		
		// Moves 5% of the remaining gap each frame, so both the bar and the level-up lag behind
		// the real ratio.
		OdnosTemp = Mathf.Lerp(OdnosTemp,temp,0.05f);
		if (OdnosTemp > 0.99f) {
			Debug.Log ("ispituje: "+OdnosTemp);
			ProveriPoene();
		}
		float cutVal = OdnosTemp;
		// Capped at 0.98 so the cutoff passed below never drops under 0.02.
		if (cutVal > 0.99f) {
			cutVal = 0.98f;
		}
		LevelCuttOfMat.SetFloat("_Cutoff",1-cutVal);
    }
}
