// Plain stand-in for the Android Java side (UnityPlayer.currentActivity): every call is recorded with its method name and
// arguments, and nothing answers. Java's answers reach the game only as messages that a test sends itself. Written for this project.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public struct Call_ { public string Object; public string Method; public object[] Args; public override string ToString() { return Object + "." + Method + "(" + string.Join(", ", Args ?? new object[0]) + ")"; } }
		public static readonly List<Call_> Calls = new List<Call_>();
		public static IEnumerable<Call_> CallsTo(string method) { return Calls.Where(c => c.Method == method); }

		protected readonly string ime;
		public AndroidJavaObject(string className, params object[] args) { ime = className; }
		public void Call(string method, params object[] args) { Calls.Add(new Call_ { Object = ime, Method = method, Args = args }); }
		public T Call<T>(string method, params object[] args) { Call(method, args); return default(T); }
		public void CallStatic(string method, params object[] args) { Call(method, args); }
		public T CallStatic<T>(string method, params object[] args) { Call(method, args); return default(T); }
		public T GetStatic<T>(string field)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(ime + "." + field);
			return default(T);
		}
		public T Get<T>(string field) { return GetStatic<T>(field); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
