// Plain stand-in for the Play Games service (sign-in, leaderboards, achievements and saved games in the cloud), with the
// members GPlaySkripta calls. Sign-in succeeds for a local player; saved games are kept for the run; the select UI
// answers with the saved game the host chose (SelectAnswer) or a new, unnamed one; scores and achievements are recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; private set; }
		static PlayGamesClientConfiguration konfiguracija;

		public static void InitializeInstance(PlayGamesClientConfiguration config) { konfiguracija = config; }
		public static PlayGamesPlatform Activate()
		{
			Instance = new PlayGamesPlatform();
			Social.Active = Instance;
			return Instance;
		}

		public bool authenticated { get; private set; }
		public string userName { get { return authenticated ? "Local player" : ""; } }
		public ILocalUser localUser { get { return this; } }
		/// <summary>
		/// Sign-in succeeds at once and reports true, with no account or network, unlike the real
		/// plugin, where sign-in can fail and report false.
		/// </summary>
		public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		public void SignOut() { authenticated = false; }

		/// <summary>Recorded: the scores, achievements and leaderboards shown.</summary>
		public static readonly List<string> Reported = new List<string>();
		/// <summary>
		/// The score is recorded even when no one is signed in, and then the callback gets false.
		/// Nothing is sent to a leaderboard service.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback) { Reported.Add("score " + board + " " + score); callback(authenticated); }
		public void ReportProgress(string id, double progress, Action<bool> callback) { Reported.Add("achievement " + id + " " + progress); callback(authenticated); }
		public void ShowLeaderboardUI(string board) { Reported.Add("leaderboard " + board); }

		public ISavedGameClient SavedGame
		{
			get
			{
				if (konfiguracija == null || !konfiguracija.savedGames) throw new InvalidOperationException("Saved games are not enabled in the configuration.");
				return SavedGameClient.Instance;
			}
		}

		/// <summary>Host: the saved game the select UI answers with; null answers with a new, unnamed one.</summary>
		public static string SelectAnswer;
		public static void Reset() { Instance = null; konfiguracija = null; SelectAnswer = null; Reported.Clear(); SavedGameClient.Instance = new SavedGameClient(); }
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }

	public class PlayGamesClientConfiguration
	{
		internal bool savedGames;
		public class Builder
		{
			bool savedGames;
			public Builder EnableSavedGames() { savedGames = true; return this; }
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration { savedGames = savedGames }; }
		}
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success = 1, TimeoutError = -1, InternalError = -2, AuthenticationError = -3, BadInputError = -4 }
	public enum SelectUIStatus { SavedGameSelected = 1, UserClosedUI = 2, InternalError = -1, TimeoutError = -2, AuthenticationError = -3, BadInputError = -4 }
	public enum ConflictResolutionStrategy { UseLongestPlaytime, UseOriginal, UseUnmerged }

	public interface ISavedGameMetadata
	{
		bool IsOpen { get; }
		string Filename { get; }
		string Description { get; }
		TimeSpan TotalTimePlayed { get; }
	}

	public class SavedGameMetadataUpdate
	{
		internal string opis;
		internal TimeSpan? vreme;
		internal byte[] slika;
		public class Builder
		{
			readonly SavedGameMetadataUpdate u = new SavedGameMetadataUpdate();
			public Builder WithUpdatedDescription(string d) { u.opis = d; return this; }
			public Builder WithUpdatedPlayedTime(TimeSpan t) { u.vreme = t; return this; }
			public Builder WithUpdatedPngCoverImage(byte[] png) { u.slika = png; return this; }
			public SavedGameMetadataUpdate Build() { return u; }
		}
	}

	public interface ISavedGameClient
	{
		void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);
		void ShowSelectSavedGameUI(string title, uint maxDisplayed, bool showCreate, bool showDelete, Action<SelectUIStatus, ISavedGameMetadata> callback);
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy strategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate update, byte[] data, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> callback);
	}

	/// <summary>The saved games of this run, kept by file name.</summary>
	public class SavedGameClient : ISavedGameClient
	{
		public class Metadata : ISavedGameMetadata
		{
			public bool IsOpen { get; internal set; }
			public string Filename { get; internal set; }
			public string Description { get; internal set; }
			public TimeSpan TotalTimePlayed { get; internal set; }
			public byte[] Data { get; internal set; }
			public byte[] CoverImage { get; internal set; }
			public override string ToString() { return Filename + " (" + Description + ")"; }
		}
		public static SavedGameClient Instance = new SavedGameClient();
		public readonly Dictionary<string, Metadata> Games = new Dictionary<string, Metadata>();

		static bool Prijavljen { get { return GooglePlayGames.PlayGamesPlatform.Instance != null && GooglePlayGames.PlayGamesPlatform.Instance.authenticated; } }

		public void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback)
		{
			if (!Prijavljen) { callback(SavedGameRequestStatus.AuthenticationError, new List<ISavedGameMetadata>()); return; }
			callback(SavedGameRequestStatus.Success, Games.Values.Where(g => g.Data != null).Cast<ISavedGameMetadata>().ToList());
		}
		/// <summary>
		/// No UI is shown. The answer comes at once from the saved game named by SelectAnswer, else
		/// a new unnamed game if creation is allowed, else a closed UI. The title, maxDisplayed and
		/// showDelete are ignored.
		/// </summary>
		public void ShowSelectSavedGameUI(string title, uint maxDisplayed, bool showCreate, bool showDelete, Action<SelectUIStatus, ISavedGameMetadata> callback)
		{
			if (!Prijavljen) { callback(SelectUIStatus.AuthenticationError, null); return; }
			string izbor = GooglePlayGames.PlayGamesPlatform.SelectAnswer;
			if (izbor != null && Games.TryGetValue(izbor, out var m)) callback(SelectUIStatus.SavedGameSelected, m);
			else if (showCreate) callback(SelectUIStatus.SavedGameSelected, new Metadata { Filename = "" });
			else callback(SelectUIStatus.UserClosedUI, null);
		}
		/// <summary>
		/// The data source and the conflict strategy are ignored. There is only one copy of each
		/// game, so no conflict can arise.
		/// </summary>
		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy strategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (!Prijavljen || string.IsNullOrEmpty(filename)) { callback(Prijavljen ? SavedGameRequestStatus.BadInputError : SavedGameRequestStatus.AuthenticationError, null); return; }
			if (!Games.TryGetValue(filename, out var m)) Games[filename] = m = new Metadata { Filename = filename, Description = "" };
			m.IsOpen = true;
			callback(SavedGameRequestStatus.Success, m);
		}
		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate update, byte[] data, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (!(metadata is Metadata m) || !m.IsOpen) { callback(SavedGameRequestStatus.BadInputError, metadata); return; }
			m.Data = (byte[])data.Clone();
			if (update.opis != null) m.Description = update.opis;
			if (update.vreme.HasValue) m.TotalTimePlayed = update.vreme.Value;
			if (update.slika != null) m.CoverImage = update.slika;
			m.IsOpen = false;
			callback(SavedGameRequestStatus.Success, m);
		}
		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> callback)
		{
			if (!(metadata is Metadata m) || !m.IsOpen) { callback(SavedGameRequestStatus.BadInputError, null); return; }
			m.IsOpen = false;
			callback(SavedGameRequestStatus.Success, m.Data ?? new byte[0]);
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer { internal static class Prazno { } }
namespace GooglePlayGames.BasicApi.Nearby { internal static class Prazno { } }
namespace GooglePlayGames.OurUtils { internal static class Prazno { } }
