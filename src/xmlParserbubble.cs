/*
 * Localises a fixed set of TextMesh labels. It reads the language from the PlayerPrefs key jezik,
 * defaulting to Engleski, and loads the XML of that name under Resources/Lokalizacija/Interfejs.
 * It then copies the inner text of chosen child nodes of the document's first node into Tekstovi.
 * Tajlandski switches every label to taiFont and its material, any other language restores
 * ObicanFont, and Arapski text is then passed through ArabicFixer.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class xmlParserbubble : MonoBehaviour 
{

	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	
	public Font taiFont;
	public Material taiMaterijal;
	
	
	public TextMesh[] Tekstovi;
	TextAsset aset;
	/// <summary>
	/// Entry i is the child-node index for Tekstovi[i], so Tekstovi needs at least 12 entries; for
	/// example, Tekstovi[7] gets child 106.
	/// </summary>
	int[] brojkeZaTekstove=new int[]{149,150,151,152,153,154,155,106,108,109,107,162};
	
	void Start () 
	{
		string trenutniJezik=PlayerPrefs.GetString("jezik", "Engleski");
		
		Debug.Log("Izabran je jezik "+trenutniJezik);
		
		PromeniJezik();
		
	}
	
	void PromeniJezik()
	{
		string trenutniJezik=PlayerPrefs.GetString("jezik", "Engleski");

		
		aset=(TextAsset)Resources.Load ("Lokalizacija/Interfejs/"+trenutniJezik);
		
		XmlDocument xmlTekstovi = new XmlDocument();
		// With no resolver, external resources referenced by the XML are not fetched while
		// parsing.
		xmlTekstovi.XmlResolver = null;
		
		xmlTekstovi.LoadXml(aset.ToString());
		
		XmlNode rootxml = xmlTekstovi.FirstChild;
		
		// PROMENA FONTA, NE RADI POD ARAPSKI
		if(trenutniJezik=="Tajlandski"){
			PromeniFontZaTai();
		}
		else if(trenutniJezik!="Tajlandski")
		{
			VartiObicanFont();
		}

		for(int i =0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].text=rootxml.ChildNodes[brojkeZaTekstove[i]].InnerText;
		}
		
		// The Arabic fix runs after the texts are copied, because it rewrites the text already on
		// each label.
		if(trenutniJezik=="Arapski")
		{
			SrediArapskiObicni();
		}
		
	}
	void PromeniFontZaTai(){
	
		for(int i =0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font=taiFont;
			Tekstovi[i].GetComponent<Renderer>().material=taiMaterijal;
		}
	}
	void VartiObicanFont()
	{
		for(int i =0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font=ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material=ObicanFontMaterijal;
		}
	}
		
	
	
	void SrediArapskiObicni()
	{
		for(int i =0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].text=ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
	
}
