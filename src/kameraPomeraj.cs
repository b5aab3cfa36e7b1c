/*
 * Each physics step moves the camera 20% of the way toward a point 1.5 units ahead of igrac on x,
 * keeping y and z.
 */
using UnityEngine;

public class kameraPomeraj : MonoBehaviour {

	// Use this for initialization
    Transform pom;
    public Transform igrac;
	void Start () {
        pom = transform;
	}
	
	void FixedUpdate () {
        pom.position = Vector3.Lerp(transform.position, new Vector3(igrac.position.x+1.5f,transform.position.y,transform.position.z),.2f);
	}
}
