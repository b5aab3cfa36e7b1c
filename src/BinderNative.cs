/*
 * Declares the native functions that the iOS player links into the app. Each is bound by P/Invoke
 * to the library "__Internal", which Unity uses for code compiled into the same binary rather than
 * loaded from a separate library. All of them are private and static, so only the partial Binder
 * class can call them. Every one takes the app signature string as its first argument.
 */
using System.Runtime.InteropServices;

// The iOS native half of Binder: entry points of the iOS player, reached only when Application.platform is IPhonePlayer.
public partial class Binder {
	/// <summary>
	/// This is the only entry that returns a value; the others return void. The bool comes back
	/// under the default P/Invoke marshalling for a bool return.
	/// </summary>
	[DllImport("__Internal")] private static extern bool _ProveriCloudUnity(string appSignature);
	[DllImport("__Internal")] private static extern void _SaveGame(string appSignature);
	[DllImport("__Internal")] private static extern void _LoadGame(string appSignature);
	[DllImport("__Internal")] private static extern void _ShareSlikeFB(string appSignature);
	/// <summary>
	/// This is the only share call that also passes the language string jezik after the signature.
	/// </summary>
	[DllImport("__Internal")] private static extern void _ShareSlikeTW(string appSignature, string jezik);
	[DllImport("__Internal")] private static extern void _ShareSlikeIN(string appSignature);
	[DllImport("__Internal")] private static extern void _ShareSlikeDefault(string appSignature);
	[DllImport("__Internal")] private static extern void _RazneFunkcije(string appSignature);
	[DllImport("__Internal")] private static extern void _Tvitni(string appSignature);
	[DllImport("__Internal")] private static extern void _KupiDouble(string appSignature);
	[DllImport("__Internal")] private static extern void _KupiConsumable(string appSignature);
	[DllImport("__Internal")] private static extern void _ProveriReklame(string appSignature);
	[DllImport("__Internal")] private static extern void _PustiReklame(string appSignature);
	[DllImport("__Internal")] private static extern void _RestorePurchase(string appSignature);
	[DllImport("__Internal")] private static extern void _Reklame(string appSignature);
	[DllImport("__Internal")] private static extern void _Flurry(string appSignature);
	[DllImport("__Internal")] private static extern void _PostScore1(string appSignature);
	[DllImport("__Internal")] private static extern void _PostScore2(string appSignature);
	[DllImport("__Internal")] private static extern void _PostScore3(string appSignature);
	[DllImport("__Internal")] private static extern void _PostScore4(string appSignature);
	[DllImport("__Internal")] private static extern void _PostScore5(string appSignature);
	[DllImport("__Internal")] private static extern void _PostScore6(string appSignature);
	[DllImport("__Internal")] private static extern void _PostScore7(string appSignature);
	[DllImport("__Internal")] private static extern void _OpenLeaderboard(string appSignature);
	/// <summary>
	/// This is the only entry that takes a number, and the seconds cross as a plain int.
	/// </summary>
	[DllImport("__Internal")] private static extern void _Notifikacija(string appSignature, int sekunde);
}
