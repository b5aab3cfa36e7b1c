/*
 * Gives game code static entry points that each check the running platform and pass their
 * arguments unchanged to a matching underscore-prefixed call, but only on an iPhone player build.
 * On every other platform the void methods return at once, and ProveriCloudUnity reports false, so
 * callers can invoke them unconditionally from the editor or other builds. No state is kept
 * between calls, and the methods can be called in any order.
 */
using UnityEngine;

public partial class Binder :MonoBehaviour {
    
    public static bool ProveriCloudUnity(string appSignature)
    {
        // Any non-iPhone platform, including the editor, yields false here, so a false result
        // cannot tell "not on iPhone" apart from a false answer from _ProveriCloudUnity.
        if (Application.platform != RuntimePlatform.IPhonePlayer) return false;
        return _ProveriCloudUnity (appSignature);
    }
    /// <summary>
    /// Every method from here down uses the same guard-then-forward pattern, and appSignature is
    /// never inspected, so null or empty values reach the underscore call as they are.
    /// </summary>
    public static void SaveGame(string appSignature)
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer) return;
        _SaveGame (appSignature);
    }
    public static void LoadGame(string appSignature)
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer) return;
        _LoadGame (appSignature);
    }
	public static void ShareSlikeFB(string appSignature)
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) return;
		_ShareSlikeFB(appSignature);
	}
	/// <summary>
	/// jezik is forwarded as the second argument, after appSignature, in the same order.
	/// </summary>
	public static void ShareSlikeTW(string appSignature,string jezik)
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) return;
		_ShareSlikeTW(appSignature,jezik);
	}
	public static void ShareSlikeIN(string appSignature)
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) return;
		_ShareSlikeIN(appSignature);
	}
	public static void ShareSlikeDefault(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_ShareSlikeDefault (appSignature);
	}
	public static void RazneFunkcije(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_RazneFunkcije (appSignature);
	}
	public static void Tvitni(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_Tvitni (appSignature);
	}
	public static void KupiDouble(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_KupiDouble (appSignature);
	}
	public static void KupiConsumable(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_KupiConsumable (appSignature);
	}
	public static void ProveriReklame(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_ProveriReklame (appSignature);
	}
	public static void PustiReklame(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_PustiReklame (appSignature);
	}
	public static void RestorePurchase(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_RestorePurchase (appSignature);
	}
	public static void Reklame(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_Reklame(appSignature);
	}
	public static void Flurry(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_Flurry(appSignature);
	}
	/// <summary>
	/// PostScore1 through PostScore7 differ only in which underscore call they reach, and none
	/// takes a score value, so the caller chooses the variant.
	/// </summary>
	public static void PostScore1(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_PostScore1 (appSignature);
	}
	public static void PostScore2(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_PostScore2 (appSignature);
	}
	public static void PostScore3(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_PostScore3 (appSignature);
	}
	public static void PostScore4(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_PostScore4 (appSignature);
	}
	public static void PostScore5(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_PostScore5 (appSignature);
	}
	public static void PostScore6(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_PostScore6 (appSignature);
	}
	public static void PostScore7(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_PostScore7 (appSignature);
	}
	public static void OpenLeaderboard(string appSignature)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_OpenLeaderboard (appSignature);
	}
	/// <summary>
	/// sekunde is not range-checked, so zero or negative values reach _Notifikacija unchanged; for
	/// example, Notifikacija(sig, 0) passes 0.
	/// </summary>
	public static void Notifikacija(string appSignature,int sekunde)
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		_Notifikacija(appSignature,sekunde);
	}
}
