// Plain stand-in for Unity's Input: the host (start or test) presses, moves and releases the pointer or touches and sets keys
// and acceleration; the game reads them for exactly the frames Unity would report them. Written for this project.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; set; }
		/// <summary>
		/// Nothing reads this flag, so setting it to false does not limit input to one touch as it
		/// does in Unity.
		/// </summary>
		public static bool multiTouchEnabled = true;
		static bool drzi, pritisnut, pusten;
		static readonly HashSet<KeyCode> tasteri = new HashSet<KeyCode>(), dole = new HashSet<KeyCode>(), gore = new HashSet<KeyCode>();
		static readonly List<Touch> dodiri = new List<Touch>();

		internal static void Reset()
		{
			mousePosition = Vector3.zero; acceleration = Vector3.zero;
			drzi = pritisnut = pusten = false;
			tasteri.Clear(); dole.Clear(); gore.Clear(); dodiri.Clear();
		}

		/// <summary>Host: a finger (0 is also the mouse) goes down at a screen position for the next frame.</summary>
		public static void Press(Vector2 pozicija, int prst = 0)
		{
			Postavi(prst, pozicija, TouchPhase.Began);
			if (prst == 0) { mousePosition = pozicija; drzi = true; pritisnut = true; }
		}
		public static void Move(Vector2 pozicija, int prst = 0)
		{
			Postavi(prst, pozicija, TouchPhase.Moved);
			if (prst == 0) mousePosition = pozicija;
		}
		public static void Release(int prst = 0)
		{
			int i = dodiri.FindIndex(t => t.fingerId == prst);
			if (i >= 0) { var t = dodiri[i]; t.phase = TouchPhase.Ended; t.deltaPosition = Vector2.zero; dodiri[i] = t; }
			if (prst == 0) { drzi = false; pusten = true; }
		}
		public static void PressKey(KeyCode k) { tasteri.Add(k); dole.Add(k); }
		public static void ReleaseKey(KeyCode k) { tasteri.Remove(k); gore.Add(k); }

		static void Postavi(int prst, Vector2 pozicija, TouchPhase faza)
		{
			int i = dodiri.FindIndex(t => t.fingerId == prst);
			// tapCount stays 1 for every touch, whereas Unity counts quick successive taps.
			var d = i >= 0 ? dodiri[i] : new Touch { fingerId = prst, position = pozicija, tapCount = 1 };
			d.deltaPosition = pozicija - d.position;
			d.position = pozicija;
			d.phase = faza == TouchPhase.Moved && i >= 0 && d.phase == TouchPhase.Began ? TouchPhase.Began : faza;
			d.deltaTime = Time.unscaledDeltaTime;
			if (i >= 0) dodiri[i] = d; else dodiri.Add(d);
		}

		internal static void KrajFrejma()
		{
			pritisnut = pusten = false;
			dole.Clear(); gore.Clear();
			dodiri.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < dodiri.Count; i++) { var t = dodiri[i]; t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; dodiri[i] = t; }
		}

		/// <summary>
		/// Only button 0 is modelled, so any other button index gives false even where Unity would
		/// report the right or middle button.
		/// </summary>
		public static bool GetMouseButtonDown(int b) { return b == 0 && pritisnut; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && pusten; }
		public static bool GetMouseButton(int b) { return b == 0 && (drzi || pritisnut); }
		public static bool GetKey(KeyCode k) { return tasteri.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return dole.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return gore.Contains(k); }
		public static int touchCount { get { return dodiri.Count; } }
		public static Touch GetTouch(int i) { return dodiri[i]; }
		public static Touch[] touches { get { return dodiri.ToArray(); } }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Menu, Home, Mouse0, Mouse1,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, LeftArrow, RightArrow
	}
}
