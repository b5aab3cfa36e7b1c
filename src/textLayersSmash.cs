/*
 * Applies the configured sorting layer name and order to this object's renderer once, at Start.
 */
using UnityEngine;

public class textLayersSmash : MonoBehaviour {

    public int sortingLayer = 0;
    public string sortingID = "Default";


    // Use this for initialization
    void Start()
    {

        GetComponent<Renderer>().sortingLayerName = sortingID;
        GetComponent<Renderer>().sortingOrder = sortingLayer;
    }
}
