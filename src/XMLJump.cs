/*
 * Sets the font, material and text of a fixed list of TextMesh labels from the interface
 * localization XML for the language saved in PlayerPrefs under "jezik". Awake runs PromeniJezik
 * once. It picks the Thai or the normal font and material, loads
 * "Lokalizacija/Interfejs/<language>" with English as the default, and copies child nodes of the
 * document's first node into the labels by position. When the language is Arabic, it reshapes the
 * texts with ArabicFixer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using ArabicSupport;

public class XMLJump : MonoBehaviour {

    public Font Normalan, thaiFont;
    public Material NormalanMat, ThaiMat;
    public TextMesh[] Tekstovi;
    TextAsset aset;

    void Awake () {
        PromeniJezik();
	}

    public void PromeniJezik()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            if (PlayerPrefs.GetString("jezik") == "Tajlandski")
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
        string Jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + Jezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        int size = doc.FirstChild.ChildNodes.Count;
        // Children are read by position, so the file must begin with the root element, and any
        // node added before an entry, an XML comment included, shifts every index below.
        XmlNode levels = doc.FirstChild;
        //Jump Over The Fences
        Tekstovi[0].text = levels.ChildNodes[106].InnerText;
        //Tap to Jump
        Tekstovi[1].text = levels.ChildNodes[107].InnerText;
        //Click Right Army
        Tekstovi[2].text = levels.ChildNodes[108].InnerText;
        //Tutorial_Sreten_Dvostruki_Skok
        Tekstovi[3].text = levels.ChildNodes[109].InnerText;
        //Score:
        Tekstovi[4].text = levels.ChildNodes[117].InnerText;
        //High score
        Tekstovi[5].text = levels.ChildNodes[156].InnerText;
        //restart
        Tekstovi[6].text = levels.ChildNodes[157].InnerText;
        //information
        Tekstovi[7].text = levels.ChildNodes[158].InnerText;
        //Five stars required for level 3
        Tekstovi[8].text = levels.ChildNodes[162].InnerText;

        // Reshaping runs after all texts are set, and every text is reloaded from XML first, so
        // calling PromeniJezik again never reshapes a string twice.
        if (PlayerPrefs.GetString("jezik") == "Arapski")
        {
            SrediArapski();
        }
    }
    public void SrediArapski()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
}
