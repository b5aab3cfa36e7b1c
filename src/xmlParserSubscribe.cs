/*
 * Localizes a subscription form from an XML file chosen by the language saved in PlayerPrefs.
 * PromeniJezikSubscribe loads that file from Resources, switches between the Thai and the normal
 * font, and copies chosen child nodes into the TextMesh labels and the input placeholders. For
 * Arabic it reshapes the final texts afterwards.
 */
using UnityEngine;
using System.Xml;
using System.Text;
using UnityEngine.UI;
using ArabicSupport;

public class xmlParserSubscribe : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	public TextMesh[] Tekstovi;

	private TextAsset aset;

	public InputField nameTXT;
	public InputField emailTXT;


	int brojPom;
	/// <summary>
	/// Each entry is an index into the root's child nodes, and entry i fills Tekstovi[i], so
	/// Tekstovi needs at least twelve elements.
	/// </summary>
	int[] brojkeZaTekstove = new int[]{9,11,11,4,12,14,6,5,15,10,10,3};
	string[] ImenaLok = new string[]{"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski"};

	void Update(){
			
	}

	void OnEnable(){
	}


	public void PromeniJezikSubscribe(){
		// With nothing saved under jezik, the English file is loaded.
		string loadovaniJezik = PlayerPrefs.GetString ("jezik","Engleski");
		Debug.Log ("*************************** Jezik je *************************** " + loadovaniJezik);
		float pomSkala = 1f;
		Vector3 pomVelicina = new Vector3 (1f, 1f, 1f);
		aset = (TextAsset)Resources.Load ("Lokalizacija/Subscription/" + loadovaniJezik);
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (aset.ToString ());
		XmlNode k = doc.FirstChild;

		if(loadovaniJezik=="Tajlandski"){
			PromeniFontZaTai();
		}else if(loadovaniJezik!="Tajlandski"){
			VartiObicanFont();
		}
		for (int i=0; i<brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = k.ChildNodes [brojkeZaTekstove [i]].InnerText;	
			if (i != 0 && i != 11) {
				// Labels other than the first and last read a uniform scale from their node's
				// first attribute, parsed with invariant culture so a value such as 0.85 reads the
				// same under any locale.
				pomSkala = float.Parse (k.ChildNodes [brojkeZaTekstove [i]].Attributes [0].Value.ToString (), System.Globalization.CultureInfo.InvariantCulture);
				pomVelicina.x = pomSkala;
				pomVelicina.y = pomSkala;
				pomVelicina.z = pomSkala;
				Tekstovi [i].transform.localScale = pomVelicina;
			}
		}

		// Child nodes 1 and 2 fill the name and email placeholders.
		nameTXT.placeholder.GetComponent<Text>().text = k.ChildNodes [1].InnerText;
		emailTXT.placeholder.GetComponent<Text>().text = k.ChildNodes [2].InnerText;


		// Runs after every label is set, since it rewrites the text already present in each one.
		if (loadovaniJezik == "Arapski") {
			SrediArapskiObicni();
		}
	}

	void PromeniFontZaTai(){
		// Loops over brojkeZaTekstove.Length, so only the first twelve labels change font and
		// material.
		for (int i=0; i<brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = taiFont;
			Tekstovi [i].GetComponent<Renderer>().material = taiMaterijal;
		}

	}

	void VartiObicanFont(){
		for (int i=0; i<brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = ObicanFont;
			Tekstovi [i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}

	}

	void SrediArapskiObicni(){
		for (int i=0; i<brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = ArabicFixer.Fix (Tekstovi [i].text);
		}
	}


		

}
