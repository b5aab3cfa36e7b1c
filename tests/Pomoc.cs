// Test helpers: each test starts from an empty scene, fresh PlayerPrefs in a temporary data folder, time and input reset.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Pomoc : IDisposable
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "igra-test-" + Guid.NewGuid().ToString("N"));

	protected Pomoc() { Engine.Reset(folder); }
	public void Dispose() { try { Directory.Delete(folder, true); } catch (IOException) { } }

	/// <summary>An object holding T, its empty inspector fields filled with blank objects named after the fields, then woken.</summary>
	protected static T Napravi<T>(string ime, Transform roditelj = null) where T : Component
	{
		var g = new GameObject(ime);
		g.SetActive(false);
		if (roditelj != null) g.transform.parent = roditelj;
		var c = g.AddComponent<T>();
		foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(c) is object v && !(v is UnityEngine.Object o && !o)) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Prazan(f.Name, g));
			else if (f.FieldType == typeof(Transform)) f.SetValue(c, Prazan(f.Name, g).transform);
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && !typeof(MonoBehaviour).IsAssignableFrom(f.FieldType))
			{
				var p = Prazan(f.Name, g);
				if (f.FieldType == typeof(TextMesh)) p.AddComponent<MeshRenderer>();
				f.SetValue(c, p.AddComponent(f.FieldType));
			}
		}
		g.SetActive(true);
		return c;
	}
	/// <summary>n blank inactive objects under the parent, as a scene's arrays of screens and rooms hold them.</summary>
	protected static GameObject[] Prazni(int n, Transform roditelj)
	{
		var niz = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			niz[i] = new GameObject("Prazan" + i);
			niz[i].transform.parent = roditelj;
			niz[i].SetActive(false);
		}
		return niz;
	}

	/// <summary>Puts an inactive object holding T in slot i of a scene array.</summary>
	protected static T Zameni<T>(GameObject[] niz, int i, string ime) where T : Component
	{
		var c = Napravi<T>(ime, niz[i].transform.parent);
		UnityEngine.Object.DestroyImmediate(niz[i]);
		niz[i] = c.gameObject;
		niz[i].SetActive(false);
		return c;
	}

	/// <summary>A key down one frame and up the next; Escape is the phone's Back.</summary>
	protected static void Taster(KeyCode k)
	{
		Input.PressKey(k);
		Engine.Frame();
		Input.ReleaseKey(k);
		Engine.Frame();
	}
	protected static void Nazad() { Taster(KeyCode.Escape); }

	static GameObject Prazan(string ime, GameObject roditelj)
	{
		var p = new GameObject(ime);
		p.transform.parent = roditelj.transform;
		return p;
	}
}

/// <summary>Scene 1 with its HUD buttons laid out in a grid in the HUD camera's view.</summary>
public abstract class HudPomoc : Pomoc
{
	protected Camera hud;
	protected int brojDugmadi;

	/// <summary>A HUD button: a box in the HUD camera's view, one grid cell each.</summary>
	protected GameObject Dugme(string ime, Component roditelj)
	{
		var d = new GameObject(ime);
		d.transform.parent = roditelj.transform;
		int n = brojDugmadi++;
		d.transform.position = hud.transform.position + new Vector3(-2.4f + n % 9 * 0.6f, 4.5f - n / 9 * 0.6f, 5);
		d.transform.localScale = Vector3.one * 0.5f;
		d.AddComponent<BoxCollider>();
		return d;
	}

	protected void Dugmad(Component roditelj, params string[] imena)
	{
		foreach (string ime in imena) Dugme(ime, roditelj);
	}

	protected Vector3 Ekran(string ime, Camera kamera = null) { return (kamera ?? hud).WorldToScreenPoint(GameObject.Find(ime).transform.position); }

	/// <summary>Press and release on the visible object of that name, seen through the given camera (the HUD camera by default).</summary>
	protected void Klik(string ime, Camera kamera = null)
	{
		Input.Press(Ekran(ime, kamera));
		Engine.Frame();
		Input.Release();
		Engine.Frame();
	}

	/// <summary>Links the scene's scripts as the inspector would: every camera field to the HUD camera, an empty field
	/// of a script's type to that script (or to energija), an empty array to an empty one; then wakes the scene.</summary>
	protected void Povezi(GameObject koren, EnergyKontroler energija)
	{
		var skripte = koren.GetComponentsInChildren<MonoBehaviour>();
		var poTipu = skripte.Append(energija).GroupBy(m => m.GetType()).ToDictionary(g => g.Key, g => g.First());
		foreach (var m in skripte)
			foreach (var f in m.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.FieldType == typeof(Camera)) f.SetValue(m, hud);
				else if (f.GetValue(m) == null && poTipu.TryGetValue(f.FieldType, out var d)) f.SetValue(m, d);
				else if (f.GetValue(m) == null && f.FieldType.IsArray) f.SetValue(m, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
		koren.SetActive(true);
	}

	protected static string[] Pozivi(string metod) { return AndroidJavaObject.CallsTo(metod).Select(c => string.Join(",", c.Args)).ToArray(); }
	protected static int Otvoren(GameObject[] niz) { return Array.FindIndex(niz, g => g.activeSelf); }
}
