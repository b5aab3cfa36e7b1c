using UnityEngine;

/// <summary>
/// Star effect of a won coin: it flies to target (the HUD coin icon) and is gone once it gets there.
/// </summary>
public class KretanjeZvezdica : MonoBehaviour {
	public Vector3 target;
	private float brzina=10;

	void Update () {
		transform.position=Vector3.MoveTowards(transform.position, target, brzina*Time.deltaTime);
		if(transform.position==target){
			Destroy(gameObject);
		}
	}
}
