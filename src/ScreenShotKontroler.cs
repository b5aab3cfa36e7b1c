/*
 * Takes a screenshot into a folder under persistentDataPath and shows it on a material. Slikaj
 * starts the ScreenShot coroutine only when no capture is running. The coroutine picks an unused
 * file number, hides Kamera while capturing, waits for the file, and loads it into a texture sized
 * to its aspect ratio. It then notifies Komunikacija and KontrolaProtokaKrozEkrane.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ScreenShotKontroler : MonoBehaviour {
	
	public GameObject slika;
	public Material SlikanaSlika1;

	public GameObject Kamera;

	private string putanja;

	private bool mozeSlika = true;
	
	private void Start () {
		if (!Directory.Exists(Application.persistentDataPath + "/My Talking Pinocchio"))
		Directory.CreateDirectory(Application.persistentDataPath + "/My Talking Pinocchio");	
		
	}

	public void Slikaj() {
		if (mozeSlika == true) {
			mozeSlika = false;
			StartCoroutine("ScreenShot");
		}
	}
	
	private IEnumerator ScreenShot() {
		int brojka;
		if(PlayerPrefs.HasKey("brojka"))
		{ 
		  	brojka = PlayerPrefs.GetInt("brojka");
		}else {
		   	brojka = 0;
		}
		brojka++;

		Kamera.SetActive (false);
		// Numbers continue from the saved "brojka" and skip any file already present; for example,
		// a saved 3 with Photo04.igo on disk yields 5 and the name Photo05.igo.
		while(File.Exists (Application.persistentDataPath + "/My Talking Pinocchio/Photo0"+brojka.ToString()+".igo"))
		{
				brojka++;
		}
			PlayerPrefs.SetInt ("brojka", brojka);
		putanja = Application.persistentDataPath+"/My Talking Pinocchio/Photo0"+brojka.ToString()+".igo";
		Debug.Log(putanja);
		yield return new WaitForFixedUpdate ();
		Resources.UnloadUnusedAssets();
		if (Screen.width < 800) {
			Application.CaptureScreenshot("/My Talking Pinocchio/Photo0"+brojka.ToString()+".igo",1);
		}else {
			Application.CaptureScreenshot("/My Talking Pinocchio/Photo0"+brojka.ToString()+".igo",1);
		}
		// Polls every two frames until the capture is written; mozeSlika stays false until then.
		while (!File.Exists(putanja)) {
			yield return null;
			yield return null;
		}
		yield return new WaitForSeconds(0.3f);
		string put = string.Empty;
		put = Application.persistentDataPath+"/My Talking Pinocchio/Photo0"+brojka.ToString()+".igo";
		// Kamera is turned back on before the file is read.
		Kamera.SetActive (true);
		Texture2D tex = null;
		if(File.Exists(put))
		{
			byte[] fileData = File.ReadAllBytes(put);
			// The 2x2 size is a placeholder; LoadImage replaces it with the image's real size.
			tex = new Texture2D(2,2,TextureFormat.ARGB32, false);
			tex.LoadImage(fileData);
			int sirina = tex.width;
			int visina = tex.height;
			float odnos = (float)sirina/visina;
				Debug.Log ("odnos : "+odnos);
			// Height is fixed at 6 units and width scales with the aspect ratio; for example, a
			// 1280x720 image gives odnos about 1.78 and a width of about 10.67.
			slika.transform.localScale = new Vector3(6*odnos,6,0.1f);
			SlikanaSlika1.mainTexture = tex;
		}
		mozeSlika = true;
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("OsveziGaleriju",put);
		}
		GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("upaliShareSlike");
	}
}
