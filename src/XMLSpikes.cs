/*
 * Applies the saved interface language to seven TextMesh labels. PromeniJezik, run from Awake,
 * sets the Thai or the normal font and material on each label and loads
 * "Lokalizacija/Interfejs/<language>" with English as the default. It copies nodes 106 to 109,
 * 115, 116 and 162 of the XML's first node into slots 0 to 6, then reshapes every label when the
 * language is Arabic.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using ArabicSupport;
public class XMLSpikes : MonoBehaviour
{
    public Font Normalan, thaiFont;
    public Material NormalanMat,ThaiMat;
    public TextMesh[] Tekstovi;
    TextAsset aset;

    void Awake()
    {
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
        // The default only affects the resource name; the font choice above compares the raw saved
        // value, so with nothing saved the normal font is used with the English file.
        string Jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + Jezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        int size = doc.FirstChild.ChildNodes.Count;
        XmlNode levels = doc.FirstChild;
        //Jump Over The Fences
        Tekstovi[0].text = levels.ChildNodes[106].InnerText;
        //Tap to Jump
        Tekstovi[1].text = levels.ChildNodes[107].InnerText;
        //Click Right Army
        Tekstovi[2].text = levels.ChildNodes[108].InnerText;
        //Tutorial_Sreten_Dvostruki_Skok
        Tekstovi[3].text = levels.ChildNodes[109].InnerText;
        //Can you
        Tekstovi[4].text = levels.ChildNodes[115].InnerText;
        //jump the spikes?
        Tekstovi[5].text = levels.ChildNodes[116].InnerText;
        //information
        Tekstovi[6].text = levels.ChildNodes[162].InnerText;
        if (PlayerPrefs.GetString("jezik") == "Arapski")
        {
            SrediArapski();
        }
    }
    /// <summary>
    /// Loops over the whole array, so any label past slot 6 is reshaped too.
    /// </summary>
    public void SrediArapski()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
}
