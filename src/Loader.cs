/*
 * Loads scene 1 in the background with time frozen and restores normal time when loading finishes.
 * Each frame, loader_bar is stretched along x to four times the load progress.
 */
using UnityEngine;
using System.Collections;

public class Loader : MonoBehaviour {
	
	public Transform loader_bar;
	
	AsyncOperation async;
	float procenat;
	
	public bool Unity_pro = true; //true znaci da ima Unity Pro

	int i_test = 1;
	
	IEnumerator Start() {
		Screen.orientation = ScreenOrientation.Portrait;
		Time.timeScale = 0;
			
		async = Application.LoadLevelAsync(1);

		yield return async;
			Time.timeScale = 1;
			Debug.Log("Loading complete");
	}
	
	
	void Update() {
		procenat = async.progress*4;

		loader_bar.transform.localScale = new Vector3(procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
	}
}
