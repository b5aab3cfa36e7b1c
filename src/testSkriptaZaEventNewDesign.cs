using UnityEngine;

/// <summary>
/// Callback receiver whose four string handlers ignore their arguments.
/// </summary>
public class testSkriptaZaEventNewDesign : MonoBehaviour {
	
	private object[] tempStorage;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void PCB(string argument){
	}

	public void DCB(string argument){
	}

	public void TCB(string argument){
	}
	
	public void CCB(string argument){
	}
}
