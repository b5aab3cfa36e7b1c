/*
 * Each time it is enabled, loads the saved language's interface XML, gives Tekstovi the Thai or
 * the regular font and material, and fills them from the XML root's children at fixed positions.
 * Arabic texts are then reshaped by ArabicFixer.
 */
using UnityEngine;

public class xmlParserSmash : MonoBehaviour {

    /// <summary>
    /// The i-th value is the XML root child index shown in Tekstovi[i]. Tekstovi therefore needs at
    /// least eight elements.
    /// </summary>
    int[] brojkeZaTekstove = new int[] {146,147,148,106,108,109,107,162 };

    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;

    TextAsset aset;

    /// <summary>
    /// Reloads on every enable, so reopening the screen picks up a language changed in the
    /// meantime.
    /// </summary>
    void OnEnable()
    {
        PromeniJezik();
    }


    public void PromeniJezik()
    {
        // An unset language falls back to English.
        string pom = PlayerPrefs.GetString("jezik", "Engleski");
        float scale = 1;
        Vector3 linescale = new Vector3(1, 1, 1);

        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + pom);

        System.Xml.XmlDocument docParsa = new System.Xml.XmlDocument();
        docParsa.LoadXml(aset.ToString());

        System.Xml.XmlNode okidacTaga = docParsa.FirstChild;

        if (pom == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if (pom != "Tajlandski")
        {
            VartiObicanFont();
        }

        // Child order must match across all language files, because the indexes are fixed.
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = okidacTaga.ChildNodes[brojkeZaTekstove[i]].InnerText;
        }

        if (pom == "Arapski")
        {
            SrediArapskiObicni();
        }
    }

    void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }


    }

    void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
        }


    }
}
