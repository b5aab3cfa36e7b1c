/*
 * Applies the inspector-set sorting layer name and order to this object's renderer on Start.
 */
using UnityEngine;

public class textLayersbubble : MonoBehaviour 
{

	public int sortingLayer;
	public string sortingID="Default";
	void Start () 
	{
		GetComponent<Renderer>().sortingLayerName=sortingID;
		GetComponent<Renderer>().sortingOrder=sortingLayer;
	}
}
