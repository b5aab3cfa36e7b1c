/*
 * Plays sounds from the Zvuci array by index, with separate calls for playing once, restarting,
 * looping and stopping.
 */
using UnityEngine;

public class ZvuciSve : MonoBehaviour {

	public AudioSource[] Zvuci;

	private int prethodniZvuk = -1;

	void OnEnable () {
	}

	public void PustiZvuk(int zvuk) {
		Debug.Log ("pokusava da pusti zvuk "+zvuk);
		// If the last sound played through this method was index 26, 27, 28 or 40, it is stopped
		// before the new one starts; the initial -1 skips this check.
		if (prethodniZvuk == 26 || prethodniZvuk == 27 || prethodniZvuk == 28 
		    || prethodniZvuk == 40 || prethodniZvuk == 40) {
			Zvuci[prethodniZvuk].Stop();
		}
		if (Zvuci[zvuk].isPlaying == false) {
			Zvuci[zvuk].Play();
		}
		else if (zvuk == 45) {
			Zvuci[zvuk].Play();
		}
		prethodniZvuk = zvuk;
	}

	/// <summary>
	/// Always starts the clip from its beginning.
	/// </summary>
	public void PrekiniPaPustiZvuk(int zvuk) {
		if (Zvuci[zvuk].isPlaying == false) {
			Zvuci[zvuk].Play();
		}else {
			Zvuci[zvuk].Stop();
			Zvuci[zvuk].Play();
		}
	}

	public void PustiLoop(int zvuk) {
		if (Zvuci[zvuk].isPlaying == false) {
			Zvuci[zvuk].Play();
		}
	}

	public void ZaustaviLoop(int zvuk) {
		Zvuci[zvuk].Stop();
	}

	public void ZaustaviZvuk() {
		for (int i = 0;i < Zvuci.Length; i++) {
			// Null entries are skipped only here; the other methods index Zvuci without a check.
			if (Zvuci[i] != null) {
				Zvuci[i].Stop();
			}
		}
	}
}
