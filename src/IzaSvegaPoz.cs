using System.Xml.Schema;
using UnityEngine;
public class IzaSvegaPoz : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Draws this renderer on the IzaSvega sorting layer.
	GetComponent<Renderer>().sortingLayerName = "IzaSvega";
	}
	

}
