/*
 * Localizes five labels from a separate mini-game XML. PromeniJezik, run from Awake, sets the Thai
 * or the normal font and material on every label and loads "MiniGames/<language>Interfejs". It
 * fills slots 0 to 4 from child nodes 35, 36 and 37, then reshapes those five for Arabic.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using ArabicSupport;
public class XMLMastermind2 : MonoBehaviour
{
    public Font Normalan, thaiFont;
    public Material NormalanMat, ThaiMat;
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
        // Unlike the other loaders, no default is passed to GetString, and the file name is the
        // saved language with "Interfejs" appended.
        string Jezik = PlayerPrefs.GetString("jezik")+"Interfejs";
        aset = (TextAsset)Resources.Load("MiniGames/" + Jezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        int size = doc.FirstChild.ChildNodes.Count;
        XmlNode levels = doc.FirstChild;
        //Easy
        Tekstovi[0].text = levels.ChildNodes[35].InnerText;
        Tekstovi[1].text = levels.ChildNodes[35].InnerText;
        //Medium
        Tekstovi[2].text= levels.ChildNodes[36].InnerText;
        Tekstovi[3].text= levels.ChildNodes[36].InnerText;
        //Hard
        Tekstovi[4].text = levels.ChildNodes[37].InnerText;
        if (PlayerPrefs.GetString("jezik") == "Arapski")
        {
            SrediArapski();
        }
    }
    public void SrediArapski()
    {
        // Reshapes only slots 0 to 4, the ones filled above, so the array must hold at least five
        // labels.
        for (int i = 0; i < 5; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
}
