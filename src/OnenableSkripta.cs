/*
 * Sets kontrolerEkrana.aktivanTutorijal whenever this object is enabled.
 */
using UnityEngine;

public class OnenableSkripta : MonoBehaviour 
{

	void OnEnable()
	{
		kontrolerEkrana.aktivanTutorijal=true;
	}
}
