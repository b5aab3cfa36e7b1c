using UnityEngine;
using System.Collections;

public class LoaderGoogle : MonoBehaviour {
	
	public Transform loader_bar;
	
	AsyncOperation async;
	float procenat;
	
	public bool Unity_pro = true; //true znaci da ima Unity Pro

	int i_test = 1;
	bool vecUkljucen;
	
	IEnumerator Start() {
		// Game time stays frozen until scene 1 has loaded.
		Time.timeScale = 0;
		async = Application.LoadLevelAsync(1);
		yield return async;
			Time.timeScale = 1;
		StartCoroutine("cekaj1");
			Debug.Log("Loading complete");
	}

	void OnEnable()
	{
		// Unity itself runs Start after the first enable, so only a later enable starts it here.
		if(vecUkljucen)
			StartCoroutine("Start");
		vecUkljucen = true;
	}


	IEnumerator cekaj1()
	{
		Debug.Log("Loading complete2");
		yield return new WaitForSeconds(0.01f);
		// After a 0.01 s wait the flag is set and the loader hides itself.
		GPlaySkripta.mozeDisable = true;
		gameObject.SetActive(false);
		Debug.Log("Loading complete3");
	}
	
	void Update() {
		procenat = async.progress*4;

		loader_bar.transform.localScale = new Vector3(procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
	}
}
