/*
 * On every enable, applies the configured sorting layer name and order to this object's Renderer.
 */
using UnityEngine;

public class SortingLayers : MonoBehaviour {

	public string ime_lejera;
	public int rb_u_lejeru;

	void OnEnable(){
		GetComponent<Renderer> ().sortingLayerName = ime_lejera;
		GetComponent<Renderer> ().sortingOrder = rb_u_lejeru;
	}
}
