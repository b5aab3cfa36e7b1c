/*
 * Startup scene logic: tells the Android activity the game has started, keeps the screen awake,
 * then waits for a language from PodesiJezik or falls back after 2.5 seconds. Both paths store the
 * language only if none is saved yet. They then either apply it and show loaderGame when
 * "PresaoTutorijal" exists, or load scene index 12.
 */
using UnityEngine;

public class PrvaScena : MonoBehaviour {

	public GameObject loaderGame;
	
	public XMLMini xml;
	
	private bool krenuoUcitavanje;

	void Start () {
		// Android JNI call into the current activity's pokrenuoSe method.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			
			using (AndroidJavaObject playerActivityContext = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				playerActivityContext.Call("pokrenuoSe", new object[] {
				"aaaa"
					});
				
			}
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Invoke("UcitajDefault",2.5f);
	}
	
	public void PodesiJezik(string jezikEclipse) {
		// Set first so the pending UcitajDefault call does nothing once a language has arrived.
		krenuoUcitavanje = true;
		if (!PlayerPrefs.HasKey("jezik")) {
			PlayerPrefs.SetString("jezik",jezikEclipse);
		}
		if (PlayerPrefs.HasKey ("PresaoTutorijal")) {
			xml.PromeniJezik();
			loaderGame.SetActive(true);
		}else {
			Application.LoadLevel(12);
		}
	}
	
	private void UcitajDefault() {
		if (!krenuoUcitavanje) {
			if (!PlayerPrefs.HasKey("jezik")) {
				PlayerPrefs.SetString("jezik","Engleski");
			}
			if (PlayerPrefs.HasKey ("PresaoTutorijal")) {
				xml.PromeniJezik();
				loaderGame.SetActive(true);
			}else {
				Application.LoadLevel(12);
			}
		}
	}
	
}
