using UnityEngine;

public class KontrolaZvukaBubble : MonoBehaviour
{
	public AudioSource[] Zvuci; // 	0 = shot, 1 = exp, 2 = puknuce balona, 3 = spojio se, 4 = strela X, 5 = zamena loptica, 
								// 	 6 = sekundarni zvuk za razbijanje, 7 = vatra, 8 vatra2, 9 = touch za menije , 
								// 	10 = pozadinski, kad blokovi siju, 11 pozadinski 1 muzika

	public void PustiZvuk(int zvuk)
	{
		// A repeated request while this source is still playing is ignored, so the sound never
		// restarts from the beginning.
		if(!Zvuci[zvuk].isPlaying)
		{
			Zvuci[zvuk].Play();
		}
	}
	public void PustiLoop(int zvuk)
	{
		if(!Zvuci[zvuk].isPlaying)
		{
			Zvuci[zvuk].Play();
		}
	}
	public void ZaustaviLoop(int zvuk)
	{
			Zvuci[zvuk].Stop();
	}
	public void ZaustaviZvuk()
	{
		for (int i = 0; i < Zvuci.Length; i++)
		{
			Zvuci[i].Stop();
		}
	}
	void Start()
	{
		PustiPozadinskuMuziku();
	}

	public void PauzirajPozadinsku()
	{
		// Index 11 is the background music listed above.
		Zvuci[11].Pause();
	}

		public void PustiPozadinskuMuziku()
	{
		Zvuci[11].Play();
	}

}
