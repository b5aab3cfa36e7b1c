/*
 * Localizes one scene's TextMesh labels. PromeniJezik, run from Awake, gives every label the Thai
 * or the normal font and material. It then loads "Lokalizacija/Interfejs/<language>" with English
 * as the fallback and copies child nodes of the XML's first node into the labels by index. Several
 * nodes feed more than one label, and Arabic text is reshaped last.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using ArabicSupport;

public class XMLMastermind : MonoBehaviour {
    public Font Normalan, thaiFont;
    public Material NormalanMat, ThaiMat;
    /// <summary>
    /// Needs at least 29 entries, slots 0 to 28, in the order the assignments below expect; an
    /// entry past slot 28 keeps its own text but still gets the font swap and the Arabic pass.
    /// </summary>
    public TextMesh[] Tekstovi;
    TextAsset aset;

    void Awake () {
        PromeniJezik();
	}

    public void PromeniJezik()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            // Only the exact value "Tajlandski" selects the Thai pair; any other saved value, or
            // none, gives the normal font and material.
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
        XmlNode levels = doc.FirstChild;
        //MEJNING
        Tekstovi[0].text = levels.ChildNodes[118].InnerText;
        // Node 118 fills slots 0, 1 and 2, and node 119 fills slots 3 and 4, so each of those
        // labels repeats one string.
        Tekstovi[1].text= levels.ChildNodes[118].InnerText;
        Tekstovi[2].text= levels.ChildNodes[118].InnerText;
        //Stan_Svetlo_Tama
        Tekstovi[3].text = levels.ChildNodes[119].InnerText;
        Tekstovi[4].text = levels.ChildNodes[119].InnerText;
        //sr
        Tekstovi[5].text = levels.ChildNodes[120].InnerText;
        //en
        Tekstovi[6].text = levels.ChildNodes[124].InnerText;
        // Nodes 121 to 123 are skipped, and slot 6 takes node 124 while slot 7 takes node 125, so
        // the indices here are not a continuous run.
        Tekstovi[7].text = levels.ChildNodes[125].InnerText;
        //at
        Tekstovi[8].text = levels.ChildNodes[126].InnerText;
        //fr
        Tekstovi[9].text = levels.ChildNodes[127].InnerText;
        //de
        Tekstovi[10].text = levels.ChildNodes[128].InnerText;
        //ja
        Tekstovi[11].text = levels.ChildNodes[129].InnerText;
        //ru
        Tekstovi[12].text = levels.ChildNodes[130].InnerText;
        //pt
        Tekstovi[13].text = levels.ChildNodes[131].InnerText;
        //hu
        Tekstovi[14].text = levels.ChildNodes[132].InnerText;
        //es
        Tekstovi[15].text = levels.ChildNodes[133].InnerText;
        //cs
        Tekstovi[16].text = levels.ChildNodes[134].InnerText;
        Tekstovi[17].text = levels.ChildNodes[135].InnerText;
        //sr-Latin
        Tekstovi[18].text = levels.ChildNodes[136].InnerText;
        //ar
        Tekstovi[19].text = levels.ChildNodes[137].InnerText;
        //Jump Over The Fences
        Tekstovi[20].text= levels.ChildNodes[106].InnerText;
        //Tap to Jump
        Tekstovi[21].text= levels.ChildNodes[107].InnerText;
        // Slots 20 to 28 mostly come in pairs that share a node: 107, 108, 109 and 162 each fill
        // two labels.
        Tekstovi[22].text = levels.ChildNodes[107].InnerText;
        //Click Right Army
        Tekstovi[23].text = levels.ChildNodes[108].InnerText;
        Tekstovi[24].text = levels.ChildNodes[108].InnerText;
        //Tutorial_Sreten_Dvostruki_Skok
        Tekstovi[25].text = levels.ChildNodes[109].InnerText;
        Tekstovi[26].text = levels.ChildNodes[109].InnerText;
        //information
        Tekstovi[27].text = levels.ChildNodes[162].InnerText;
        Tekstovi[28].text = levels.ChildNodes[162].InnerText;
        if(PlayerPrefs.GetString("jezik") == "Arapski")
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
