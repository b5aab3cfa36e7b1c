/*
 * Localizes the TextMeshes in Tekstovi from an XML resource picked by the jezik preference, which
 * defaults to Engleski. Thai switches every text to the Thai font and material, and Arapski adds
 * Arabic shaping afterwards. Awake runs this once, and it can be called again after the language
 * changes.
 */
using System.Xml;
using System.Xml.Schema;
using UnityEngine;
using ArabicSupport;
public class XMLMini : MonoBehaviour {

	public Font Normalan, thaiFont;

	public Material NormalanMat, ThaiMat;
	public TextMesh[] Tekstovi;
 
	private TextAsset aset;
	
	void Awake () {
		PromeniJezik();
	}
	
	public void PromeniJezik()
	{
		for(var i = 0; i<Tekstovi.Length;i++)
        {
            // The font check covers every entry in Tekstovi, but only the first six get text
            // below.
            if(PlayerPrefs.GetString("jezik") == "Tajlandski")
            {
                Tekstovi[i].font = thaiFont;
                Tekstovi[i].GetComponent<Renderer>().material = ThaiMat;
            }
            else
            {
                Tekstovi[i].font = Normalan;
                Tekstovi[i].GetComponent<Renderer>().material = NormalanMat;
            }
        }
            string odabraniJezik = PlayerPrefs.GetString("jezik","Engleski");
            

            // The resource path depends on the stored language name, so each language needs a file
            // with that exact name.
            aset =  (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+odabraniJezik);
           
            XmlDocument Xdoc = new XmlDocument();
            Xdoc.LoadXml(aset.ToString());
            int c = Xdoc.FirstChild.ChildNodes.Count;
             XmlNode trenutni = Xdoc.FirstChild;
        
            // Texts are read by fixed child positions under the document's first node: 106 to 110
            // and 162. Every language file must keep this order.
            Tekstovi[0].text = trenutni.ChildNodes[106].InnerText;
            Tekstovi[1].text = trenutni.ChildNodes[107].InnerText;
            Tekstovi[2].text = trenutni.ChildNodes[108].InnerText;
            Tekstovi[3].text = trenutni.ChildNodes[109].InnerText;
            Tekstovi[4].text = trenutni.ChildNodes[110].InnerText;
            Tekstovi[5].text = trenutni.ChildNodes[162].InnerText;

            // Shaping has to run after the texts are loaded, because it rewrites those strings.
            if(PlayerPrefs.GetString("jezik") == "Arapski")
            SrediArapski();
    }

    public void SrediArapski()
    {
        
            // All six texts get Arabic shaping.
            for(int i=0;i<6;i++)
            {
                    Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
            }
    }

}
