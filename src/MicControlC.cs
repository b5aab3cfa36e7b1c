using System.Collections;
using UnityEngine;

/// <summary>
/// The pet's ear, on the listening object beside slusanjeIsmaranje: listens on the microphone for a
/// voice, records it until the speaker stops and plays it back higher, in the pet's voice. It answers
/// through the object: ProverioSlushanje(heard), Pushtam(playback length), or PrekiniSlushanje() with no
/// microphone. Turning the object off stops the microphone and the playback.
/// </summary>
public class MicControlC : MonoBehaviour {
	public AudioSource izvor;

	// Loudest sample that counts as a voice, seconds to wait for one, seconds of quiet that end the
	// recording, and the playback pitch.
	private float prag = 0.05f, vremeCekanja = 3.0f, tisinaZaKraj = 0.7f, visinaGlasa = 1.5f;

	private int frekvencija = 16000, duzinaKlipa = 10;
	private AudioClip klip;
	private int procitano, pocetak;

	public void ProveriSlushanje () {
		StartCoroutine ("Slushaj");
	}

	public void Snimaj () {
		StartCoroutine ("Snimanje");
	}

	IEnumerator Slushaj () {
		yield return null;
		if (Microphone.devices.Length == 0) {
			SendMessage ("PrekiniSlushanje");
			yield break;
		}
		klip = Microphone.Start (null, true, duzinaKlipa, frekvencija);
		procitano = 0;
		float kraj = Time.time + vremeCekanja;
		while (Time.time < kraj) {
			yield return null;
			pocetak = procitano;
			if (Jacina () > prag) {
				SendMessage ("ProverioSlushanje", true);
				yield break;
			}
		}
		Microphone.End (null);
		SendMessage ("ProverioSlushanje", false);
	}

	/// <summary>
	/// Records from the first loud stretch until tisinaZaKraj passes without one (at most a second short
	/// of the clip), then plays the recording back.
	/// </summary>
	IEnumerator Snimanje () {
		float tisina = 0, poceo = Time.time;
		while (tisina < tisinaZaKraj && Time.time - poceo < duzinaKlipa - 1) {
			yield return null;
			if (Jacina () > prag)
				tisina = 0;
			else
				tisina += Time.deltaTime;
		}
		int duzina = (procitano - pocetak + klip.samples) % klip.samples;
		Microphone.End (null);
		float[] podaci = new float[duzina];
		klip.GetData (podaci, pocetak);
		AudioClip snimak = AudioClip.Create ("Snimak", duzina, 1, frekvencija, false);
		snimak.SetData (podaci, 0);
		izvor.clip = snimak;
		izvor.pitch = visinaGlasa;
		izvor.Play ();
		SendMessage ("Pushtam", snimak.length / visinaGlasa);
	}

	/// <summary>
	/// The loudest of the samples the microphone wrote since the last call.
	/// </summary>
	float Jacina () {
		int pozicija = Microphone.GetPosition (null);
		int n = (pozicija - procitano + klip.samples) % klip.samples;
		float[] uzorci = new float[n];
		if (n > 0)
			klip.GetData (uzorci, procitano);
		procitano = pozicija;
		float max = 0;
		foreach (float u in uzorci)
			max = Mathf.Max (max, Mathf.Abs (u));
		return max;
	}

	void OnDisable () {
		StopAllCoroutines ();
		Microphone.End (null);
		izvor.Stop ();
	}
}
