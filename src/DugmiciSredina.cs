using UnityEngine;

public class DugmiciSredina : MonoBehaviour {
	public Camera HUDCamera; //HUD kamera

	public Transform[] dugmiciEnergija;
	public Animator[] procentiAnimatori;
	// Use this for initialization
	void Start () {
		//=================ja ovde radim centriranje dugmica koji se nalazi u sredini ekrana==========================

		float x_desnaIvica = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x - 2f; //2f je prokletstvo, treba da bi bile razmaknute za 2 za boxcollider-a
			
		float x_levaIvica = HUDCamera.ScreenToWorldPoint(new Vector3(0,0,0)).x +0.58f;


		// Four buttons at equal thirds between the inset edges, e.g. a screen from -5 to 5 gives x
		// -4.42, -1.95, 0.53, 3.
		float trecina = (x_desnaIvica - x_levaIvica) / 3;

		dugmiciEnergija[0].position = new Vector3(x_levaIvica, dugmiciEnergija[0].position.y,dugmiciEnergija[0].position.z);

		dugmiciEnergija[1].position = new Vector3(x_levaIvica + trecina, dugmiciEnergija[1].position.y,dugmiciEnergija[1].position.z);

		dugmiciEnergija[2].position = new Vector3(x_desnaIvica - trecina, dugmiciEnergija[2].position.y,dugmiciEnergija[2].position.z);

		dugmiciEnergija[3].position = new Vector3(x_desnaIvica, dugmiciEnergija[3].position.y,dugmiciEnergija[3].position.z);
	}

	public void UpaljenaSoba(int soba)
	{
		// soba indexes the animator array directly and must be in its range.
		procentiAnimatori[soba].SetTrigger("prikaziEnergiju");
	}

}
