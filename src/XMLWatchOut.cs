/*
 * Localizes nine TextMesh labels from an XML text asset in Resources, chosen by the saved jezik
 * preference with Engleski as the default. Awake runs PromeniJezik once, and because it is public
 * it can be called again after a language change. Thai gets its own font and material, and two
 * labels shrink for non-English text. Arabic reshaping runs last, after all strings are set.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class XMLWatchOut : MonoBehaviour {
	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat;
	public Material ThaiMat;
	public TextMesh[] Tekstovi;
	private TextAsset aset;

	void Awake(){
		PromeniJezik();
	}

	public void PromeniJezik(){
		for(int i=0; i<Tekstovi.Length; i++){
			// This check reads jezik with no default, so an unset key takes the normal font.
			if(PlayerPrefs.GetString("jezik")=="Tajlandski"){
				Tekstovi[i].font=thaiFont;
				Tekstovi[i].GetComponent<Renderer>().material=ThaiMat;
			}else{
				Tekstovi[i].font=Normalan;
				Tekstovi[i].GetComponent<Renderer>().material=NormalanMat;
			}
		}
		string jezik=PlayerPrefs.GetString("jezik", "Engleski");
		// A resource must exist under the language name, otherwise aset is null and parsing cannot
		// proceed.
		aset=Resources.Load("Lokalizacija/Interfejs/"+jezik) as TextAsset;
		XmlDocument xmlDoc=new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		var velicina=xmlDoc.FirstChild.ChildNodes.Count;
		// Strings are taken by fixed child position of the first node, so the file's element order
		// must match these indexes, and Tekstovi needs at least nine entries.
		XmlNode node=xmlDoc.FirstChild;
		Tekstovi[0].text=node.ChildNodes[106].InnerText;
		Tekstovi[1].text=node.ChildNodes[107].InnerText;
		Tekstovi[2].text=node.ChildNodes[108].InnerText;
		Tekstovi[3].text=node.ChildNodes[109].InnerText;
		Tekstovi[4].text=node.ChildNodes[112].InnerText;
		Tekstovi[5].text=node.ChildNodes[113].InnerText;
		Tekstovi[6].text=node.ChildNodes[114].InnerText;
		Tekstovi[7].text=node.ChildNodes[111].InnerText;
		Tekstovi[8].text=node.ChildNodes[162].InnerText;
		// Labels 5 and 6 use scale 0.05 for English and 0.0384 for every other language.
		if(jezik=="Engleski"){
			Tekstovi[5].transform.localScale=new Vector3(0.05F, 0.05F, 1);
			Tekstovi[6].transform.localScale=new Vector3(0.05F, 0.05F, 1);
		}else{
			Tekstovi[5].transform.localScale=new Vector3(0.0384F, 0.0384F, 1);
			Tekstovi[6].transform.localScale=new Vector3(0.0384F, 0.0384F, 1);
		}
		if(PlayerPrefs.GetString("jezik")=="Arapski"){
			SrediArapski();
		}
	}

	public void SrediArapski(){
		// All nine labels are reshaped for Arabic.
		for(int i=0; i<9; i++){
			Tekstovi[i].text=ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
}
