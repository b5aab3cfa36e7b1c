/*
 * On enable, activates one of three children with equal odds: Random.Range(0,150) gives 0 to 149,
 * split into three ranges of 50. Disabling hides all three.
 */
using UnityEngine;

public class icoHrana : MonoBehaviour {

	public GameObject[] deca;

	void OnEnable()
	{
		int sr = UnityEngine.Random.Range(0,150);

		if(sr < 50)
		{
			deca[0].SetActive(true);
		}else if(sr < 100)
		{
			deca[1].SetActive(true);
		}else
		{
			deca[2].SetActive(true);
		}
	}
	void OnDisable()
	{
		deca[0].SetActive(false);
		deca[1].SetActive(false);
		deca[2].SetActive(false);

	}
}
