// Plain stand-in for Unity's player loop: the frames, life-cycle messages, coroutines, Invoke, Destroy and scene loading
// that the start and the tests drive, written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objekti = new List<GameObject>();
		internal static List<Coroutine> korutine = new List<Coroutine>();
		internal class Poziv { public MonoBehaviour vlasnik; public string ime; public float vreme; public float ponavljanje = -1; }
		internal static List<Poziv> pozivi = new List<Poziv>();
		static List<(Object o, float vreme)> zaUnistenje = new List<(Object, float)>();
		static readonly Dictionary<int, Action> scene = new Dictionary<int, Action>();
		static int? scenaZaUcitavanje;
		static AsyncOperation asinhrono;
		static int frejmZahteva;

		public static float FrameTime = 1f / 30f;
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static bool EchoLog;

		/// <summary>Empties the scene and every global of the stand-in; the data folder becomes the given one (PlayerPrefs read anew from it).</summary>
		public static void Reset(string dataFolder = null)
		{
			objekti.Clear(); korutine.Clear(); pozivi.Clear(); zaUnistenje.Clear(); scene.Clear();
			scenaZaUcitavanje = null; asinhrono = null;
			Log.Clear(); Errors.Clear();
			Time.Reset(); Input.Reset(); Physics.Reset(); Screen.Reset(); Social.Reset(); GooglePlayGames.PlayGamesPlatform.Reset();
			Application.Reset(dataFolder);
			AndroidJavaObject.Calls.Clear();
			PlayerPrefs.Reload();
		}

		/// <summary>Registers what a scene holds: the builder creates its objects when the level is loaded.</summary>
		public static void RegisterScene(int level, Action builder) { scene[level] = builder; }

		/// <summary>Host: the app goes to the background (true) or comes back (false); active behaviours get OnApplicationPause.</summary>
		public static void ApplicationPause(bool pauza) { foreach (var c in Aktivne<MonoBehaviour>()) PozoviPoruku(c, "OnApplicationPause", true, pauza); }

		public static void Frame() { Frame(FrameTime); }
		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		/// <summary>Runs frames until this much real time has passed.</summary>
		public static void Seconds(float s) { for (float t = 0; t < s - 1e-4f; t += FrameTime) Frame(); }

		public static void Frame(float dt)
		{
			Time.Korak(dt);
			foreach (var c in Aktivne<Component>().Where(c => !c.startovan).ToList())
			{
				if (c.startovan || !Ziva(c)) continue;
				c.startovan = true;
				Poruka(c, "Start");
			}
			if (Time.timeScale > 0)
			{
				// FixedUpdate runs exactly once per frame whenever timeScale is above zero, and
				// physics steps by the frame's deltaTime. Unity instead runs FixedUpdate zero or
				// more times per frame, so that steps of fixedDeltaTime keep pace with game time.
				foreach (var c in Aktivne<MonoBehaviour>()) if (Ziva(c) && c.startovan) Poruka(c, "FixedUpdate");
				Physics.Korak(Time.deltaTime);
				Nastavi(k => k.cekanje is WaitForFixedUpdate);
			}
			foreach (var c in Aktivne<MonoBehaviour>()) if (Ziva(c) && c.startovan) Poruka(c, "Update");
			foreach (var p in pozivi.Where(p => p.vreme <= Time.time && Time.timeScale > 0).ToList())
			{
				if (!pozivi.Contains(p)) continue;
				if (p.ponavljanje >= 0) p.vreme += Math.Max(p.ponavljanje, 1e-4f); else pozivi.Remove(p);
				if (p.vlasnik.unisten) { pozivi.Remove(p); continue; }
				if (!PozoviPoruku(p.vlasnik, p.ime, false, null))
					Debug.LogError("Trying to Invoke method: " + p.vlasnik.GetType().Name + "." + p.ime + " couldn't be called.");
			}
			Nastavi(k => k.cekanje == null || k.cekanje is AsyncOperation a && a.isDone || k.cekanje is Coroutine c && c.gotova
				|| k.cekanje is WaitForSeconds && Time.time >= k.budjenje);
			Nastavi(k => k.cekanje is WaitForEndOfFrame);
			if (scenaZaUcitavanje.HasValue && (asinhrono == null || Time.frameCount > frejmZahteva)) UcitajScenu();
			foreach (var u in zaUnistenje.Where(u => u.vreme <= Time.time).ToList()) { zaUnistenje.Remove(u); Unisti(u.o); }
			Input.KrajFrejma();
		}

		static bool Ziva(Component c) { return !c.unisten && c.gameObject.registrovan && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled); }
		static List<T> Aktivne<T>() where T : Component
		{
			return objekti.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.komponente.ToList()).OfType<T>().Where(Ziva).ToList();
		}

		static void Nastavi(Func<Coroutine, bool> uslov)
		{
			foreach (var k in korutine.ToList())
				if (!k.gotova && k.vlasnik.gameObject.activeInHierarchy && !k.vlasnik.unisten && uslov(k)) Napreduj(k);
		}

		internal static void Napreduj(Coroutine k)
		{
			while (k.stek.Count > 0 && !k.gotova)
			{
				IEnumerator e = k.stek.Peek();
				bool dalje;
				try { dalje = e.MoveNext(); }
				catch (Exception x) { Debug.LogException(x); dalje = false; k.stek.Clear(); }
				if (!dalje) { if (k.stek.Count > 0) k.stek.Pop(); continue; }
				object t = e.Current;
				if (t is IEnumerator ugnjezdena) { k.stek.Push(ugnjezdena); continue; }
				k.cekanje = t;
				if (t is WaitForSeconds w) k.budjenje = Time.time + w.sekunde;
				return;
			}
			k.gotova = true;
			korutine.Remove(k);
			k.vlasnik.korutine.Remove(k);
		}

		internal static void LoadLevel(int n, AsyncOperation op)
		{
			scenaZaUcitavanje = n;
			asinhrono = op;
			frejmZahteva = Time.frameCount;
		}

		static void UcitajScenu()
		{
			int n = scenaZaUcitavanje.Value;
			scenaZaUcitavanje = null;
			var op = asinhrono; asinhrono = null;
			if (op != null) { op.progress = 1f; op.isDone = true; Nastavi(k => k.cekanje == op); }
			foreach (var g in objekti.ToList()) if (g.transform.parent == null && !g.trajan) Unisti(g);
			Application.loadedLevel = n;
			Time.NovaScena();
			if (scene.TryGetValue(n, out var graditelj)) graditelj();
			foreach (var g in objekti.Where(g => g.trajan).ToList())
				foreach (var c in g.komponente.ToList()) Poruka(c, "OnLevelWasLoaded");
		}

		internal static void ZakaziUnistenje(Object o, float t) { zaUnistenje.Add((o, Time.time + t)); }
		internal static void Unisti(Object o)
		{
			if (o.unisten) return;
			if (o is GameObject g)
			{
				foreach (var d in g.Podstablo().ToList())
				{
					bool aktivan = d.activeInHierarchy;
					foreach (var c in d.komponente.ToList())
					{
						if (c is MonoBehaviour m) { m.StopAllCoroutines(); pozivi.RemoveAll(p => p.vlasnik == m); }
						if (aktivan && c is Behaviour b && b.enabled && c.probudjen) Poruka(c, "OnDisable");
						c.unisten = true;
					}
					objekti.Remove(d);
					d.unisten = true;
				}
				if (g.transform.parent != null) g.transform.parent.deca.Remove(g.transform);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour m) { m.StopAllCoroutines(); pozivi.RemoveAll(p => p.vlasnik == m); }
				if (c.gameObject.activeInHierarchy && c is Behaviour b && b.enabled && c.probudjen) Poruka(c, "OnDisable");
				c.gameObject.komponente.Remove(c);
				c.unisten = true;
			}
			else o.unisten = true;
		}

		internal static MethodInfo NadjiMetod(Type tip, string ime, int brojParametara)
		{
			for (Type t = tip; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == ime && x.GetParameters().Length == brojParametara);
				if (m != null) return m;
			}
			return null;
		}
		static List<MethodInfo> Metodi(Type tip, string ime)
		{
			var lista = new List<MethodInfo>();
			for (Type t = tip; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				lista.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.Name == ime));
			return lista;
		}

		/// <summary>A life-cycle message to one component: its method of that name with no parameters, if it has one.</summary>
		internal static void Poruka(Component c, string ime)
		{
			if (c is MonoBehaviour m) PozoviPoruku(m, ime, false, null);
		}

		/// <summary>Calls a message method as Unity does; false when the behaviour has no method of that name.</summary>
		internal static bool PozoviPoruku(MonoBehaviour m, string ime, bool imaArgument, object vrednost)
		{
			var metodi = Metodi(m.GetType(), ime);
			if (metodi.Count == 0) return false;
			MethodInfo izabran = null;
			if (imaArgument)
				izabran = metodi.FirstOrDefault(x => x.GetParameters().Length == 1 && Odgovara(x.GetParameters()[0].ParameterType, vrednost));
			if (izabran == null) izabran = metodi.FirstOrDefault(x => x.GetParameters().Length == 0);
			if (izabran == null)
			{
				var p = metodi[0].GetParameters();
				Debug.LogError("Failed to call function " + ime + " of class " + m.GetType().Name + "\n" + (imaArgument
					? "Calling function " + ime + " with parameter of type " + (vrednost?.GetType().Name ?? "null") + " but the function requires " + (p.Length == 1 ? p[0].ParameterType.Name : p.Length + " parameters") + "."
					: "Calling function " + ime + " with no parameters but the function requires " + p.Length + "."));
				return true;
			}
			object rezultat;
			try { rezultat = izabran.Invoke(m, izabran.GetParameters().Length == 1 ? new[] { vrednost } : new object[0]); }
			catch (TargetInvocationException x) { Debug.LogException(x.InnerException); return true; }
			if (rezultat is IEnumerator e) m.StartCoroutine(e);
			return true;
		}
		static bool Odgovara(Type t, object v) { return v == null ? !t.IsValueType : t.IsInstanceOfType(v); }
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		internal static void Reset() { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = timeSinceLevelLoad = 0; frameCount = 0; timeScale = 1; }
		internal static void Korak(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			// Real time here is the sum of the simulated frame lengths, not the wall clock that
			// Unity reads, so it advances only when Frame is called.
			realtimeSinceStartup += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
		}
		internal static void NovaScena() { timeSinceLevelLoad = 0; }
	}

	public static class Debug
	{
		/// <summary>
		/// Always true unless a test changes it. In Unity this value is read-only and false in a
		/// non-development player build.
		/// </summary>
		public static bool isDebugBuild = true;
		public static void Log(object o) { Zapisi("Log", o); }
		/// <summary>
		/// The context object is ignored, while Unity uses it to highlight that object in the
		/// Editor when the message is selected.
		/// </summary>
		public static void Log(object o, Object kontekst) { Zapisi("Log", o); }
		public static void LogWarning(object o) { Zapisi("Warning", o); }
		/// <summary>
		/// Messages go to Engine.Log, and to the console only when EchoLog is set, instead of to
		/// Unity's console. Errors and exceptions are also kept in Engine.Errors for the tests to
		/// check.
		/// </summary>
		public static void LogError(object o) { Zapisi("Error", o); Engine.Errors.Add(o?.ToString()); }
		public static void LogException(Exception x) { Zapisi("Exception", x); Engine.Errors.Add(x.ToString()); }
		/// <summary>
		/// Both draw nothing here, while Unity draws the line in the Scene view, and in the Game
		/// view when gizmos are on.
		/// </summary>
		public static void DrawRay(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b) { }
		static void Zapisi(string vrsta, object o)
		{
			string s = vrsta + ": " + o;
			Engine.Log.Add(s);
			if (Engine.EchoLog) Console.WriteLine(s);
		}
	}
}
