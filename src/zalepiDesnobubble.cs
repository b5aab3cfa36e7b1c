/*
 * Moves this object on Start to the world x of the screen's right edge as seen by GlavnaKameran,
 * keeping its y and z.
 */
using UnityEngine;

public class zalepiDesnobubble : MonoBehaviour {

	public Camera GlavnaKameran;
	void Start () 
	{
		this.transform.position=new Vector3(GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width,0.0f)).x,this.transform.position.y,this.transform.position.z);
	}
}
