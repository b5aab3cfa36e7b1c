/*
 * Scrolls this object's material texture by uvAnimationRate per second, resetting the x offset to
 * 0 once it reaches 1.
 */
using UnityEngine;

public class animacijaMaterijala : MonoBehaviour 
{

	Material mat;
	MeshRenderer MeshRenderer;
	Vector2 uvOffset = Vector2.zero;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 1.0f );
	
	void Start()
	{
		MeshRenderer = GetComponent<MeshRenderer>();
		mat = MeshRenderer.material;
	}
	
	void Update()
	{
		if(mat!=null)
		{
		if(uvOffset.x>=1)
				uvOffset.x=0;
				
		uvOffset += (uvAnimationRate * Time.deltaTime);
			
		mat.mainTextureOffset = uvOffset;
		}
	}
}
