/*
 * Localizes eight text meshes from an XML resource chosen by the saved "jezik" preference, on
 * Awake and whenever PromeniJezik is called again. It first picks font and material by whether the
 * preference is "Tajlandski". It then loads Lokalizacija/Interfejs/<language> and copies fixed
 * child positions of the document's first node into the texts. Finally it reshapes the texts for
 * "Arapski" and rescales three labels for "Engleski".
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;
public class XMLWolf : MonoBehaviour {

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
			// This read has no default, so an unset preference gets the normal font, while the
			// load below falls back to Engleski.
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
		string imee = PlayerPrefs.GetString("jezik","Engleski");

		aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+imee);


		XmlDocument jp = new XmlDocument();

		jp.LoadXml(aset.ToString()); //Add the xml files content to the class

		int ChildNodesCount = jp.FirstChild.ChildNodes.Count;  //The number of elements in xml myapp element

		XmlNode child = jp.FirstChild;

		// Positions count every child node of the first node, so comment nodes in the resource
		// would shift them; the eighth text takes entry 162, out of sequence.
		Tekstovi[0].text = child.ChildNodes[106].InnerText;
		Tekstovi[1].text = child.ChildNodes[107].InnerText;
		Tekstovi[2].text = child.ChildNodes[108].InnerText;
		Tekstovi[3].text = child.ChildNodes[109].InnerText;

		Tekstovi[4].text = child.ChildNodes[169].InnerText;
		Tekstovi[5].text = child.ChildNodes[170].InnerText;
		Tekstovi[6].text = child.ChildNodes[171].InnerText;
		Tekstovi[7].text = child.ChildNodes[162].InnerText;

		// This runs after all texts are set, because it rewrites the text already placed.
		if(PlayerPrefs.GetString("jezik") == "Arapski")
		{
			SrediArapski();
		}

		// Other languages reset texts 4 to 6 to scale 1, which undoes the English scale when the
		// language changes.
		if(imee=="Engleski")
		{
			Tekstovi[4].transform.localScale = new Vector3(1.423716f,1.423716f,1);
			Tekstovi[5].transform.localScale = new Vector3(1.423716f,1.423716f,1);
			Tekstovi[6].transform.localScale = new Vector3(1.423716f,1.423716f,1);

		}else
		{
			Tekstovi[4].transform.localScale = new Vector3(1,1,1);
			Tekstovi[5].transform.localScale = new Vector3(1,1,1);
			Tekstovi[6].transform.localScale = new Vector3(1,1,1);
		}
			
	
	}

	public void SrediArapski()
	{
		// The bound of eight matches the texts filled above, so Tekstovi must hold at least eight
		// entries.
		for(int i=0;i<8;i++)
		Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);			
	}
}
