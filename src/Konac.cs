using UnityEngine;

public class Konac : MonoBehaviour 
{
	public LineRenderer lineRen;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Redrawn every frame so the line follows this object, always reaching 5 units straight
		// up.
		lineRen.SetPosition(0, transform.position);
		Vector3 tmpPos = new Vector3(transform.position.x, transform.position.y+5.0f, transform.position.z); 
		lineRen.SetPosition(1, tmpPos);
	}
}
