/*
 * Connects the game to Google Play Games. It signs the player in, reports achievements and
 * leaderboard scores, and moves save data between the cloud and SaveGame.control. Start turns on
 * the platform with saved games enabled. If the PlayerPrefs key LogovanSaGoogle exists, Start also
 * signs in silently. A successful sign-in sets Logovan, stores that key and tells the settings
 * object "0SetingsCeoKupljeno" by SendMessage. Saving and loading share one callback chain: the
 * entry point sets mSaving, a slot is picked or opened, and SavedGameOpened uses mSaving to either
 * write data or read it back into ProcessCloudData. Logovan gates saving and achievements, while
 * scores and leaderboards check the platform's own authenticated state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Nearby;
using GooglePlayGames.OurUtils;


public class GPlaySkripta : MonoBehaviour 
{
	/// <summary>
	/// Set by a successful sign-in through this class and cleared by IzlogujSe. Saving, autosave
	/// and achievements check this flag rather than the platform.
	/// </summary>
	private bool Logovan;
	/// <summary>
	/// One-shot request: the next LogovanJe fetches the saves list for the login dialog and resets
	/// this to false.
	/// </summary>
	public  bool loadujIgruPoLoginu = false;
	/// <summary>
	/// Holds the LoginDijalogGoogleGameServices that FetchCallback reports to; when this is null,
	/// the result is dropped.
	/// </summary>
	public Transform LogintoSaveloadgame;
	private bool loguje_se;
	/// <summary>
	/// Tells the shared callbacks SavedGameSelected and SavedGameOpened whether the current slot
	/// operation is a save (true) or a load (false). Each entry point sets it before opening a
	/// slot.
	/// </summary>
	private bool mSaving;
	
	/// <summary>
	/// ProcessCloudData and Restartuj turn on LoaderGoogleGlavna in scene index 1 and LoaderGoogle
	/// in any other scene.
	/// </summary>
	public GameObject LoaderGoogle;
	public GameObject LoaderGoogleGlavna;
	
	public static bool mozeDisable = true;
	
	/// <summary>
	/// Indexed by the leader argument of SendScore and ShowLeaderBoard, so valid indices are 0 to
	/// 8.
	/// </summary>
	private string[] LeaderBoardIds = new string[]{"LEADERBOARD_ID_1",
		"LEADERBOARD_ID_2",
		"LEADERBOARD_ID_3",
		"LEADERBOARD_ID_4",
		"LEADERBOARD_ID_5",
		"LEADERBOARD_ID_6",
		"LEADERBOARD_ID_7",
		"LEADERBOARD_ID_8",
		"LEADERBOARD_ID_9"};
	
	/// <summary>
	/// Indexed by OtkljucajAch, so valid indices are 0 to 4.
	/// </summary>
	private  string[] AchIDs = new string[]{"ACHIEVEMENT_ID_1",
		"ACHIEVEMENT_ID_2",
		"ACHIEVEMENT_ID_3",
		"ACHIEVEMENT_ID_4",
		"ACHIEVEMENT_ID_5"
	};
	
	
	void Start () 
	{
		
		if(Logovan || loguje_se)
		{
			Debug.LogWarning("Ignoring repeated call to Authenticate().");
			return;
		}
		
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.EnableSavedGames()
				.Build();
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.DebugLogEnabled = true;
		
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();
		
		Debug.Log("aktiviran plugin");
		// Only the key's presence is tested. It is stored on each sign-in and deleted by
		// IzlogujSe, so a player who was signed in is signed in again here, with no cloud save.
		if(PlayerPrefs.HasKey("LogovanSaGoogle"))
		{
			LogujSe(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
	
	
	
	
	public void ProveriSignIn()
	{
		if(JelLogovan())
		{
			LogovanJe();
		}
		else
		{
			NijeLogovan();	
		}

		SettingsProvera();

	}
	public void pom1()
	{
	}
	public void pom2()
	{
	}
	
	
	public bool JelLogovan()
	{
		
		return Social.localUser.authenticated;

	}
	
	
	void LogovanJe()
	{
		// The flag is cleared before the fetch, so later sign-in checks don't repeat it.
		// ReadNetworkOnly asks the server rather than the local cache.
		if (loadujIgruPoLoginu)
		{
			loadujIgruPoLoginu = false;
		((PlayGamesPlatform) Social.Active).SavedGame.FetchAllSavedGames (DataSource.ReadNetworkOnly, FetchCallback);
		
		}
		if(GameObject.Find ("0SetingsCeoKupljeno") != null)
		{
			GameObject.Find ("0SetingsCeoKupljeno").SendMessage("ProverioGoogle", "logovan");
		}
		SettingsProvera();
    }
	
	void NijeLogovan()
	{
		
		if(GameObject.Find ("0SetingsCeoKupljeno") != null)
		{
			GameObject.Find ("0SetingsCeoKupljeno").SendMessage("ProverioGoogle", "nijelogovan");
		}
		SettingsProvera();
	}
	
	
	 /// <summary>
	 /// Answers the login dialog: ImaLoadIgre when at least one save exists, Quit for an empty
	 /// list, and GreskaKodLogovanja for any failed status.
	 /// </summary>
	 void FetchCallback (SavedGameRequestStatus status, List<ISavedGameMetadata> game) 
	{
		if (status == SavedGameRequestStatus.Success) 
		{
			Debug.Log ("FetchCallback (status == SavedGameRequestStatus.Success) ");
			if (game.Count > 0)
			{
				Debug.Log ("FetchCallback (game.Count > 0) ");
				if(LogintoSaveloadgame != null)
				{
					LogintoSaveloadgame.GetComponent<LoginDijalogGoogleGameServices>().ImaLoadIgre();
				}
			}
			else
			{
				Debug.Log ("FetchCallback (game.Count == 0) -> Quit");
				
				if(LogintoSaveloadgame != null)
				{
					LogintoSaveloadgame.GetComponent<LoginDijalogGoogleGameServices>().Quit();
				}
			}
		}
		else 
		{
			Debug.Log ("FetchCallback (status != SavedGameRequestStatus.Success) ");
			
			if(LogintoSaveloadgame != null)
			{
				LogintoSaveloadgame.GetComponent<LoginDijalogGoogleGameServices>().GreskaKodLogovanja();
			}
		}
	}
	
	
	/// <summary>
	/// Forwards the result to SettingsEkran only in scene index 1; in other scenes it is dropped.
	/// </summary>
	void ImaSaveove(bool imasaveove)
	{
		if(Application.loadedLevel == 1)
		{
			Debug.Log ("Application.loadedLevel == 1 GPlaySkripta -> imasaveove : " + imasaveove.ToString());

			if(GameObject.Find ("0SetingsCeoKupljeno") != null)
			{
				GameObject.Find ("0SetingsCeoKupljeno").transform.GetComponent<SettingsEkran>().ImaSaveove(imasaveove);
			}
		}
	}
	
	
	 /// <summary>
	 /// A failed status counts as having no saves, so the settings screen gets false both for an
	 /// empty list and for an error.
	 /// </summary>
	 void FetchCallback2 (SavedGameRequestStatus status, List<ISavedGameMetadata> game) 
	{
		if (status == SavedGameRequestStatus.Success) 
		{
			if (game.Count > 0)
			{
				ImaSaveove(true);
			}
			else
			{
				ImaSaveove(false);
			}
		}
		else 
		{
			ImaSaveove(false);
		}
	}
	
	
	
	/// <summary>
	/// When Logovan is false, no request is made and the answer is false at once. Otherwise the
	/// answer arrives later through FetchCallback2.
	/// </summary>
	public void SettingsProvera()
	{
		if(Logovan)
		{
			Debug.Log ("Settings provera");
			((PlayGamesPlatform) Social.Active).SavedGame.FetchAllSavedGames (DataSource.ReadNetworkOnly, FetchCallback2);
		}
		else
		{
			Debug.Log ("Settings provera -> nije logovan -> nema saveove");
			ImaSaveove(false);
		}
	}
	
	
	public void IzlogujSe()
	{
		Logovan = false;
		PlayerPrefs.DeleteKey("LogovanSaGoogle");
		((PlayGamesPlatform) Social.Active).SignOut();
		
		Debug.Log ("izlogovao se");
		
		if(Application.loadedLevel == 1 && GameObject.Find ("0SetingsCeoKupljeno") != null)
		{
			GameObject.Find ("0SetingsCeoKupljeno").SendMessage("ProverioGoogle", "nijelogovan");
		}
			
	}
	
	
	/// <summary>
	/// With save = true, a cloud save with the slot picker runs right after a successful sign-in.
	/// If the platform is already authenticated, no sign-in is attempted and the save runs at once.
	/// </summary>
	public void LogujSe(bool save)
	{
		Debug.Log ("krece logovanje");
		
		if( GameObject.Find ("Komunikacija") != null)
		{
		GameObject.Find ("Komunikacija").SendMessage ("OnemoguciResume");
		}

		// No sign-in prompt appears when the platform is already authenticated; the else branch
		// does the same bookkeeping as LogovanCallback directly.
		if (!Social.localUser.authenticated) 
		{
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					LogovanCallback();

					if(save)
					{
						_SaveToCloud();
					}
				} else {
					Debug.Log ("greska u logovanju");
					loguje_se = false;
					NijeLogovan();
					StartCoroutine(ProveraLogovanjaKorutina());
				}
			});		
		
		}
		else
		{
			// Set first, so the settings check in LogovanJe looks for the cloud saves.
			Logovan = true;
			LogovanJe();
			
			Debug.Log ("logovao se konacno");

			if( GameObject.Find ("Komunikacija") != null)
			{
				GameObject.Find ("Komunikacija").SendMessage ("OnemoguciResume");
			}

			
			PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
			
			if(Application.loadedLevel ==1 && GameObject.Find ("0SetingsCeoKupljeno") != null)
			{
				GameObject.Find ("0SetingsCeoKupljeno").SendMessage("ProverioGoogle", "logovan");
			}
			
			
			loguje_se = false;
			
			if(save)
			{
				_SaveToCloud();
			}
		}
	}
	
		/// <summary>
		/// Polls up to 10 times, 0.5 seconds apart, so for about 5 seconds. Each miss reports "not
		/// signed in". The first authenticated check runs LogovanCallback and ends the loop.
		/// </summary>
		IEnumerator ProveraLogovanjaKorutina()
	{
		int i=0;
		while(i<10)
		{
			if(!JelLogovan())
			{
				NijeLogovan();
				yield return new WaitForSeconds(0.5f);
			}
			else
			{
				LogovanCallback();
				
				yield return null;
				break;
			}
			i++;
		}
	}
	
	/// <summary>
	/// LogovanJe runs before Logovan is set, so its own settings check answers "no saves". The
	/// SettingsProvera at the end runs with the flag set and fetches the real list.
	/// </summary>
	void LogovanCallback()
	{
		LogovanJe();
		
		Debug.Log ("logovao se konacno");
		Logovan = true;
		
		PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
		
		
		Debug.Log ("logovao se");
		
		if(Application.loadedLevel == 1 && GameObject.Find ("0SetingsCeoKupljeno") != null)
		{
			GameObject.Find ("0SetingsCeoKupljeno").SendMessage("ProverioGoogle", "logovan");
		}
		
		
		loguje_se = false;
		
		SettingsProvera();
	}
	
	
	
	
	
	/// <summary>
	/// Reporting 100 percent progress unlocks the achievement. The callback ignores whether the
	/// report succeeded.
	/// </summary>
	public void OtkljucajAch(int ach)
	{
		Debug.Log ("otkljucava ach "+ach);
       if(Logovan)
		{
		Social.ReportProgress(AchIDs[ach], 100.0f, (bool success) => {
		});

		}
	}
	
	
	public void SendScore(int score, int leader)
	{
		Debug.Log ("igrica br: "+leader +" salje skor: "+score);
		// Sends whenever the platform is authenticated, whether or not Logovan is set.
		if(Social.localUser.authenticated)
		{
		
			Social.ReportScore (score, LeaderBoardIds[leader], (bool success) => {
			});
		}

	}
	
	
	
	public void ShowLeaderBoard(int indexLeaderboard)
	{
		
		Debug.Log("prikazi leaderboard " + indexLeaderboard);
		
		if( GameObject.Find ("Komunikacija") != null)
		{
		GameObject.Find ("Komunikacija").SendMessage ("OnemoguciResume");
		}
		
		if(Social.localUser.authenticated)
		{

			((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(LeaderBoardIds[indexLeaderboard]);
			
		}
		else
		{
			// Signs in first and opens the leaderboard only on success. The flag and key are
			// stored as in a normal sign-in, but the settings screen isn't told.
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					Logovan = true;

					if( GameObject.Find ("Komunikacija") != null)
					{
						GameObject.Find ("Komunikacija").SendMessage ("OnemoguciResume");
					}
					PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
					((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(LeaderBoardIds[indexLeaderboard]);
					
				} else {
					Debug.Log ("greska u logovanju");
				}
			});		
			
		}
	}
	
	
	public void _SaveToCloud()
	{
		if( GameObject.Find ("Komunikacija") != null)
		{
		GameObject.Find ("Komunikacija").SendMessage ("OnemoguciResume");
		}
		// Null makes SaveToCloud show the slot picker instead of writing to a fixed name.
		SaveToCloud(null);
	}
	
	public void _LoadFromCloud()
	{
		if( GameObject.Find ("Komunikacija") != null)
		{
		GameObject.Find ("Komunikacija").SendMessage ("OnemoguciResume");
		}
		LoadFromCloud();
	}
	
	/// <summary>
	/// The slot AutoSave writes to. SavedGameOpened replaces it with the name of each loaded slot,
	/// so later autosaves go to that slot.
	/// </summary>
	string mAutoSaveName = "Autosave";
	
	public void AutoSave()
	{
		if(Logovan)
		{
			
			SaveToCloud(mAutoSaveName);
		}
	}
	
	/// <summary>
	/// Null means the slot held no data, and nothing changes. Otherwise the bytes replace the
	/// player data in SaveGame.control.
	/// </summary>
	void ProcessCloudData(byte[] cloudData)
	{
		
		if(cloudData == null)
		{
			Debug.Log("No data saved to the cloud yet...");
			return;
		}
		
		Debug.Log("Decoding cloud data from bytes. cloudData lenght = " + cloudData.Length);
		
		SaveGame.control.SetPlayerData(cloudData);
		
		Debug.Log("Merging with existing game progress.");
		
		mozeDisable = false;

		if(Application.loadedLevel == 1)
		{
			LoaderGoogleGlavna.SetActive(true);
		}
		else 
		{
			LoaderGoogle.SetActive(true);
		}
	}
	
	
	public void Restartuj()
	{
		mozeDisable = false;
		
	if(Application.loadedLevel == 1)
		{
			LoaderGoogleGlavna.SetActive(true);
		}
	else 
		{
			LoaderGoogle.SetActive(true);
		}
	}
	
	
	
	/// <summary>
	/// The picker lists at most one saved game and offers delete but not create. The choice goes to
	/// SavedGameSelected with mSaving false.
	/// </summary>
	public void LoadFromCloud()
	{
		Debug.Log("Loading game progress from the cloud.");
		
		mSaving = false;
		
		((PlayGamesPlatform) Social.Active).SavedGame.ShowSelectSavedGameUI("Select saved game to load",
		                                                                    1,
		                                                                    false,
		                                                                    true,
		                                                                    SavedGameSelected);
	}
	
	
	/// <summary>
	/// Does nothing while Logovan is false. A null filename shows the picker (up to 4 slots, with
	/// create and delete); a name opens that slot directly. On conflicts, the version with the
	/// longest played time is kept.
	/// </summary>
	void SaveToCloud(string filename)
	{

		if(Logovan)
		{
			Debug.Log("Saving progress to the cloud...");
			
			mSaving = true;
			
			
			if(filename == null)
			{
				((PlayGamesPlatform) Social.Active).SavedGame.ShowSelectSavedGameUI("Save game progress", 4, true, true,
				                                                                    SavedGameSelected);
				
			}
			else
			{
				((PlayGamesPlatform) Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename,
				                                                                                  DataSource.ReadCacheOrNetwork,
				                                                                                  ConflictResolutionStrategy.UseLongestPlaytime,
				                                                                                  SavedGameOpened);
				
			}
		}
	}
	
	public void SavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
	{
		if (status == SelectUIStatus.SavedGameSelected) 
		{
			// handle selected game save
			string filename = game.Filename;
			
			Debug.Log("opening saved game:  " + game);
			
			if(mSaving)
			{
				// A slot without a name gets one made of "save" plus the current time as
				// DateTime.ToBinary's long value.
				if(filename == null || filename.Length == 0)
				{
					filename = "save" + DateTime.Now.ToBinary();
				}
			}
			
			((PlayGamesPlatform) Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename,
			                                                                                  DataSource.ReadCacheOrNetwork,
			                                                                                  ConflictResolutionStrategy.UseLongestPlaytime,
			                                                                                  SavedGameOpened);
		} 
		else 
		{
			Debug.LogWarning("Error selecting save game: " + status);
		}
	}
	
	/// <summary>
	/// Copies the string's UTF-16 code units as raw bytes, two per char, so "ab" becomes 4 bytes.
	/// GetString turns those 4 bytes back into 2 chars.
	/// </summary>
	public byte[] GetBytes (string str) 
	{
		byte[] bytes = new byte[str.Length * sizeof(char)];
		System.Buffer.BlockCopy (str.ToCharArray (), 0, bytes, 0, bytes.Length);
		return bytes;
	}
	
	public string GetString (byte[] bytes) 
	{
		char[] chars = new char[bytes.Length / sizeof(char)];
		System.Buffer.BlockCopy (bytes, 0, chars, 0, bytes.Length);
		return new string (chars);
	}
	
	public void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if (status == SavedGameRequestStatus.Success)
		{
			if(mSaving)
			{
				byte[] image = null;
				Debug.Log("Saving to " + game);
				
				byte[] SaveData = SaveGame.control.GetPlayerData();

				string desc = string.Empty;
				if(game.Filename == mAutoSaveName)
				{
					// Gives a description such as "Level : 3 at <time>", with the slot name in
					// front when writing to mAutoSaveName.
					desc = mAutoSaveName + " Level : "+LevelKontroler.level+ " at "+DateTime.Now;
				}
				else
				{
				desc = "Level : "+LevelKontroler.level+ " at "+DateTime.Now;
				}
				 

				// Total seconds from PlayerPrefs, or 0 if unset, become the played time that the
				// longest-playtime conflict rule compares. For example, 90 seconds gives a
				// TimeSpan of 00:01:30.
				float igranoSekundi = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji",0f);
				TimeSpan tmsp = TimeSpan.FromSeconds(igranoSekundi);
				
				SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder()
					.WithUpdatedPlayedTime(tmsp)
						.WithUpdatedDescription(desc);
				
				if (image != null)
				{
					Debug.Log("Save image of len " + image.Length);
					byte[] imgData = image;
					
					builder = builder.WithUpdatedPngCoverImage(imgData);
				}
				else
				{
					Debug.Log("No image avail");
					
				}
				
				SavedGameMetadataUpdate updatedMetadata = builder.Build();
				
				((PlayGamesPlatform) Social.Active).SavedGame.CommitUpdate( game, updatedMetadata, SaveData, SavedGameWritten);
			}
			else
			{
				mAutoSaveName = game.Filename;
				((PlayGamesPlatform) Social.Active).SavedGame.ReadBinaryData(game, SavedGameLoaded);
			}
			
		}
		else 
		{
			Debug.LogWarning("Error opening game: " + status);
		}
	}

	public void SavedGameLoaded(SavedGameRequestStatus status, byte[] data)
	{
		// Only a successful read reaches ProcessCloudData; after a failure, the game data stays as
		// it was.
		if (status == SavedGameRequestStatus.Success)
		{
			Debug.Log ("SaveGameLoaded, success=" + status);
			ProcessCloudData(data);
		}
		else 
		{
			Debug.LogWarning("Error reading game: " + status);
		}
	}
	
	public void SavedGameWritten (SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if(status == SavedGameRequestStatus.Success)
		{
			Debug.Log("Game " + game.Description + " written" );
		}
		else
		{
			Debug.LogWarning("Error saving game: " + status);
		}
	}




	
}
