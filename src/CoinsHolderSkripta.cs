using UnityEngine;

/// <summary>
/// The holder behind a coin label. CoinsKontroler tells it how wide the total is (1 under 1 000,
/// 2 under 100 000, 3 for more) and it shows the background that fits that many digits.
/// </summary>
public class CoinsHolderSkripta : MonoBehaviour {

	public GameObject[] Pozadine; // 0 = short, 1 = medium, 2 = long number

	public void PodesiDugme(int sirina) {
		for (int i = 0; i < Pozadine.Length; i++) {
			Pozadine[i].SetActive(i == sirina - 1);
		}
	}
}
