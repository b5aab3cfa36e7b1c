/*
 * Copies the game state held in PlayerPrefs into binary save files or a byte array, and writes it
 * back. A single SaveGame object lives across scene loads. Save, SaveiOS and GetPlayerData each
 * build a new PlayerData, fill it with Setuj_Podatke from PlayerPrefs, and serialize it with
 * BinaryFormatter. Load, LoadiOS and SetPlayerData deserialize through PlayerDataBinder, which
 * accepts only PlayerData, and then Zapamti_U_Player_Prefs writes the fields back under the same
 * keys. Those two PlayerData methods must agree on key names, array sizes and value encodings, or
 * a round trip loses data.
 */
using System;
using System.IO;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Text;

/// <summary>
/// A persistent component. Other scripts call its save and load methods through the static control
/// field.
/// </summary>
public class SaveGame : MonoBehaviour
{
	/// <summary>
	/// Set once, by the first SaveGame whose Awake runs. Any later copy destroys itself and leaves
	/// this reference unchanged.
	/// </summary>
	public static SaveGame control;	

	/// <summary>
	/// The file name that Save appends to persistentDataPath. Load assigns it too, but opens the
	/// file by the full path it builds itself.
	/// </summary>
	string putanja;

	/// <summary>
	/// Holds the last PlayerData read by Load, LoadiOS or SetPlayerData. Zapamti_U_PP writes this
	/// object into PlayerPrefs, so one of those methods must fill it first. Until then it is a new,
	/// unfilled PlayerData.
	/// </summary>
	PlayerData loadovani_podaci = new PlayerData();

	// Seconds of this run already added to the stored play time by a snapshot; a quit adds only the rest.
	public static float vremeDodato;

	/// <summary>
	/// Only Save checks this flag. SaveiOS and GetPlayerData serialize regardless of it.
	/// </summary>
	public bool dozvoljeno_saveovanje = true;

	/// <summary>
	/// Keeps a single instance. The first one marks itself DontDestroyOnLoad so it survives scene
	/// changes.
	/// </summary>
	void Awake()
	{
		if(control==null)
		{			
			DontDestroyOnLoad (gameObject);			
			control = this;						
			if(Application.loadedLevel==1)
			{
			}
		}
		else if(control!=this)
		{			
			// A copy that arrives with a reloaded scene removes itself, so only one object handles
			// saving.
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Reads playerInfo.dat, applies it to PlayerPrefs, then sends Restartuj to the GooglePlay
	/// object. Restartuj is sent even when no file exists.
	/// </summary>
	public void Load()
	{	
		// Cleared first, so it is false whether or not a save file is found.
		GPlaySkripta.mozeDisable=false;
		if(File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
		{
			putanja = Application.persistentDataPath + "/playerInfo.dat";
			putanja = "/playerInfo.dat";
	
			BinaryFormatter bf = new BinaryFormatter();
			// The binder rejects every type except PlayerData, so Deserialize throws
			// SerializationException on any other stored type.
			bf.Binder = new PlayerDataBinder();
			FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat",FileMode.Open);

			// The finally closes the file even if Deserialize throws. The exception still
			// propagates, so PlayerPrefs stays unchanged and Restartuj is not sent.
			try
			{
				loadovani_podaci = (PlayerData)bf.Deserialize(file);			
			}
			finally
			{
				file.Close();
			}
			Zapamti_U_PP();			
		}		
		// GameObject.Find returns null when no object is named GooglePlay, and SendMessage on null
		// throws.
		GameObject.Find ("GooglePlay").SendMessage("Restartuj");
	}
	/// <summary>
	/// Applies loadovani_podaci to PlayerPrefs. Callers set that field first.
	/// </summary>
	public void Zapamti_U_PP()
	{
		loadovani_podaci.Zapamti_U_Player_Prefs ();
		Debug.Log ("Zapamti_U_PP");
	}
	/// <summary>
	/// Writes a snapshot of the current PlayerPrefs to playerInfo.dat, unless dozvoljeno_saveovanje
	/// is false.
	/// </summary>
	public void Save()
	{
		if(dozvoljeno_saveovanje)
		{
			putanja = Application.persistentDataPath + "/playerInfo.dat";
			putanja = "/playerInfo.dat";

			BinaryFormatter bf = new BinaryFormatter();
			// File.Create truncates an existing file, so each Save replaces the previous one
			// completely.
			FileStream file = File.Create(Application.persistentDataPath + putanja);
	
			// A new object each time, so any field that Setuj_Podatke does not set keeps its
			// constructor default.
			PlayerData data = new PlayerData();	
			// This call has side effects. It messages EnergyKontroler and writes the updated play
			// time back to PlayerPrefs before the file is written.
			data.Setuj_Podatke();
	
			bf.Serialize(file,data);
			file.Close();
			Debug.Log ("sacuvao u fajl");
		}
	}
	void Update()
	{
	}

	//za oblak
	public byte[] GetPlayerData()
	{
		// Produces in memory the same bytes that Save writes to disk, for upload. It ignores
		// dozvoljeno_saveovanje and touches no file.
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream memoryStream=new MemoryStream();

		PlayerData data = new PlayerData();	
		data.Setuj_Podatke();

		bf.Serialize(memoryStream,data);
		// ToArray returns the whole buffer whatever the stream position, so no Seek is needed
		// here.
		return memoryStream.ToArray();
	}
	/// <summary>
	/// Restores a snapshot received as bytes, such as one made by GetPlayerData, and applies it to
	/// PlayerPrefs. Unlike Load, it sends no Restartuj. A null array throws at array.Length.
	/// </summary>
	public void SetPlayerData(byte[] array)
	{
		BinaryFormatter bf = new BinaryFormatter();
		bf.Binder = new PlayerDataBinder();
		MemoryStream memoryStream=new MemoryStream();

		memoryStream.Write(array,0,array.Length);
		// Write leaves the position at the end. Without rewinding, Deserialize would start reading
		// at end of stream.
		memoryStream.Seek(0,SeekOrigin.Begin);
		// Bytes holding a type other than PlayerData throw here, before PlayerPrefs is touched.
		loadovani_podaci = (PlayerData)bf.Deserialize(memoryStream);

		Zapamti_U_PP();		
	}

	/// <summary>
	/// Saves the whole game into the slot's own file, playerInfo&lt;slot&gt;.dat, as Save does into playerInfo.dat.
	/// </summary>
	public void SaveiOS(int slot)
	{
		BinaryFormatter bf = new BinaryFormatter();
		// Not gated by dozvoljeno_saveovanje. For example, slot 2 writes persistentDataPath +
		// "/playerInfo2.dat", replacing any earlier save in that slot.
		FileStream file = File.Create(Application.persistentDataPath + "/playerInfo" + slot + ".dat");

		PlayerData data = new PlayerData();
		data.Setuj_Podatke();

		bf.Serialize(file,data);
		file.Close();
		Debug.Log ("sacuvao u slot " + slot);
	}

	/// <summary>
	/// Answers the open slot screen with the slot's "device#*#level#*#coins#*#time", read from its file.
	/// </summary>
	public void VratiInfoSlot(int slot)
	{
		string putanjaSlota = Application.persistentDataPath + "/playerInfo" + slot + ".dat";
		// Procitaj opens with FileMode.Open, so a slot with no file throws here, before any screen
		// is updated.
		PlayerData podaci = Procitaj(putanjaSlota);
		// Last write time in local time, which is when SaveiOS last wrote this slot.
		DateTime vreme = File.GetLastWriteTime(putanjaSlota);
		// Three "#*#" separators split the message into four parts. The month name and date use
		// the invariant culture, while ToLongTimeString uses the current culture. DeviceID is that
		// of the device that made the save.
		string poruka = podaci.DeviceID + "#*#" + podaci.lvl_igraca + "#*#" + podaci.brojKoina + "#*#" + vreme.ToString("MMMM d, yyyy @ ", System.Globalization.CultureInfo.InvariantCulture) + vreme.ToLongTimeString();

		// Both screens are looked up. Each one present receives the message, and if neither is
		// open the message is dropped.
		SaveGameEkran saveEkran = FindObjectOfType<SaveGameEkran>();
		if(saveEkran != null)
			saveEkran.SamoPodesiSlot(poruka, slot);
		LoadGameEkran loadEkran = FindObjectOfType<LoadGameEkran>();
		if(loadEkran != null)
			loadEkran.SamoPodesiSlot(poruka, slot);
	}

	/// <summary>
	/// Loads the whole game from a slot file as Load does from playerInfo.dat, then restarts scene 1.
	/// </summary>
	public void LoadiOS(string path)
	{
		// A missing path skips the read, but the Restartuj message below is still sent.
		if(File.Exists(path))
		{
			loadovani_podaci = Procitaj(path);
			Zapamti_U_PP();
		}
		GameObject.Find ("GooglePlay").SendMessage("Restartuj");
	}

	/// <summary>
	/// Shared reader for slot files. It deserializes one PlayerData through PlayerDataBinder and
	/// always closes the file. Exceptions from opening or deserializing reach the caller.
	/// </summary>
	PlayerData Procitaj(string putanjaFajla)
	{
		BinaryFormatter bf = new BinaryFormatter();
		bf.Binder = new PlayerDataBinder();
		FileStream file = File.Open(putanjaFajla,FileMode.Open);
		PlayerData podaci;
		try
		{
			podaci = (PlayerData)bf.Deserialize(file);
		}
		finally
		{
			file.Close();
		}
		return podaci;
	}

	//dozvoljava samo PlayerData pri ucitavanju
	sealed class PlayerDataBinder : SerializationBinder
	{
		/// <summary>
		/// Compares only the type's full name and ignores assemblyName. For this nested class that
		/// name is "SaveGame+PlayerData", so renaming or moving either class makes existing files
		/// fail to bind.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			if(typeName == typeof(PlayerData).FullName)
				return typeof(PlayerData);
			throw new SerializationException("Nedozvoljen tip: " + typeName);
		}
	}

	/// <summary>
	/// BinaryFormatter stores every instance field, public or private. Each field below is
	/// therefore part of the file format, and changing the set of fields changes what old files
	/// must contain.
	/// </summary>
	[Serializable]
	class PlayerData 
	{	
		public string DeviceID;//unique identifier za device
		public int defaultna_vrednost = -987654321;
	
		/// <summary>
		/// Copied from and back to the "Sesija" key, and otherwise untouched here.
		/// </summary>
		int sesija;
		public float ukupnoVremeUApplikaciji;
		public int br_xp;
		public int lvl_igraca;

		public int brojKoina;
		public string jezik;

		public int EnergijaSobaIgra;
		public int EnergijaKuhinja;
		public int EnergijaKupatilo;
		public int EnergijaSpavacaSoba;

		public string OstavljenDaSpava;
	
		public bool muzika;
		public bool notif;
		public bool widget;
	
		/// <summary>
		/// True when the "PresaoTutorijal" key exists. On restore, false deletes that key.
		/// </summary>
		bool PresaoTutorijal;

		/// <summary>
		/// The social flags below mirror the presence of keys such as "vk" or "Tweet". On restore,
		/// true writes the key and false deletes it.
		/// </summary>
		int brojInvite;
		bool lajkovao;
		bool lajkovao_2;
		bool inviteovao;
		bool shareovao;
		bool zapratio;
		bool tvitovao;
		bool zapratio_vk;
		bool subscribovaoYouTube;

	/*WWW DNEVNA*/
		bool[] kupljeniZidoviDnevna = new bool[20];
		bool[] kupljeniPodoviDnevna = new bool[20];
		bool[] kupljeniTepisiDnevna = new bool[20];
	
		int BrojIzabranZidDnevna;
		int BrojIzabranPodDnevna;
		int BrojIzabranTepihDnevna;
	
		/// <summary>
		/// Each entry is 1 when the matching PlayerPrefs key exists and 2 when it does not. The
		/// value 0 appears only before Setuj_Podatke fills the array.
		/// </summary>
		int[] pregledaoZidoveDnevna = new int[20];
		int[] pregledaoPodoveDnevna = new int[20];
		int[] pregledaoTepiheDnevna = new int[20];

	

	/*WWW KUHINJA*/
		bool[] kupljeniZidoviKuhinja 	= new bool[20];
		bool[] kupljeniStoloviKuhinja 	= new bool[20];
		bool[] kupljeniFrizideri 		= new bool[6];
	
		int BrojIzabranZidKuhinja;
		int BrojIzabranSto;
		int BrojIzabranFrizider;
	
		int[] pregledaoZidoveKuhinja 	= new int[20];
		int[] pregledaoStolove 			= new int[20];
		int[] pregledaoFrizidere 		= new int[6];
	

	/*!!!WWW KUPATILO!!!*/	
		bool[] kupljeniZidoviKupatilo 	= new bool[20];
		bool[] kupljeniPodoviKupatilo 	= new bool[20];
		bool[] kupljeniTepisiKupatilo 	= new bool[20];
		bool[] kupljenaVrataKupatilo 	= new bool[20];
	
		int BrojIzabranZidKupatilo;
		int BrojIzabranPodKupatilo;
		int BrojIzabranTepihKupatilo;
		int brojIzabranaVrata;
	
		int[] pregledaoZidoveKupatilo 	= new int[20];
		int[] pregledaoPodoveKupatilo 	= new int[20];
		int[] pregledaoTepiheKupatilo 	= new int[20];
		int[] pregledaoVrata 			= new int[20];
	
	

	/*WWW SPAVACA SOBA*/
		bool[] kupljeniZidoviSpavaca = new bool[20];
		bool[] kupljenePosteljine 	= new bool[20];
		bool[] kupljeneLampe 		= new bool[16];
	
		int BrojIzabranZidSpavaca;
		int BrojIzabranaPosteljina;
		int BrojIzabranaLampa;
	
		int[] pregledaoZidoveSpavaca = new int[20];
		int[] pregledaoPosteljine 	= new int[20];
		int[] pregledaoLampe 		= new int[20];
	
	
	//GlassesObject Novi
	bool[] kupljeneKape = new bool[17];
		bool[] kupljeneOci = new bool[11];
		bool[] kupljeneNaocare = new bool[13];
		bool[] kupljeniOutfiti = new bool[17];
	
		int BrojIzabranaKapa;
		int BrojIzabraneOci;
		int BrojIzabraneNaocare;
		int BrojIzabranOutfit;
	
	
		int[] pregledaoKape = new int[17];
		int[] pregledaoOci = new int[11];
		int[] pregledaoNaocare = new int[13];
		int[] pregledaoOutfite = new int[17];
	
	
		int SkorZaFlappy;
		int SkorZaFoodDrop;
		int ScoreZaWatchOut;
		int ScorezaCatSpikes;
		int ScorezaJump;
		int SkorZaMastermind ;
		int ScoreZaEggs ;
		int ScoreZaSmash ;
		int ScoreZaBubble ;
	
	/*namirnice*/
		int[] kolicinaNamirnicaDrinks 	= new int[8];
		int[] kolicinaNamirnicaFastFood 	= new int[8];
		int[] kolicinaNamirnicaFruits 	= new int[8];
		int[] kolicinaNamirnicaMeals 	= new int[8];
		int[] kolicinaNamirnicaSweets 	= new int[8];
		int[] kolicinaNamirnicaVeggies 	= new int[8];
		int[] kolicinaNamirnicaPotions = new int[4];
	
	
		int brojWatchOut;
		int brojJump;
		int brojSpikes;
		int brojFlappy;
		int brojFood;
	
	
		int energijaDnevnaSoba;
		int energijaKuhinjaSoba;
		int energijaKupatiloSoba;
		int energijaSpavacaSoba;
	
		int trenutnaVrednostCistoce;
	
	/// <summary>
	/// Set to 1 when the matching key exists. A fresh PlayerData leaves them 0, so on restore those
	/// keys are written but never removed.
	/// </summary>
	int UsaoMiniGames;
	int UsaoKlavir;
	int UsaoKasetofon;
	
	public PlayerData()
	{
	}
	
	/// <summary>
	/// Fills this object from PlayerPrefs. It also updates the stored play time as a side effect.
	/// </summary>
	public void Setuj_Podatke()
	{
		// Runs before any read, so anything the EnergyKontroler handler stores in PlayerPrefs is
		// captured below.
		if(GameObject.Find("EnergyKontroler")!=null)
			GameObject.Find("EnergyKontroler").SendMessage("SacuvajEnergije");
		

		if(PlayerPrefs.HasKey("UsaoMiniGames"))	UsaoMiniGames = 1;
		if(PlayerPrefs.HasKey("UsaoKlavir"))	UsaoKlavir = 1;
		if(PlayerPrefs.HasKey("UsaoKasetofon"))	UsaoKasetofon = 1;

		// Always the current device's ID. Zapamti_U_Player_Prefs never writes it back.
		DeviceID = SystemInfo.deviceUniqueIdentifier;
		sesija= PlayerPrefs.GetInt("Sesija");
		ukupnoVremeUApplikaciji = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji",0);
		// Adds the time since the last snapshot of this run (since app start for the first) to the
		// stored total and writes it back immediately. For example, a stored 100 s taken 30 s after
		// start gives 130. A second call 10 s later adds 10 and gives 140.
		ukupnoVremeUApplikaciji+=Time.realtimeSinceStartup-vremeDodato;
		vremeDodato=Time.realtimeSinceStartup;
		PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji",ukupnoVremeUApplikaciji);
		PlayerPrefs.Save();
		// Defaults of 35 xp, level 1 and 1000 coins apply only when those keys have never been
		// set.
		br_xp = PlayerPrefs.GetInt("TrenutniPoeni",35);
		lvl_igraca = PlayerPrefs.GetInt("TrenutniLevel",1);
	
		brojKoina = PlayerPrefs.GetInt("brojKoina",1000);
	
		jezik = PlayerPrefs.GetString("jezik","Engleski");
	
	
		OstavljenDaSpava = PlayerPrefs.GetString("OstavljenDaSpava","ne");
	
	
	
		kupljeniZidoviDnevna = PlayerPrefsX.GetBoolArray("kupljeniZidoviDnevna", false, 20);
		kupljeniPodoviDnevna = PlayerPrefsX.GetBoolArray("kupljeniPodoviDnevna", false, 20);
		kupljeniTepisiDnevna = PlayerPrefsX.GetBoolArray("kupljeniTepisiDnevna", false, 20);
		BrojIzabranZidDnevna = PlayerPrefs.GetInt("SelektovanZidDnevna",0);
		BrojIzabranPodDnevna =PlayerPrefs.GetInt("SelektovanPodDnevna",0);
		BrojIzabranTepihDnevna = PlayerPrefs.GetInt("SelektovanTepihDnevna",0);
	
		// Turns key presence into 1 or 2. For example, if "ZidoviDnevna3" exists and
		// "ZidoviDnevna4" does not, entries 3 and 4 become 1 and 2.
		for(int i=0; i<20; i++)
		{
			if(PlayerPrefs.HasKey("ZidoviDnevna"+i))
				pregledaoZidoveDnevna[i] = 1;
			else
				pregledaoZidoveDnevna[i] = 2;
			
			if(PlayerPrefs.HasKey("PodoviDnevna"+i))
				pregledaoPodoveDnevna[i] = 1;
			else
				pregledaoPodoveDnevna[i] =2;
			
			if(PlayerPrefs.HasKey("TepisiDnevna"+i))
				pregledaoTepiheDnevna[i] =1;
			else
				pregledaoTepiheDnevna[i] =2;
		}
	
		kupljeniZidoviKuhinja =PlayerPrefsX.GetBoolArray("kupljeniZidoviKuhinja", false, 20);
		kupljeniStoloviKuhinja =PlayerPrefsX.GetBoolArray("kupljeniStoloviKuhinja", false, 20);
		kupljeniFrizideri =PlayerPrefsX.GetBoolArray("kupljeniFrizideri", false, 20);
		BrojIzabranZidKuhinja = PlayerPrefs.GetInt("SelektovanZidKuhinja",0);
		BrojIzabranSto = PlayerPrefs.GetInt("SelektovanStoKuhinja",0);
		BrojIzabranFrizider = PlayerPrefs.GetInt("SelektovanFriziderKuhinja",0);
	
		for(int i=0; i<20; i++)
		{
			if(PlayerPrefs.HasKey("ZidoviKuhinja"+i))
				pregledaoZidoveKuhinja[i] =1;
			else
				pregledaoZidoveKuhinja[i] =2;

			if(PlayerPrefs.HasKey("Stolovi"+i))
				pregledaoStolove[i] =1;
			else pregledaoStolove[i] =2;
		
			// pregledaoFrizidere has six entries, so only i from 0 to 5 reads its keys. The walls
			// and tables still cover all 20.
			if(i<6)
			{
				if(PlayerPrefs.HasKey("Frizideri"+i))
					pregledaoFrizidere[i] =1;
				else pregledaoFrizidere[i] =2;
			}
		}
	
	
		kupljeniZidoviKupatilo =PlayerPrefsX.GetBoolArray("kupljeniZidoviKupatilo", false, 20);
		kupljeniPodoviKupatilo =PlayerPrefsX.GetBoolArray("kupljeniPodoviKupatilo", false, 20);
		kupljeniTepisiKupatilo =PlayerPrefsX.GetBoolArray("kupljeniTepisiKupatilo", false, 20);
		kupljenaVrataKupatilo =PlayerPrefsX.GetBoolArray("kupljenaVrataKupatilo", false, 20);
	
		BrojIzabranZidKupatilo = PlayerPrefs.GetInt("SelektovanZidKupatilo",0);
		BrojIzabranPodKupatilo = PlayerPrefs.GetInt("SelektovanPodKupatilo",0);
		BrojIzabranTepihKupatilo = PlayerPrefs.GetInt("SelektovanTepihKupatilo",0);
		brojIzabranaVrata = PlayerPrefs.GetInt("SelektovanaVrataKupatilo",0);
	
		for(int i=0; i<20; i++)
		{
			if(PlayerPrefs.HasKey("Zidovi"+i))
				pregledaoZidoveKupatilo[i] = 1;
			else
				pregledaoZidoveKupatilo[i] = 2;
		
			if(PlayerPrefs.HasKey("PodoviKupatilo"+i))
				pregledaoPodoveKupatilo[i] = 1;
			else
				pregledaoPodoveKupatilo[i] =2;
		
			if(PlayerPrefs.HasKey("TepisiKupatilo"+i))
				pregledaoTepiheKupatilo[i] =1;
			else
				pregledaoTepiheKupatilo[i] =2;
		
			if(PlayerPrefs.HasKey("VrataKupatilo"+i))
				pregledaoVrata[i] =1;
			else
				pregledaoVrata[i] =2;
		}
	
		kupljeniZidoviSpavaca =PlayerPrefsX.GetBoolArray("kupljeniZidoviSpavaca", false, 20);
		kupljenePosteljine =PlayerPrefsX.GetBoolArray("kupljenePosteljine", false, 20);
		kupljeneLampe =PlayerPrefsX.GetBoolArray("kupljeneLampe", false, 20);
	
		BrojIzabranZidSpavaca =PlayerPrefs.GetInt("SelektovanZidSpavaca",0);
		BrojIzabranaPosteljina=PlayerPrefs.GetInt("SelektovanaPosteljina",0);
		BrojIzabranaLampa=PlayerPrefs.GetInt("SelektovanaLampa",0);
	
		for(int i=0; i<20; i++)
		{
			if(PlayerPrefs.HasKey("ZidoviSpavaca"+i))
				pregledaoZidoveSpavaca[i] = 1;
			else
				pregledaoZidoveSpavaca[i] =2;
		
			if(PlayerPrefs.HasKey("Posteljine"+i))
				pregledaoPosteljine[i] =1;
			else
				pregledaoPosteljine[i] =2;
			
			// Only the first 16 lamp keys are checked.
			if(i<16)
			{
				if(PlayerPrefs.HasKey("LampeSpavaca"+i))
					pregledaoLampe[i] =1;
				else
					pregledaoLampe[i] =2;
			}
		}
	
	
		//Glasses novi
		kupljeneKape = PlayerPrefsX.GetBoolArray("kupljeneKape", false, 17);
		kupljeneOci = PlayerPrefsX.GetBoolArray("kupljeneOci", false, 11);
		kupljeneNaocare = PlayerPrefsX.GetBoolArray("kupljeneNaocare", false, 13);
		kupljeniOutfiti = PlayerPrefsX.GetBoolArray("kupljeniOutfiti", false, 17);
	
		BrojIzabranaKapa = PlayerPrefs.GetInt("SelektovanaKapa",0);
		BrojIzabraneOci = PlayerPrefs.GetInt("SelektovaneOci",0);
		// When the key is missing, the selected glasses index is -1, unlike the other selections,
		// which fall back to 0.
		BrojIzabraneNaocare = PlayerPrefs.GetInt("SelektovaneNaocare",-1);
		BrojIzabranOutfit = PlayerPrefs.GetInt("SelektovanOutfit",0);
	
	
		// One loop covers four arrays of different lengths. For example, at i = 11 caps, glasses
		// and outfits are read but eyes are skipped, and from i = 13 only caps and outfits remain.
		for(int i=0; i<17; i++)
		{
			if(PlayerPrefs.HasKey("KapeNove"+i))
				pregledaoKape[i] =1;
			else
				pregledaoKape[i] =2;
		
			if(i<11)
			{
				if(PlayerPrefs.HasKey("OciNove"+i))
					pregledaoOci[i] =1;
				else
					pregledaoOci[i] =2;
			}
		
			if(i<13)
			{
				if(PlayerPrefs.HasKey("NaocareNove"+i))
					pregledaoNaocare[i] =1;
				else
					pregledaoNaocare[i] =2;
			}
		
			if(PlayerPrefs.HasKey("OutfitiNovi"+i))
				pregledaoOutfite[i] =1;
			else
				pregledaoOutfite[i] =2;
		}
	
		SkorZaFlappy= PlayerPrefs.GetInt("HighScoreFlappy",0);
		SkorZaFoodDrop= PlayerPrefs.GetInt("HighScoreVocke",0);
		ScoreZaWatchOut = PlayerPrefs.GetInt("HighScoreWatch",0);
		// These score key names are shared with the restore below and must stay identical on both
		// sides.
		ScorezaCatSpikes=PlayerPrefs.GetInt("score",0);
		ScorezaJump=PlayerPrefs.GetInt("PoeniBroj",0);
		SkorZaMastermind =PlayerPrefs.GetInt("high",0);
		ScoreZaEggs =PlayerPrefs.GetInt("TrenutniHighScoreNoviDizajn",0);
		ScoreZaSmash =PlayerPrefs.GetInt("Score",0);
		ScoreZaBubble =PlayerPrefs.GetInt("BestScore",0);
	
	
		kolicinaNamirnicaDrinks = PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks",0,8);
		// Logs each of the eight drink counts as it is captured.
		for(int i=0; i<8; i++)
		 Debug.Log("kolicinaNamirnicaDrinksSave" + i +" : "+ kolicinaNamirnicaDrinks[i]);
		kolicinaNamirnicaFastFood = PlayerPrefsX.GetIntArray("kolicinaNamirnicaFastFood",0,8);
		kolicinaNamirnicaFruits = PlayerPrefsX.GetIntArray("kolicinaNamirnicaFruits",0,8);

		kolicinaNamirnicaMeals = PlayerPrefsX.GetIntArray("kolicinaNamirnicaMeals",0,8);

		kolicinaNamirnicaSweets = PlayerPrefsX.GetIntArray("kolicinaNamirnicaSweets",0,8);

		kolicinaNamirnicaVeggies = PlayerPrefsX.GetIntArray("kolicinaNamirnicaVeggies",0,8);
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
	
		// Only a stored 1 means on. Because KeepOnScreen defaults to 2, widget is false when that
		// key was never set.
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1)
			muzika=true;
		else
			muzika=false;
	
		if(PlayerPrefs.GetInt("KeepOnScreen",2)==1)
			widget = true;
		else
			widget = false;
	
		if(PlayerPrefs.GetInt("NotificationOn",1)==1) notif = true;
		else 
			notif = false;

			if(PlayerPrefs.HasKey("PresaoTutorijal")) PresaoTutorijal = true;	
			else PresaoTutorijal = false;
	
		brojWatchOut = PlayerPrefs.GetInt("brojWatchOut",0);
		brojJump= PlayerPrefs.GetInt("brojJump",0);
		brojSpikes = PlayerPrefs.GetInt("brojSpikes",0);
		brojFlappy = PlayerPrefs.GetInt("brojFlappy",0);
		brojFood = PlayerPrefs.GetInt("brojFood",0);

		if(PlayerPrefs.HasKey("vk")) zapratio_vk = true;	
		else zapratio_vk = false;

		if(PlayerPrefs.HasKey("youtube")) subscribovaoYouTube = true;	
		else subscribovaoYouTube = false;
	
		if(PlayerPrefs.HasKey("LikeCompany")) lajkovao = true;	
		else lajkovao = false;
	
		if(PlayerPrefs.HasKey("LikeGame")) lajkovao_2 = true;	
		else lajkovao_2 = false;
	
		if(PlayerPrefs.HasKey("Invite")) inviteovao = true;	
		else inviteovao = false;
	
		if(PlayerPrefs.HasKey("Share")) shareovao = true;	
		else shareovao = false;
	
		if(PlayerPrefs.HasKey("FollowOnTwitter")) zapratio = true;	
		else zapratio = false;
	
		if(PlayerPrefs.HasKey("Tweet")) tvitovao = true;	
		else tvitovao = false;
	
		brojInvite = PlayerPrefs.GetInt("brojInvite",0);
	
		//ovo nove nevidjene vrednosti
		energijaDnevnaSoba=PlayerPrefs.GetInt("EnergijaSobaIgra",1);
		// Per-room defaults of 45, 65 and 85, with 1 for the first room, apply when a key is
		// missing. Restore writes them under the same keys.
		energijaKuhinjaSoba=PlayerPrefs.GetInt("EnergijaKuhinja",45);
		energijaKupatiloSoba=PlayerPrefs.GetInt("EnergijaKupatilo",65);
		energijaSpavacaSoba=PlayerPrefs.GetInt("EnergijaSpavacaSoba",85);
	
		trenutnaVrednostCistoce=PlayerPrefs.GetInt("trenutnaVrednostCistoce",85);
	
		}
	
	#region ZapamtiUPP...
	/// <summary>
	/// Writes the loaded fields into PlayerPrefs using the key names and encodings that
	/// Setuj_Podatke reads.
	/// </summary>
	public void Zapamti_U_Player_Prefs()
	{
		if(UsaoMiniGames==1)
			PlayerPrefs.SetString("UsaoMiniGames","aaa");
		if(UsaoKlavir==1)
			PlayerPrefs.SetString("UsaoKlavir","aaa");
		if(UsaoKasetofon ==1)
			PlayerPrefs.SetString("UsaoKasetofon","aaa");

		
		// Stores the current local time as the decimal string of DateTime.ToBinary, which
		// DateTime.FromBinary(long.Parse(...)) can read back.
		PlayerPrefs.SetString("StaroVremeIzlaz",System.DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetString("pokrenuonekad","aaa");

		// Replaces this device's total play time with the saved one. vremeDodato is not reset, so
		// the next snapshot adds only the time since the last snapshot to this restored total.
		PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji",ukupnoVremeUApplikaciji);

		PlayerPrefs.SetInt("TrenutniLevel",lvl_igraca);
		PlayerPrefs.SetInt("TrenutniPoeni",br_xp);
		
		PlayerPrefs.SetInt("brojKoina",brojKoina);

		PlayerPrefs.SetInt("Sesija",sesija);	
		PlayerPrefs.SetString("jezik",jezik);
		
		PlayerPrefs.SetString("OstavljenDaSpava",OstavljenDaSpava);
		
		PlayerPrefsX.SetBoolArray("kupljeniZidoviDnevna", kupljeniZidoviDnevna);
		PlayerPrefsX.SetBoolArray("kupljeniPodoviDnevna", kupljeniPodoviDnevna);
		PlayerPrefsX.SetBoolArray("kupljeniTepisiDnevna", kupljeniTepisiDnevna);
		
		PlayerPrefs.SetInt("SelektovanZidDnevna" ,BrojIzabranZidDnevna);
		PlayerPrefs.SetInt("SelektovanPodDnevna" ,BrojIzabranPodDnevna);
		PlayerPrefs.SetInt("SelektovanTepihDnevna" ,BrojIzabranTepihDnevna);
		
		// Only entries equal to 1 write a key, and 2 removes nothing. Keys already on this device
		// survive a restore, so seen marks are merged rather than replaced.
		for(int i=0; i<20; i++)
		{
			if(pregledaoZidoveDnevna[i]==1)
				PlayerPrefs.SetString ("ZidoviDnevna"+i , "aaa");
			
			if(pregledaoPodoveDnevna[i]==1)
				PlayerPrefs.SetString ("PodoviDnevna"+i , "aaa");
			
			if(pregledaoTepiheDnevna[i]==1)
				PlayerPrefs.SetString ("TepisiDnevna"+i , "aaa");
		}
		
		
		
		PlayerPrefsX.SetBoolArray("kupljeniZidoviKuhinja", kupljeniZidoviKuhinja);
		PlayerPrefsX.SetBoolArray("kupljeniStoloviKuhinja", kupljeniStoloviKuhinja);
		PlayerPrefsX.SetBoolArray("kupljeniFrizideri", kupljeniFrizideri);
		
		PlayerPrefs.SetInt("SelektovanZidKuhinja", BrojIzabranZidKuhinja);
		PlayerPrefs.SetInt("SelektovanStoKuhinja", BrojIzabranSto);
		PlayerPrefs.SetInt("SelektovanFriziderKuhinja", BrojIzabranFrizider);
		
		for(int i=0; i<20; i++)
		{
			if(pregledaoZidoveKuhinja[i]==1)
				PlayerPrefs.SetString ("ZidoviKuhinja"+i , "aaa");
			
			if(pregledaoStolove[i]==1)
				PlayerPrefs.SetString ("Stolovi"+i , "aaa");
			
			if(i<6)
			{
				if(pregledaoFrizidere[i]==1)
					PlayerPrefs.SetString ("Frizideri"+i , "aaa");
			}
		}
		
		
		
		PlayerPrefsX.SetBoolArray("kupljeniZidoviKupatilo", kupljeniZidoviKupatilo);
		PlayerPrefsX.SetBoolArray("kupljeniPodoviKupatilo", kupljeniPodoviKupatilo);
		PlayerPrefsX.SetBoolArray("kupljeniTepisiKupatilo", kupljeniTepisiKupatilo);
		PlayerPrefsX.SetBoolArray("kupljenaVrataKupatilo", kupljenaVrataKupatilo);
		
		PlayerPrefs.SetInt("SelektovanZidKupatilo" ,BrojIzabranZidKupatilo);
		PlayerPrefs.SetInt("SelektovanPodKupatilo" ,BrojIzabranPodKupatilo);
		PlayerPrefs.SetInt("SelektovanTepihKupatilo" ,BrojIzabranTepihKupatilo);
		 PlayerPrefs.SetInt("SelektovanaVrataKupatilo" ,brojIzabranaVrata);
		
		for(int i=0; i<20; i++)
		{
			if(pregledaoZidoveKupatilo[i]==1)
				PlayerPrefs.SetString ("Zidovi"+i , "aaa");
			
			if(pregledaoPodoveKupatilo[i]==1)
				PlayerPrefs.SetString ("PodoviKupatilo"+i , "aaa");
			
			if(pregledaoTepiheKupatilo[i]==1)
				PlayerPrefs.SetString ("TepisiKupatilo"+i , "aaa");
			
			if(pregledaoVrata[i]==1)
				PlayerPrefs.SetString ("VrataKupatilo"+i , "aaa");
		}
		
		
		
		PlayerPrefsX.SetBoolArray("kupljeniZidoviSpavaca", kupljeniZidoviSpavaca);
		PlayerPrefsX.SetBoolArray("kupljenePosteljine", kupljenePosteljine);
		PlayerPrefsX.SetBoolArray("kupljeneLampe", kupljeneLampe);
		
		PlayerPrefs.SetInt("SelektovanZidSpavaca" ,BrojIzabranZidSpavaca);
		PlayerPrefs.SetInt("SelektovanaPosteljina" ,BrojIzabranaPosteljina);
		PlayerPrefs.SetInt("SelektovanaLampa" ,BrojIzabranaLampa);
		
		
		for(int i=0; i<20; i++)
		{
			if(pregledaoZidoveSpavaca[i]==1)
				PlayerPrefs.SetString ("ZidoviSpavaca"+i , "aaa");
			
			if(pregledaoPosteljine[i]==1)
				PlayerPrefs.SetString ("Posteljine"+i , "aaa");
			
			// Restores only the first 16 lamp keys, matching the read loop.
			if(i<16)
			{
				if(pregledaoLampe[i]==1)
					PlayerPrefs.SetString ("LampeSpavaca"+i , "aaa");
			}
		}
		
		//Glasses Novi
		
		PlayerPrefsX.SetBoolArray("kupljeneKape", kupljeneKape);
		PlayerPrefsX.SetBoolArray("kupljeneOci", kupljeneOci);
		PlayerPrefsX.SetBoolArray("kupljeneNaocare", kupljeneNaocare);
		PlayerPrefsX.SetBoolArray("kupljeniOutfiti", kupljeniOutfiti);
		
		PlayerPrefs.SetInt("SelektovanaKapa" ,BrojIzabranaKapa);
		PlayerPrefs.SetInt("SelektovaneOci" ,BrojIzabraneOci);
		PlayerPrefs.SetInt("SelektovaneNaocare" ,BrojIzabraneNaocare);
		PlayerPrefs.SetInt("SelektovanOutfit" ,BrojIzabranOutfit);
		
		// Uses the same length guards as the read loop. Caps and outfits cover 17 entries, eyes 11
		// and glasses 13.
		for(int i=0; i<17; i++)
		{
			if(pregledaoKape[i]==1)
				PlayerPrefs.SetString ("KapeNove"+i , "aaa");
			
			if(i<11)
			{
				if(pregledaoOci[i]==1)
					PlayerPrefs.SetString ("OciNove"+i , "aaa");
			}
			
			if(i<13)
			{
				if(pregledaoNaocare[i]==1)
					PlayerPrefs.SetString ("NaocareNove"+i , "aaa");
			}
			
			if(pregledaoOutfite[i]==1)
				PlayerPrefs.SetString ("OutfitiNovi"+i , "aaa");
		}
		
		PlayerPrefs.SetInt("HighScoreFlappy" ,SkorZaFlappy);
		PlayerPrefs.SetInt("HighScoreVocke" ,SkorZaFoodDrop);
		PlayerPrefs.SetInt("HighScoreWatch" ,ScoreZaWatchOut);
		PlayerPrefs.SetInt("score" ,ScorezaCatSpikes);
		PlayerPrefs.SetInt("PoeniBroj" ,ScorezaJump);
		PlayerPrefs.SetInt("high" ,SkorZaMastermind);
		PlayerPrefs.SetInt("TrenutniHighScoreNoviDizajn" ,ScoreZaEggs);
		PlayerPrefs.SetInt("Score" ,ScoreZaSmash);
		PlayerPrefs.SetInt("BestScore" ,ScoreZaBubble);
		
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks",kolicinaNamirnicaDrinks);
		// Logs each restored drink count.
		for(int i=0; i<8; i++)
		 Debug.Log("kolicinaNamirnicaDrinksLoad" + i +" : "+ kolicinaNamirnicaDrinks[i]);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaFastFood",kolicinaNamirnicaFastFood);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaFruits",kolicinaNamirnicaFruits);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaMeals",kolicinaNamirnicaMeals);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaSweets",kolicinaNamirnicaSweets);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaVeggies",kolicinaNamirnicaVeggies);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions",kolicinaNamirnicaPotions);
		
		
		/*---------------------Pod-izbornik---------------------*/
		
		/*--Settings--*/
		if(muzika) 
			PlayerPrefs.SetInt("MuzikaOn",1);
		else 
			PlayerPrefs.SetInt("MuzikaOn",2);
		
		if(widget) 
			PlayerPrefs.SetInt("KeepOnScreen",1);
		else 
			PlayerPrefs.SetInt("KeepOnScreen",2);
		
		if(notif) 
			PlayerPrefs.SetInt("NotificationOn",1);
		else 
			PlayerPrefs.SetInt("NotificationOn",2);
		
		// Updates SettingsEkran's static copies too, so the settings screen shows the restored
		// values.
		SettingsEkran.muzika = muzika;
		SettingsEkran.widget = widget;
		SettingsEkran.notif = notif;			
	
		// Unlike the seen marks, these presence flags delete their key when false, so the device
		// ends with exactly the saved state.
		if(PresaoTutorijal)		PlayerPrefs.SetString("PresaoTutorijal","aaa");
		else			
		{
			PlayerPrefs.DeleteKey("PresaoTutorijal");
		}	
		/*--Mini-igre--*/
		PlayerPrefs.SetInt("brojWatchOut",brojWatchOut);
		PlayerPrefs.SetInt("brojJump",brojJump);
		PlayerPrefs.SetInt("brojSpikes",brojSpikes);
		PlayerPrefs.SetInt("brojFlappy",brojFlappy);
		PlayerPrefs.SetInt("brojFood",brojFood);
		
		/*--Eksterno--*/
		if(zapratio_vk)		PlayerPrefs.SetString("vk","aaa");		
		else 
		{
			PlayerPrefs.DeleteKey("vk");
		}
		
		if(subscribovaoYouTube	)		PlayerPrefs.SetString("youtube","aaa");		
		else
		{
			PlayerPrefs.DeleteKey("youtube");
		}
		
		
		if(lajkovao)		PlayerPrefs.SetString("LikeCompany","aaa");		
		else
		{
			PlayerPrefs.DeleteKey("LikeCompany");	
		}
		
		if(lajkovao_2)		PlayerPrefs.SetString("LikeGame","aaa");		
		else
		{
			PlayerPrefs.DeleteKey("LikeGame");
		}
		
		if(inviteovao)		PlayerPrefs.SetString("Invite","aaa");		
		else
		{
			PlayerPrefs.DeleteKey("Invite");
		}
		
		if(shareovao)		PlayerPrefs.SetString("Share","aaa");		
		else
		{
			PlayerPrefs.DeleteKey("Share");
		}
		
		if(zapratio)		PlayerPrefs.SetString("FollowOnTwitter","aaa");		
		else
		{
			PlayerPrefs.DeleteKey("FollowOnTwitter");
		}
		
		if(tvitovao)		PlayerPrefs.SetString("Tweet","aaa");		
		else
		{
			PlayerPrefs.DeleteKey("Tweet");
		}
		
		
		PlayerPrefs.SetInt("brojInvite",brojInvite);
		
		//ovo nove nevidjene vrednosti
		PlayerPrefs.SetInt("EnergijaSobaIgra",energijaDnevnaSoba);
		// Writes the room energies under the same keys that Setuj_Podatke read them from.
		PlayerPrefs.SetInt("EnergijaKuhinja",energijaKuhinjaSoba);
		PlayerPrefs.SetInt("EnergijaKupatilo",energijaKupatiloSoba);
		PlayerPrefs.SetInt("EnergijaSpavacaSoba",energijaSpavacaSoba);
		
		PlayerPrefs.SetInt("trenutnaVrednostCistoce",trenutnaVrednostCistoce);
		
		
		
		}
		#endregion
	} 
}
