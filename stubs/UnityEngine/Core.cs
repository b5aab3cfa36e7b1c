// Plain stand-in for Unity's scene graph (Object, GameObject, Component, Transform, MonoBehaviour), written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool unisten;
		internal bool trajan;

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.unisten; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.unisten, bn = ReferenceEquals(b, null) || b.unisten;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object u ? this == u : (o == null && !this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// The ID comes from the default hash code, which two objects can share, unlike Unity's
		/// instance ID, which is unique for each object.
		/// </summary>
		public int GetInstanceID() { return base.GetHashCode(); }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t)
		{
			if (!o) return;
			Engine.ZakaziUnistenje(o, t);
		}
		public static void DestroyImmediate(Object o) { if (o) Engine.Unisti(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.gameObject;
			if (g != null) g.transform.root.gameObject.trajan = true; else if (o != null) o.trajan = true;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Kloniraj(original, null, null); }
		public static Object Instantiate(Object original) { return Kloniraj(original, null, null); }
		public static T FindObjectOfType<T>() where T : Object { return Engine.objekti.Where(g => g.activeInHierarchy).SelectMany(g => g.komponente).OfType<T>().FirstOrDefault(); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Kloniraj(original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Kloniraj(original, position, rotation); }

		internal object Kopija() { return MemberwiseClone(); }

		static Object Kloniraj(Object original, Vector3? pozicija, Quaternion? rotacija)
		{
			if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject izvor = original as GameObject ?? (original as Component)?.gameObject;
			if (izvor == null)
			{
				Object kopija = (Object)original.Kopija();
				kopija.name = original.name + "(Clone)";
				kopija.unisten = false;
				return kopija;
			}
			var mapa = new Dictionary<Object, Object>();
			GameObject klon = izvor.Kloniraj(null, mapa);
			klon.name = izvor.name + "(Clone)";
			if (pozicija.HasValue) klon.transform.position = pozicija.Value; else klon.transform.position = izvor.transform.position;
			if (rotacija.HasValue) klon.transform.rotation = rotacija.Value; else klon.transform.rotation = izvor.transform.rotation;
			foreach (var o in mapa.Values) if (o is Component c) GameObject.PreusmeriReference(c, mapa);
			klon.Registruj();
			klon.OsveziAktivnost();
			return original is GameObject ? klon : mapa[original];
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal bool probudjen;
		internal bool startovan;
		/// <summary>Instantiate copies a component field by field; a component whose state is a collection takes its own copy here.</summary>
		internal virtual void PosleKopiranja() { }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public bool CompareTag(string t) { return gameObject.tag == t; }
		public void SendMessage(string ime) { gameObject.SendMessage(ime); }
		public void SendMessage(string ime, object vrednost) { gameObject.SendMessage(ime, vrednost); }
		public void SendMessage(string ime, object vrednost, SendMessageOptions opcije) { gameObject.SendMessage(ime, vrednost, opcije); }
		public void SendMessage(string ime, SendMessageOptions opcije) { gameObject.SendMessage(ime, opcije); }
		public void BroadcastMessage(string ime) { gameObject.BroadcastMessage(ime); }
		public void BroadcastMessage(string ime, object vrednost) { gameObject.BroadcastMessage(ime, vrednost); }
	}

	public class Behaviour : Component
	{
		bool ukljucen = true;
		public bool enabled
		{
			get { return ukljucen; }
			set
			{
				if (ukljucen == value) return;
				ukljucen = value;
				if (gameObject != null && gameObject.activeInHierarchy && probudjen && gameObject.registrovan)
					Engine.Poruka(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return ukljucen && gameObject.activeInHierarchy; } }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> komponente = new List<Component>();
		public Transform transform { get; private set; }
		public string tag = "Untagged";
		public int layer;
		bool aktivanSam = true;
		internal bool registrovan;
		internal bool prefab;

		public GameObject() : this("New Game Object") { }
		public GameObject(string ime) : this(ime, true) { }
		internal GameObject(string ime, bool uSceni)
		{
			name = ime;
			transform = new Transform();
			transform.gameObject = this;
			komponente.Add(transform);
			if (uSceni) Registruj(); else prefab = true;
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return aktivanSam; } }
		public bool activeInHierarchy
		{
			get { return aktivanSam && !unisten && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		internal void Registruj()
		{
			if (registrovan || prefab) return;
			registrovan = true;
			Engine.objekti.Add(this);
			foreach (Transform d in transform.deca.ToArray()) d.gameObject.Registruj();
		}

		public void SetActive(bool vrednost)
		{
			if (aktivanSam == vrednost) return;
			var pre = Podstablo().Where(g => g.activeInHierarchy).ToList();
			aktivanSam = vrednost;
			if (!registrovan) return;
			if (!vrednost) { foreach (var g in pre) g.Deaktiviran(); }
			else OsveziAktivnost();
		}

		internal void OsveziAktivnost()
		{
			foreach (var g in Podstablo())
			{
				if (!g.activeInHierarchy || !g.registrovan) continue;
				foreach (var c in g.komponente.ToArray())
				{
					if (c.gameObject != g) continue;
					if (!c.probudjen)
					{
						c.probudjen = true;
						Engine.Poruka(c, "Awake");
						if (c is Behaviour b && b.enabled && g.activeInHierarchy) Engine.Poruka(c, "OnEnable");
					}
					else if (g.bioNeaktivan && c is Behaviour b2 && b2.enabled) Engine.Poruka(c, "OnEnable");
				}
				g.bioNeaktivan = false;
			}
		}
		internal bool bioNeaktivan;
		void Deaktiviran()
		{
			bioNeaktivan = true;
			foreach (var c in komponente.ToArray())
			{
				if (c is MonoBehaviour m) m.StopAllCoroutines();
				if (c is Behaviour b && b.enabled && c.probudjen) Engine.Poruka(c, "OnDisable");
			}
		}

		internal IEnumerable<GameObject> Podstablo()
		{
			yield return this;
			foreach (Transform d in transform.deca.ToArray())
				foreach (var g in d.gameObject.Podstablo()) yield return g;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type tip)
		{
			var c = (Component)Activator.CreateInstance(tip, true);
			c.gameObject = this;
			komponente.Add(c);
			if (registrovan && activeInHierarchy)
			{
				c.probudjen = true;
				Engine.Poruka(c, "Awake");
				if (c is Behaviour b && b.enabled && activeInHierarchy) Engine.Poruka(c, "OnEnable");
			}
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type t) { return komponente.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.unisten); }
		public T[] GetComponents<T>() { return komponente.Where(c => c is T && !c.unisten).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>()
		{
			foreach (var g in Podstablo()) if (g.activeInHierarchy) { var c = g.komponente.FirstOrDefault(k => k is T && !k.unisten); if (c != null) return (T)(object)c; }
			return default(T);
		}
		/// <summary>
		/// Inactive objects are included here, while Unity's form without includeInactive skips
		/// them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() { return Podstablo().SelectMany(g => g.komponente).Where(c => c is T && !c.unisten).Cast<T>().ToArray(); }
		public bool CompareTag(string t) { return tag == t; }

		public void SendMessage(string ime) { Posalji(ime, false, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string ime, object vrednost) { Posalji(ime, true, vrednost, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string ime, object vrednost, SendMessageOptions opcije) { Posalji(ime, true, vrednost, opcije); }
		public void SendMessage(string ime, SendMessageOptions opcije) { Posalji(ime, false, null, opcije); }
		/// <summary>
		/// Both broadcast forms use DontRequireReceiver, so they never log a missing receiver.
		/// Unity's default is RequireReceiver, which logs an error when no component in the
		/// hierarchy has the method.
		/// </summary>
		public void BroadcastMessage(string ime) { foreach (var g in Podstablo().ToList()) g.Posalji(ime, false, null, SendMessageOptions.DontRequireReceiver); }
		public void BroadcastMessage(string ime, object vrednost) { foreach (var g in Podstablo().ToList()) g.Posalji(ime, true, vrednost, SendMessageOptions.DontRequireReceiver); }

		void Posalji(string ime, bool imaArgument, object vrednost, SendMessageOptions opcije)
		{
			bool primljeno = false;
			if (activeInHierarchy)
				foreach (var c in komponente.ToArray())
					if (c is MonoBehaviour m && !m.unisten && Engine.PozoviPoruku(m, ime, imaArgument, vrednost)) primljeno = true;
			if (!primljeno && opcije == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + ime + " has no receiver!");
		}

		public static GameObject Find(string ime)
		{
			if (ime.Contains("/"))
			{
				string[] delovi = ime.Trim('/').Split('/');
				foreach (var g in Engine.objekti.ToArray())
				{
					if (g.transform.parent != null || g.name != delovi[0] || !g.activeInHierarchy) continue;
					Transform t = g.transform.Find(string.Join("/", delovi.Skip(1)));
					if (delovi.Length == 1) return g;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Engine.objekti.FirstOrDefault(g => g.name == ime && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// A tag that is not defined gives null here, while Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objekti.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objekti.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

		internal GameObject Kloniraj(Transform roditelj, Dictionary<Object, Object> mapa)
		{
			var g = new GameObject(name, false) { tag = tag, layer = layer, aktivanSam = aktivanSam };
			g.prefab = false;
			mapa[this] = g;
			mapa[transform] = g.transform;
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			g.transform.localScale = transform.localScale;
			if (roditelj != null) { g.transform.roditelj = roditelj; roditelj.deca.Add(g.transform); }
			foreach (var c in komponente)
			{
				if (c is Transform) continue;
				// Every field is copied as it stands, private and unserialized ones too. A list
				// field, or an array of values that are not Objects, stays shared with the
				// original unless PosleKopiranja replaces it. Unity copies only serialized fields,
				// and gives serialized lists and arrays their own copies.
				var k = (Component)c.Kopija();
				k.gameObject = g; k.probudjen = false; k.startovan = false;
				k.PosleKopiranja();
				g.komponente.Add(k);
				mapa[c] = k;
			}
			foreach (Transform d in transform.deca) d.gameObject.Kloniraj(g.transform, mapa);
			return g;
		}

		internal static void PreusmeriReference(Component c, Dictionary<Object, Object> mapa)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Object).IsAssignableFrom(f.FieldType))
					{
						var v = f.GetValue(c) as Object;
						if (!ReferenceEquals(v, null) && mapa.TryGetValue(v, out var n)) f.SetValue(c, n);
					}
					else if (f.FieldType.IsArray && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()) && f.GetValue(c) is Array a)
					{
						var b = (Array)a.Clone();
						for (int i = 0; i < b.Length; i++)
							if (b.GetValue(i) is Object v && mapa.TryGetValue(v, out var n)) b.SetValue(n, i);
						f.SetValue(c, b);
					}
				}
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform roditelj;
		internal readonly List<Transform> deca = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return roditelj; }
			set { SetParent(value, true); }
		}
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool zadrziSvetsko)
		{
			Vector3 poz = position; Quaternion rot = rotation; Vector3 sk = lossyScale;
			if (roditelj != null) roditelj.deca.Remove(this);
			roditelj = p;
			if (p != null) p.deca.Add(this);
			if (zadrziSvetsko)
			{
				position = poz; rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				localScale = new Vector3(Podeli(sk.x, ps.x), Podeli(sk.y, ps.y), Podeli(sk.z, ps.z));
			}
			if (p != null && p.gameObject.registrovan) gameObject.Registruj();
		}
		static float Podeli(float a, float b) { return b == 0 ? 0 : a / b; }

		public Vector3 position
		{
			get { return roditelj == null ? localPosition : roditelj.TransformPoint(localPosition); }
			set { localPosition = roditelj == null ? value : roditelj.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return roditelj == null ? localRotation : roditelj.rotation * localRotation; }
			set { localRotation = roditelj == null ? value : Quaternion.Inverse(roditelj.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return roditelj == null ? localScale : Vector3.Scale(roditelj.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 u = localPosition + localRotation * Vector3.Scale(localScale, p);
			return roditelj == null ? u : roditelj.TransformPoint(u);
		}
		public Vector3 InverseTransformPoint(Vector3 w)
		{
			Vector3 u = roditelj == null ? w : roditelj.InverseTransformPoint(w);
			Vector3 r = Quaternion.Inverse(localRotation) * (u - localPosition);
			return new Vector3(Podeli(r.x, localScale.x), Podeli(r.y, localScale.y), Podeli(r.z, localScale.z));
		}
		public void Translate(Vector3 v) { position += rotation * v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(Vector3 v, Space prostor) { if (prostor == Space.World) position += v; else Translate(v); }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void Rotate(Vector3 v) { Rotate(v.x, v.y, v.z); }

		public Transform root { get { return roditelj == null ? this : roditelj.root; } }
		public int childCount { get { return deca.Count; } }
		public Transform GetChild(int i) { return deca[i]; }
		public Transform Find(string ime)
		{
			Transform t = this;
			foreach (var deo in ime.Split('/'))
			{
				t = t.deca.FirstOrDefault(d => d.gameObject.name == deo);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string ime) { return Find(ime); }
		public void SetAsFirstSibling() { if (roditelj != null) { roditelj.deca.Remove(this); roditelj.deca.Insert(0, this); } }
		public void SetAsLastSibling() { if (roditelj != null) { roditelj.deca.Remove(this); roditelj.deca.Add(this); } }
		/// <summary>
		/// A root always gives 0 here, while Unity gives the root's place among the scene's root
		/// objects.
		/// </summary>
		public int GetSiblingIndex() { return roditelj == null ? 0 : roditelj.deca.IndexOf(this); }
		public bool IsChildOf(Transform t) { return this == t || (roditelj != null && roditelj.IsChildOf(t)); }
		public IEnumerator GetEnumerator() { return deca.ToList().GetEnumerator(); }
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> korutine = new List<Coroutine>();
		internal override void PosleKopiranja() { korutine = new List<Coroutine>(); }

		public static void print(object o) { Debug.Log(o); }

		public Coroutine StartCoroutine(IEnumerator rutina) { return Pokreni(rutina, null); }
		public Coroutine StartCoroutine(string ime) { return StartCoroutine(ime, null, false); }
		public Coroutine StartCoroutine(string ime, object vrednost) { return StartCoroutine(ime, vrednost, true); }
		Coroutine StartCoroutine(string ime, object vrednost, bool imaArgument)
		{
			MethodInfo m = Engine.NadjiMetod(GetType(), ime, imaArgument ? 1 : 0);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + ime + "' couldn't be started!");
				return null;
			}
			IEnumerator e;
			try { e = (IEnumerator)m.Invoke(this, imaArgument ? new[] { vrednost } : new object[0]); }
			catch (TargetInvocationException x) { Debug.LogException(x.InnerException); return null; }
			return Pokreni(e, ime);
		}
		Coroutine Pokreni(IEnumerator rutina, string ime)
		{
			if (rutina == null) return null;
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + gameObject.name + "' is inactive!");
				return null;
			}
			var k = new Coroutine { vlasnik = this, ime = ime };
			k.stek.Push(rutina);
			korutine.Add(k);
			Engine.korutine.Add(k);
			Engine.Napreduj(k);
			return k;
		}
		public void StopCoroutine(string ime) { foreach (var k in korutine.Where(k => k.ime == ime).ToList()) Zaustavi(k); }
		public void StopCoroutine(IEnumerator rutina) { foreach (var k in korutine.Where(k => k.stek.Count > 0 && k.stek.Last() == rutina).ToList()) Zaustavi(k); }
		public void StopCoroutine(Coroutine k) { if (k != null) Zaustavi(k); }
		public void StopAllCoroutines() { foreach (var k in korutine.ToList()) Zaustavi(k); }
		void Zaustavi(Coroutine k) { k.gotova = true; korutine.Remove(k); Engine.korutine.Remove(k); }

		public void Invoke(string ime, float vreme) { Engine.pozivi.Add(new Engine.Poziv { vlasnik = this, ime = ime, vreme = Time.time + vreme }); }
		public void InvokeRepeating(string ime, float vreme, float ponavljanje) { Engine.pozivi.Add(new Engine.Poziv { vlasnik = this, ime = ime, vreme = Time.time + vreme, ponavljanje = ponavljanje }); }
		public void CancelInvoke(string ime) { Engine.pozivi.RemoveAll(p => p.vlasnik == (object)this && p.ime == ime); }
		public void CancelInvoke() { Engine.pozivi.RemoveAll(p => p.vlasnik == (object)this); }
		public bool IsInvoking(string ime) { return Engine.pozivi.Any(p => p.vlasnik == (object)this && p.ime == ime); }
		public bool IsInvoking() { return Engine.pozivi.Any(p => p.vlasnik == (object)this); }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float sekunde; public WaitForSeconds(float s) { sekunde = s; } }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForFixedUpdate : YieldInstruction { }
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour vlasnik;
		internal string ime;
		internal readonly Stack<IEnumerator> stek = new Stack<IEnumerator>();
		internal object cekanje;
		internal float budjenje;
		internal bool gotova;
	}
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public int priority;
		public bool allowSceneActivation = true;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
