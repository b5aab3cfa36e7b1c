/*
 * Shows an energy percentage as rounded text, a gradient colour and a bar height. Below 3 it shows
 * the red overlay and hides the particles; at 3 or above it asks the overlay to fade and shows the
 * particles.
 */
using UnityEngine;

public class DugmeSoba : MonoBehaviour {
	public TextMesh energijaText;

	public GameObject particle;
	public GameObject crvenoSve;

	public Gradient gradColor;
	public Transform progressGame;
	public SpriteRenderer bojaProgress1;
	public SpriteRenderer bojaProgress2;

	// Use this for initialization
	void Start () {
	
	}

	public void PodesiProgress(float prog)
	{
		if (prog < 3)
		{
			if (!crvenoSve.activeInHierarchy)
			{
				crvenoSve.SetActive(true);
				particle.SetActive(false);
			}

		}
		else
		{
			if (crvenoSve.activeInHierarchy)
			{
				crvenoSve.SendMessage("UgasiSe");
				particle.SetActive(true);
			}
		}

		int pom = Mathf.RoundToInt(prog);
		if (energijaText.text != pom.ToString() + "%")
			energijaText.text = pom.ToString() + "%";
		// Moves the bar linearly: a prog of 0 gives y of -0.836, and 100 gives -0.068.
		float pomy = 0.00768f * prog - 0.836f;
		bojaProgress1.color = gradColor.Evaluate(prog/100);
		bojaProgress2.color = gradColor.Evaluate(prog/100);

		progressGame.localPosition = new Vector3(0,pomy,0);
	}

}
