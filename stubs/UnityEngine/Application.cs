// Plain stand-in for Unity's Application, PlayerPrefs, Resources, Screen, SystemInfo and Handheld, written for this project.
// The data folder is a setting: the environment variable UNITY_DATA_PATH, else ~/.local/share/unity-stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WSAPlayerX86, WSAPlayerX64, WSAPlayerARM }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

	public static class Application
	{
		public static string persistentDataPath { get; private set; } = PodrazumevanFolder();
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isMobilePlatform { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate = -1;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return SceneNames.TryGetValue(loadedLevel, out var s) ? s : loadedLevel.ToString(); } }
		/// <summary>Host: the scenes' names, as the build settings would give them.</summary>
		public static readonly Dictionary<int, string> SceneNames = new Dictionary<int, string>();
		/// <summary>Recorded, not acted on.</summary>
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool QuitCalled { get; private set; }

		static string PodrazumevanFolder()
		{
			string s = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
			return string.IsNullOrEmpty(s) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "unity-stand-in") : s;
		}
		internal static void Reset(string folder)
		{
			persistentDataPath = folder ?? PodrazumevanFolder();
			Directory.CreateDirectory(persistentDataPath);
			loadedLevel = 0; OpenedUrls.Clear(); QuitCalled = false; SceneNames.Clear(); targetFrameRate = -1;
		}

		public static void LoadLevel(int n) { Engine.LoadLevel(n, null); }
		/// <summary>
		/// A name missing from SceneNames makes First throw, while Unity logs an error that the
		/// scene cannot be loaded.
		/// </summary>
		public static void LoadLevel(string ime) { LoadLevel(SceneNames.First(p => p.Value == ime).Key); }
		public static AsyncOperation LoadLevelAsync(int n)
		{
			var op = new AsyncOperation { progress = 0.9f };
			Engine.LoadLevel(n, op);
			return op;
		}
		public static void OpenURL(string url) { OpenedUrls.Add(url); }
		public static void Quit() { QuitCalled = true; }
		/// <summary>The renderer is not rebuilt: a blank PNG of the screen's size is written at the path asked, under the data folder as on a phone.</summary>
		public static void CaptureScreenshot(string ime) { CaptureScreenshot(ime, 1); }
		public static void CaptureScreenshot(string ime, int uvecanje)
		{
			string put = ime.StartsWith(persistentDataPath) ? ime : Path.Combine(persistentDataPath, ime.TrimStart('/'));
			Directory.CreateDirectory(Path.GetDirectoryName(put));
			var t = new Texture2D(Screen.width * Math.Max(1, uvecanje), Screen.height * Math.Max(1, uvecanje));
			File.WriteAllBytes(put, t.EncodeToPNG());
		}
	}

	public static class PlayerPrefs
	{
		class Sadrzaj
		{
			public Dictionary<string, int> Int { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Float { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> String { get; set; } = new Dictionary<string, string>();
		}
		static Sadrzaj s = new Sadrzaj();
		static string Fajl { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		/// <summary>Host: reads the stored values anew, as a restart of the app does.</summary>
		public static void Reload()
		{
			s = File.Exists(Fajl) ? JsonSerializer.Deserialize<Sadrzaj>(File.ReadAllText(Fajl)) : new Sadrzaj();
		}
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(Fajl, JsonSerializer.Serialize(s));
		}
		static void Obrisi(string k) { s.Int.Remove(k); s.Float.Remove(k); s.String.Remove(k); }
		/// <summary>
		/// Each setter and each delete writes the file at once, while Unity writes to disk only on
		/// Save or when the app quits.
		/// </summary>
		public static void SetInt(string k, int v) { Obrisi(k); s.Int[k] = v; Save(); }
		public static void SetFloat(string k, float v) { Obrisi(k); s.Float[k] = v; Save(); }
		public static void SetString(string k, string v) { Obrisi(k); s.String[k] = v ?? ""; Save(); }
		public static int GetInt(string k) { return GetInt(k, 0); }
		public static int GetInt(string k, int d) { return s.Int.TryGetValue(k, out var v) ? v : d; }
		public static float GetFloat(string k) { return GetFloat(k, 0); }
		public static float GetFloat(string k, float d) { return s.Float.TryGetValue(k, out var v) ? v : d; }
		public static string GetString(string k) { return GetString(k, ""); }
		public static string GetString(string k, string d) { return s.String.TryGetValue(k, out var v) ? v : d; }
		public static bool HasKey(string k) { return s.Int.ContainsKey(k) || s.Float.ContainsKey(k) || s.String.ContainsKey(k); }
		public static void DeleteKey(string k) { Obrisi(k); Save(); }
		public static void DeleteAll() { s = new Sadrzaj(); Save(); }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
		public TextAsset(string t) { text = t; }
		public override string ToString() { return text; }
	}

	/// <summary>Reads the output's Resources folder: text files become TextAssets, a .prefab file a blank placeholder GameObject.</summary>
	public static class Resources
	{
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> ucitano = new Dictionary<string, Object>();
		public static Object Load(string put)
		{
			if (ucitano.TryGetValue(put, out var o)) return o;
			string dir = Path.GetDirectoryName(Path.Combine(Folder, put));
			string fajl = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(put) + ".*").FirstOrDefault() : null;
			if (fajl == null) return null;
			if (fajl.EndsWith(".prefab")) o = new GameObject(Path.GetFileName(put), false);
			else o = new TextAsset(File.ReadAllText(fajl)) { name = Path.GetFileName(put) };
			ucitano[put] = o;
			return o;
		}
		/// <summary>
		/// Nothing is unloaded; an operation already done is returned.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1 }; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width = 720, height = 1280;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static float dpi = 320;
		internal static void Reset() { width = 720; height = 1280; orientation = ScreenOrientation.Portrait; sleepTimeout = SleepTimeout.SystemSetting; }
	}

	public static class SystemInfo
	{
		public static string deviceName { get { return "Stand-in device"; } }
		public static string deviceModel { get { return "Stand-in"; } }
		public static string deviceUniqueIdentifier { get { return "0000-stand-in"; } }
		public static bool supportsVibration { get { return true; } }
		public static int systemMemorySize { get { return 2048; } }
	}

	public static class Handheld
	{
		/// <summary>Recorded, not acted on.</summary>
		public static int Vibrations;
		public static void Vibrate() { Vibrations++; }
	}
}
