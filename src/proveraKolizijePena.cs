using UnityEngine;

public class proveraKolizijePena : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

	/// <summary>
	/// Called only when the particle system sends collision messages; any hit removes this object.
	/// </summary>
	void OnParticleCollision(GameObject other)
	{
		Destroy(this.gameObject);
	}

}
