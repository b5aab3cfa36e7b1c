/*
 * Moves this object on Start to the world x of the screen's left edge as seen by GlavnaKamera,
 * keeping its y and z.
 */
using UnityEngine;

public class zalepiLevobubble : MonoBehaviour
{

		public Camera GlavnaKamera;
		
		void Start () 
		{
				this.transform.position=new Vector3(GlavnaKamera.ScreenToWorldPoint(new Vector3(0.0f,0)).x,this.transform.position.y,this.transform.position.z);
		}
}
