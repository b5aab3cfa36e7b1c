using UnityEngine;

public class skriptaKokoska : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Body is empty, so calls to this have no effect.
	/// </summary>
	public void RazmrdajKokosh () {
	}
}
