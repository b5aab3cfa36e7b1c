// Plain stand-in for Unity's physics and cameras: box colliders hit by rays, bodies moved by velocity and gravity,
// trigger and collision contacts sent once per contact, and an orthographic screen mapping. Written for this project.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool ukljucen = true;
		public bool enabled { get { return ukljucen; } set { ukljucen = value; } }
		public bool isTrigger;
		public Vector3 center;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { var r = t.gameObject.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		internal virtual Vector3 Velicina { get { return Vector3.one; } }
		/// <summary>
		/// Every collider, whether sphere, capsule or mesh, becomes a world-axis box sized from
		/// Velicina and lossyScale, with rotation ignored, unlike Unity, which tests each shape in
		/// its own orientation.
		/// </summary>
		internal void Kutija(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.TransformPoint(center);
			Vector3 v = Vector3.Scale(Velicina, s) * 0.5f;
			v = new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z));
			min = c - v; max = c + v;
		}
	}
	public class BoxCollider : Collider { public Vector3 size = Vector3.one; internal override Vector3 Velicina { get { return size; } } }
	public class SphereCollider : Collider { public float radius = 0.5f; internal override Vector3 Velicina { get { return Vector3.one * radius * 2; } } }
	public class CapsuleCollider : Collider { public float radius = 0.5f, height = 2; internal override Vector3 Velicina { get { return new Vector3(radius * 2, height, radius * 2); } } }
	public class MeshCollider : Collider { }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true, freezeRotation;
		public float mass = 1, drag, angularDrag = 0.05f;
		/// <summary>
		/// Velocity changes at once here, so it reads back before any step, unlike Unity, which
		/// applies added forces during the next simulation step.
		/// </summary>
		public void AddForce(Vector3 sila, ForceMode mod = ForceMode.Force)
		{
			float dt = Time.fixedDeltaTime;
			switch (mod)
			{
				case ForceMode.Force: velocity += sila * (dt / mass); break;
				case ForceMode.Acceleration: velocity += sila * dt; break;
				case ForceMode.Impulse: velocity += sila * (1f / mass); break;
				default: velocity += sila; break;
			}
		}
		public void AddForce(float x, float y, float z, ForceMode mod = ForceMode.Force) { AddForce(new Vector3(x, y, z), mod); }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		/// <summary>
		/// Never set by this stub, so it stays zero, unlike Unity, which fills it for each
		/// collision.
		/// </summary>
		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 o, Vector3 d) { origin = o; direction = d.normalized; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider?.transform; } }
		public Rigidbody rigidbody { get { return collider?.attachedRigidbody; } }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(Collider, Collider)> dodiri = new HashSet<(Collider, Collider)>();
		internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); dodiri.Clear(); }

		static IEnumerable<Collider> Aktivni()
		{
			return Engine.objekti.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled);
		}

		public static bool Raycast(Ray zrak, out RaycastHit pogodak) { return Raycast(zrak, out pogodak, Mathf.Infinity); }
		/// <summary>
		/// A mask of -1 also hits the Ignore Raycast layer, unlike Unity's default mask, which
		/// leaves that layer out.
		/// </summary>
		public static bool Raycast(Ray zrak, out RaycastHit pogodak, float daljina) { return Raycast(zrak, out pogodak, daljina, -1); }
		public static bool Raycast(Ray zrak, out RaycastHit pogodak, float daljina, int maska) { return Raycast(zrak, out pogodak, daljina, maska, null); }
		static bool Raycast(Ray zrak, out RaycastHit pogodak, float daljina, int maska, Transform izuzetak)
		{
			pogodak = default(RaycastHit);
			float najbliza = float.MaxValue;
			foreach (var c in Aktivni())
			{
				if (maska != -1 && (maska & (1 << c.gameObject.layer)) == 0) continue;
				if (izuzetak != null && izuzetak.IsChildOf(c.transform)) continue;
				c.Kutija(out var min, out var max);
				if (Preseca(zrak, min, max, out float d) && d <= daljina && d < najbliza)
				{
					najbliza = d;
					pogodak = new RaycastHit { collider = c, distance = d, point = zrak.GetPoint(d) };
				}
			}
			return pogodak.collider != null;
		}
		public static bool Raycast(Vector3 pocetak, Vector3 smer, out RaycastHit pogodak, float daljina) { return Raycast(new Ray(pocetak, smer), out pogodak, daljina); }

		static float K(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
		static bool Preseca(Ray r, Vector3 min, Vector3 max, out float d)
		{
			float t0 = float.MinValue, t1 = float.MaxValue;
			d = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = K(r.origin, i), s = K(r.direction, i), a = K(min, i), b = K(max, i);
				if (Mathf.Abs(s) < 1e-8f) { if (o < a || o > b) return false; continue; }
				float u = (a - o) / s, v = (b - o) / s;
				if (u > v) { float x = u; u = v; v = x; }
				t0 = Mathf.Max(t0, u); t1 = Mathf.Min(t1, v);
				if (t0 > t1) return false;
			}
			if (t1 < 0) return false;
			// A ray starting inside a box hits it at distance 0, unlike Unity, which skips
			// colliders that contain the ray's origin.
			d = Mathf.Max(t0, 0);
			return true;
		}

		/// <summary>
		/// Bodies pass through each other and drag is ignored, and only Enter messages are sent,
		/// unlike Unity, which also resolves contacts and sends Stay and Exit messages.
		/// </summary>
		internal static void Korak(float dt)
		{
			foreach (var r in Engine.objekti.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()))
			{
				if (r.isKinematic) continue;
				if (r.useGravity) r.velocity += gravity * dt;
				r.transform.position += r.velocity * dt;
			}
			foreach (var ps in Engine.objekti.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<ParticleSystem>()).ToList())
				if (ps.isPlaying && ps.collisionDistance > 0 && Raycast(new Ray(ps.transform.position, ps.transform.forward), out var pogodak, ps.collisionDistance, -1, ps.transform))
				{
					pogodak.collider.gameObject.SendMessage("OnParticleCollision", ps.gameObject, SendMessageOptions.DontRequireReceiver);
					ps.gameObject.SendMessage("OnParticleCollision", pogodak.collider.gameObject, SendMessageOptions.DontRequireReceiver);
				}
			var kolajderi = Aktivni().ToList();
			var sada = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < kolajderi.Count; i++)
				for (int j = i + 1; j < kolajderi.Count; j++)
				{
					Collider a = kolajderi[i], b = kolajderi[j];
					if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
					if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
					a.Kutija(out var amin, out var amax); b.Kutija(out var bmin, out var bmax);
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
					sada.Add((a, b));
					if (dodiri.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
					}
				}
			dodiri.Clear();
			dodiri.UnionWith(sada);
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
		public Color backgroundColor;
		public int cullingMask = -1;
		public static Camera main
		{
			get { return Engine.objekti.ToList().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		/// <summary>
		/// Maps orthographically whatever orthographic and fieldOfView hold, unlike Unity, which
		/// projects in perspective when orthographic is false.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 ekran)
		{
			float pv = orthographicSize, ps = pv * Screen.width / Screen.height;
			var lokalno = new Vector3((ekran.x / Screen.width * 2 - 1) * ps, (ekran.y / Screen.height * 2 - 1) * pv, ekran.z);
			return transform.position + transform.rotation * lokalno;
		}
		public Vector3 WorldToScreenPoint(Vector3 svet)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (svet - transform.position);
			float pv = orthographicSize, ps = pv * Screen.width / Screen.height;
			return new Vector3((l.x / ps + 1) / 2 * Screen.width, (l.y / pv + 1) / 2 * Screen.height, l.z);
		}
		public Ray ScreenPointToRay(Vector3 ekran)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(ekran.x, ekran.y, nearClipPlane)), transform.rotation * Vector3.forward);
		}
	}
}
