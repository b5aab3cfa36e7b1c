using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the holder of the pooled zombies and lets them go one by one in child order while the
/// holder is on. Each pass through the holder is a round; the round flags make kretanjeZombija
/// faster from the second round on.
/// </summary>
public class PustajZombije : MonoBehaviour
{
	public static bool drugiKrug;
	public static bool treciKrug;

	private float razmak = 1f;

	void OnEnable()
	{
		// The flags are static, so a restarted scene starts again from the first round.
		drugiKrug = false;
		treciKrug = false;
		StartCoroutine("Pustaj");
	}

	IEnumerator Pustaj()
	{
		int krug = 1;
		int i = 0;
		while (true)
		{
			yield return new WaitForSeconds(razmak);
			// A zombie still on its way down from the last round is left alone.
			if (i < transform.childCount && !transform.GetChild(i).gameObject.activeSelf)
			{
				transform.GetChild(i).gameObject.SetActive(true);
			}
			i++;
			if (i >= transform.childCount)
			{
				i = 0;
				krug++;
				drugiKrug = krug == 2;
				treciKrug = krug >= 3;
			}
		}
	}
}
