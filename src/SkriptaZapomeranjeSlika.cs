/*
 * Slides the object between a center position and points 7.5 units left or right, chosen by stanje
 * (0 center, 1 left, 2 right). Each Idi method snaps the object to its start position and sets the
 * target, and Update eases toward it. stanje returns to its Inspector value when the object is
 * disabled.
 */
using UnityEngine;

public class SkriptaZapomeranjeSlika : MonoBehaviour {

	public int stanje;
	private int pocetnoStanje;
	
	private float brzina = 5.0f;
	
	void Start () {
		pocetnoStanje = stanje;
	}
	
	void OnDisable () {
		stanje = pocetnoStanje;
	}

	void Update () {
		if(stanje == 0) {
			// Lerp with 5*deltaTime covers a fixed share of the remaining distance each frame,
			// about 8% at 60 fps, so motion slows near the target. Any other stanje value leaves
			// the object still.
			transform.localPosition = Vector3.Lerp(transform.localPosition,new Vector3(0,0,0),brzina * Time.deltaTime);
		}else if (stanje == 1) {
			transform.localPosition = Vector3.Lerp(transform.localPosition,new Vector3(-7.5f,0,0),brzina * Time.deltaTime);
		}else if (stanje == 2) {
			transform.localPosition = Vector3.Lerp(transform.localPosition,new Vector3(7.5f,0,0),brzina * Time.deltaTime);
		}
	}
	
	public void IdiNaSredinuOdLevo() {
		transform.localPosition = new Vector3(-7.5f,0,0);
		stanje = 0;
	}
	
	public void IdiNaSredinuOdDesno() {
		Debug.Log ("dodji od desno ");
		transform.localPosition = new Vector3(7.5f,0,0);
		stanje = 0;
	}
	
	public void IdiLevoOdSredine() {
		transform.localPosition = new Vector3(0,0,0);
		stanje = 1;
	}
	
	public void IdiDesnoOdSredine() {
		transform.localPosition = new Vector3(0,0,0);
		stanje = 2;
	}
	

}
