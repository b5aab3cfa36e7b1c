/*
 * A dialog that closes on Escape or its close button. Its GoDugme button plays a sound, logs the
 * shop visit through Komunikacija and asks KontrolaProtokaKrozEkrane to open the coin shop. A tap
 * is resolved by a raycast from HudCamera on press and another on release. It counts as a click
 * only when both hit the same object.
 */
using UnityEngine;

public class HotEnoughtCoinsDijalog : MonoBehaviour
{
	public Camera HudCamera;
	
	/// <summary>
	/// Every hide, whatever caused it, notifies the parent, so a controller such as
	/// KontrolaDijaloga can recount the open dialogs.
	/// </summary>
	void OnDisable()
	{
		transform.parent.gameObject.SendMessage("UgasioSeDijalog");
	}
	
	void Update()
	{

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			gameObject.SetActive(false);	
		}
		
		
	    if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimateButton(rez2dKamera, true);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string tmpRez2DKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimateButton(rez2dKamera, false);
			
			if(rez2dKamera == tmpRez2DKamera)
			{
				KlikNa2DObjekat(tmpRez2DKamera);
				
			}
			
		}
	}
	
	
	void  AnimateButton(string ime, bool pritisnuto)
	{
	    // A missed raycast gives an empty string, which contains no "Dugme", so Find never runs
	    // for it.
	    if(ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>() != null)
	       {
	       
				GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo",pritisnuto);
			}
			
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{

		if(imeObjekta == "xNotEnoughtDugme")
		{
			
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);
			
			gameObject.SetActive(false);			
		}
		else if(imeObjekta == "GoDugme")
		{
			
			GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 1);

			gameObject.SetActive(false);

			if(GameObject.Find ("Komunikacija") != null)
			{
				GameObject.Find ("Komunikacija").SendMessage ("LogujDogadjaj", "IdeUShop:NotEnoughtCoinsDijalog");
				GameObject.Find ("Komunikacija").SendMessage ("LogujDogadjajFB", "IdeUShop:NotEnoughtCoinsDijalog");
			}
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		}
		
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;

		Ray ray = HudCamera.ScreenPointToRay (tach+ new Vector3 (0, 0, 4.71f));
		// The ray reaches 30 units at most.
		if (Physics.Raycast (ray, out hit, 30)) 
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
	
	private string rez2dKamera;







}
