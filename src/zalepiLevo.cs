/*
 * Moves this object along x to the world x that the assigned camera maps the screen's left edge
 * to, keeping y and z.
 */
using UnityEngine;

public class zalepiLevo : MonoBehaviour {

    public Camera GlavnaKamera;
    // Use this for initialization
    void Start()
    {

        transform.position = new Vector3(GlavnaKamera.ScreenToWorldPoint(new Vector3(0 ,0)).x, transform.position.y, transform.position.z);

    }
}
