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
	static GameObject Prazan(string ime, GameObject roditelj)
	{
		var p = new GameObject(ime);
		p.transform.parent = roditelj.transform;
		return p;
	}
}
