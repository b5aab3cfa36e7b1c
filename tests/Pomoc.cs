// Test helpers: each test starts from an empty scene, fresh PlayerPrefs in a temporary data folder, time and input reset.
using System;
using System.IO;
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

	static GameObject Prazan(string ime, GameObject roditelj)
	{
		var p = new GameObject(ime);
		p.transform.parent = roditelj.transform;
		return p;
	}
}
