/*
 * Shows the instructions for the falling-item mode and counts scene starts in the FoodStart
 * preference. The first tap or Escape starts a 3-2-1-0 countdown; at the end it activates
 * KontrolaGame and deactivates this object.
 */
using UnityEngine;
using System.Collections;

public class UputstvoDrop : MonoBehaviour {

	public AudioSource SecZvuk;
	public TextMesh Odbrojavanje;
	public GameObject KontrolaGame;
	int FoodStart;
	public GameObject ObjasnjenjeSve;

	/// <summary>
	/// Set to false at the first trigger, so the countdown starts only once.
	/// </summary>
	bool moze = true;
	
	// Use this for initialization
	void Start () {
		// FoodStart becomes 1 on the first run and goes up by one on each later Start.
		if(PlayerPrefs.HasKey("FoodStart"))
		{
		FoodStart = PlayerPrefs.GetInt("FoodStart");
		FoodStart++;
		PlayerPrefs.SetInt("FoodStart",FoodStart);
		}
		else
		{
		FoodStart = 1;
		PlayerPrefs.SetInt("FoodStart",1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		//jedna koja dodirne
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            if(!Komunikacija.Chartboost)
            {
                if(moze)
    			{
    				moze = false;
    				StartCoroutine("CekajIPusti");
    			}	
            }
            else
            {
                // Escape while the static flag on Komunikacija is set only sends SkloniChartboost
                // and does not start the countdown.
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
        }
		if(Input.GetMouseButtonUp(0) && moze)
		{
			moze = false;
			StartCoroutine("CekajIPusti");
			

		}
	}


	IEnumerator CekajIPusti()
	{
		 SecZvuk.Play();
		 ObjasnjenjeSve.SetActive(false);
		 Odbrojavanje.text = "3";
		 Odbrojavanje.GetComponent<Animation>().Play("ScaleCount");
		// Each step waits 0.7333 s of scaled time, about 2.93 s in total.
		yield return new WaitForSeconds(0.7333f);
		Odbrojavanje.text = "2";
		 Odbrojavanje.GetComponent<Animation>().Play("ScaleCount");
		yield return new WaitForSeconds(0.7333f);
		Odbrojavanje.text = "1";
		 Odbrojavanje.GetComponent<Animation>().Play("ScaleCount");
		yield return new WaitForSeconds(0.7333f);
		Odbrojavanje.text = "0";
		 Odbrojavanje.GetComponent<Animation>().Play("ScaleCount");
		yield return new WaitForSeconds(0.7333f);
	 	 KontrolaGame.SetActive(true);
	 	this.gameObject.SetActive(false);
		

	}
}
