/*
 * Moves the saved language preference to the next name in a fixed list when J is released. It then
 * sends PromeniJezik to the object tagged Parser so that object reloads its texts.
 */
using UnityEngine;

public class promenaJezikaDete : MonoBehaviour
{

	private string[] ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski"
	,"Danski","Italijanski","Vietnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Grcki"};

	public GameObject promena;

	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.J))
		{
			PromeniJezik();
		}
	}

	void PromeniJezik()
	{
	
		string prviStr = PlayerPrefs.GetString("jezik","Engleski");

		int brojcic=0;

		for(int i=0;i<ImenaLok.Length;i++)
		{
			if(prviStr == ImenaLok[i])
			{
				brojcic = i;
			}
		}

		// An unrecognized saved name leaves index 0, so it moves to the second entry; after the
		// last entry it wraps to the first.
		brojcic++;

		if(brojcic==ImenaLok.Length)
		{
			brojcic=0;
		}

		PlayerPrefs.SetString("jezik",ImenaLok[brojcic]);

		Debug.Log("menja na jezik: "+ImenaLok[brojcic]);

		GameObject.FindGameObjectWithTag("Parser").SendMessage("PromeniJezik");


	}
}
