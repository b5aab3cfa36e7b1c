/*
 * Shows a special-offer dialog whose reward text and price depend on which static offer flag on
 * Komunikacija is set, with offer 1 checked first. On enable it asks Komunikacija for prices,
 * which can arrive through PodesiCenu1 and PodesiCenu2 and replace the default strings. Clicks use
 * press and release raycast matching; the buy button requests the purchase for the active offer,
 * and every close notifies the parent through OnDisable.
 */
using UnityEngine;

public class SpecialOfferDijalog : MonoBehaviour {

	public Camera HudCamera;
	
	
	private string rez2dKamera="";
	public TextMesh dobitakTekst;
	
	public TextMesh cenaTrenutna;

	/// <summary>
	/// Default price strings, shown until PodesiCenu1 or PodesiCenu2 replaces them.
	/// </summary>
	private string cena1Spec="$1.99";
	private string cena2Spec="$4.99";
	

void OnEnable()
{
	if(GameObject.Find("Komunikacija")!=null)
{
	GameObject.Find("Komunikacija").SendMessage("ProveriCene","aaa");
}
	// Uses whatever prices are stored at this moment; replies that come later refresh the text
	// through PodesiCenu2.
	if(Komunikacija.upaliSpecialOffer1)
	{
		
				dobitakTekst.text="12.000";
				cenaTrenutna.text=cena1Spec;
	}
	else if(Komunikacija.upaliSpecialOffer2)
	{
		dobitakTekst.text="35.000";
		cenaTrenutna.text=cena2Spec;
	}
}

/// <summary>
/// Only stores the first price; the label refreshes when PodesiCenu2 is called, so the second price
/// is expected after the first.
/// </summary>
public void PodesiCenu1(string pom)
{
	cena1Spec=pom;
}
public void PodesiCenu2(string pom)
{

	cena2Spec=pom;
	if(Komunikacija.upaliSpecialOffer1)
	{
		dobitakTekst.text="12.000";
				cenaTrenutna.text=cena1Spec;
	}
	else if(Komunikacija.upaliSpecialOffer2)
	{
		dobitakTekst.text="35.000";
		cenaTrenutna.text=cena2Spec;
	}
	}

void OnDisable()
{
	// Sent on every disable, whether the dialog was closed by X, by Escape or after buying.
	transform.parent.SendMessage("UgasioSeDijalog");

}
    // Update is called once per frame
    void Update () {
            if(Input.GetKeyUp (KeyCode.Escape))
            {
                        // Hiding the object runs OnDisable, which notifies the parent.
                        gameObject.SetActive(false);
            }	
		if(Input.GetMouseButtonDown(0))
		{
				rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
				AnimateButton(rez2dKamera,true);
		}
		else if(Input.GetMouseButtonUp(0))
		{
				string rez2=RaycastFunct2DCamera(Input.mousePosition);

				AnimateButton(rez2dKamera,false);

				if(rez2dKamera==rez2)
				{
					KlikNa2DObjekat(rez2);
				}
		}
	

	}
	private void AnimateButton(string ime,bool pritisnuto)
	{
			if(ime.Contains("Dugme"))
        if(GameObject.Find(ime).GetComponent<Animator>()!=null)
		{
			GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo",pritisnuto);
		}
	
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta=="xDugmeSpecial")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			gameObject.SetActive(false);
		
			
		}
		else if(imeObjekta=="BuySpecialDugme")
		{
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
			
			// Sends purchase id "special1" or "special2"; if neither flag is set nothing is
			// requested, but the dialog still closes.
			if(Komunikacija.upaliSpecialOffer1)
	{
		Debug.Log("pokreniKupovinu1");
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu","special1");
		}
	}
	else if(Komunikacija.upaliSpecialOffer2)
	{
		Debug.Log("pokreniKupovinu2");
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("PozoviKupovinu","special2");
		}
	}
			gameObject.SetActive(false);
		
			
		}
		
		
		
	}


	
	//GUI2d
	private string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;
        
		
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.710f);
		if (Physics.Raycast (ray,out hit, 30.0f))
		{
				return hit.transform.name; 
				
						
		}
		return string.Empty;
	}
}
