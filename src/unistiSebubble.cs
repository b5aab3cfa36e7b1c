/*
 * Destroys its object time seconds after Start; Start also sets the global physics gravity to −20
 * on y for the whole scene.
 */
using UnityEngine;
using System.Collections;

public class unistiSebubble : MonoBehaviour 
{
	public float time;
	IEnumerator UnistiSe()
	{
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
	}

	void Start () 
	{
		Physics.gravity = new Vector3(0,-20,0);
		StartCoroutine("UnistiSe");
	}
}
