/*
 * Localizes twelve text meshes from an XML resource chosen by the saved "jezik" preference, on
 * Awake and on each later PromeniJezik call. It picks font and material by whether the preference
 * is "Tajlandski" and loads Lokalizacija/Interfejs/<language>. It then copies fixed child
 * positions of the document's first node into the texts, with two pairs of texts each sharing one
 * entry.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;
public class xmlTutorijal : MonoBehaviour {

	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat;
	public Material ThaiMat;
	
	public TextMesh[] Tekstovi;

	TextAsset aset;


	void Awake()
	{
		PromeniJezik();
	}



	public void PromeniJezik()
	{
		for(int i=0;i<Tekstovi.Length;i++)
		{
			if(PlayerPrefs.GetString("jezik")=="Tajlandski")
			{
				Tekstovi[i].font = thaiFont;
				Tekstovi[i].GetComponent<Renderer>().material = ThaiMat;
			}else
			{
				Tekstovi[i].font = Normalan;
				Tekstovi[i].GetComponent<Renderer>().material = NormalanMat;
			}
		}
		// Unlike the font check above, this read defaults to Engleski, so an unset preference
		// still loads a resource.
		string imee = PlayerPrefs.GetString("jezik","Engleski");

		aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+imee);


		XmlDocument jp = new XmlDocument();

		jp.LoadXml(aset.ToString()); //Add the xml files content to the class

		int ChildNodesCount = jp.FirstChild.ChildNodes.Count;  //The number of elements in xml myapp element

		XmlNode child = jp.FirstChild;

		// Index 0 is skipped; positions count every child node of the first node, including any
		// comment nodes.
		Tekstovi[0].text = child.ChildNodes[1].InnerText;
		Tekstovi[1].text = child.ChildNodes[2].InnerText;
		Tekstovi[2].text = child.ChildNodes[3].InnerText;
		Tekstovi[3].text = child.ChildNodes[4].InnerText;
		Tekstovi[4].text = child.ChildNodes[5].InnerText;
		Tekstovi[5].text = child.ChildNodes[6].InnerText;
		Tekstovi[6].text = child.ChildNodes[7].InnerText;
		Tekstovi[7].text = child.ChildNodes[8].InnerText;

		// Texts 8 and 9 share entry 178, and texts 10 and 11 share entry 40, so each pair shows
		// the same string.
		Tekstovi[8].text = child.ChildNodes[178].InnerText;
		Tekstovi[9].text = child.ChildNodes[178].InnerText;

		Tekstovi[10].text = child.ChildNodes[40].InnerText;
		Tekstovi[11].text = child.ChildNodes[40].InnerText;

		// Must follow the assignments, since it reshapes the texts already set.
		if(PlayerPrefs.GetString("jezik") == "Arapski")
		{
			SrediArapski();
		}
	
	}

	public void SrediArapski()
	{
		// The bound of twelve matches the texts assigned above, so Tekstovi must hold at least
		// twelve entries.
		for(int i=0;i<12;i++)
		Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);			
	}
}
