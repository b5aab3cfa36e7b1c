/*
 * Sets the font and material of each TextMesh in Tekstovi from the saved language, loads that
 * language's interface XML from Resources, and fills the first nine texts from fixed child
 * positions under the XML root. Awake runs this once, and PromeniJezik is public so it can be run
 * again. For Arabic, the filled texts are then passed through ArabicFixer.
 */
using UnityEngine;
using ArabicSupport;
public class IksOksXML : MonoBehaviour {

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

        for (int i = 0; i < Tekstovi.Length; i++)
        {
            // An unset key reads as an empty string here, which is not "Tajlandski", so the
            // regular font is used.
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



        // Uses "Engleski" when no language has been saved, so the resource path always has a name.
        string pom = PlayerPrefs.GetString("jezik", "Engleski");

        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + pom);

        System.Xml.XmlDocument docParsa = new System.Xml.XmlDocument();
        docParsa.LoadXml(aset.ToString());

        int brojac = docParsa.FirstChild.ChildNodes.Count;

        System.Xml.XmlNode okidacTaga = docParsa.FirstChild;

        // Child positions are fixed, so every language file must keep its root children in the
        // same order.
        Tekstovi[0].text = okidacTaga.ChildNodes[138].InnerText;//win

        Tekstovi[1].text = okidacTaga.ChildNodes[139].InnerText;//lose

        Tekstovi[2].text = okidacTaga.ChildNodes[140].InnerText;//draw

        Tekstovi[3].text = okidacTaga.ChildNodes[141].InnerText;//Victory

        // Entries 4 and 5 both show node 142, and entries 6 and 7 both show node 143.
        Tekstovi[4].text = okidacTaga.ChildNodes[142].InnerText;
        Tekstovi[5].text = okidacTaga.ChildNodes[142].InnerText;
        Tekstovi[6].text = okidacTaga.ChildNodes[143].InnerText;
        Tekstovi[7].text = okidacTaga.ChildNodes[143].InnerText;
        Tekstovi[8].text = okidacTaga.ChildNodes[144].InnerText;

        if (PlayerPrefs.GetString("jezik") == "Arapski")
        {
            SrediArapski();
        }



    }


    public void SrediArapski()
    {
        // The count of nine matches the entries filled above, so Tekstovi needs at least nine
        // elements.
        for (int i = 0; i < 9; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
            
        }

    }

}
