/*
 * Tilts this object with its parent's vertical speed. The angle is 3 times velocity.y, clamped to
 * ±45°, so a speed of 10 gives 30°.
 */
using UnityEngine;

public class KriviSe : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {

        float zRot = Mathf.Clamp(transform.parent.GetComponent<Rigidbody>().velocity.y*3,-45,45);
        transform.rotation = Quaternion.Euler(0,0,zRot);
	}
}
