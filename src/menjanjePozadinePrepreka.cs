/*
 * Tints every obstacle found by tag with the same two-color fade the camera uses. Start collects
 * the tagged objects once. While menjanjePozadineKamere's static flag is set, Update lerps each
 * object's material color between the boja entries at that class's static indices, then clears the
 * flag after about one second.
 */
using UnityEngine;

public class menjanjePozadinePrepreka : MonoBehaviour {
    /// <summary>
    /// Indexed with menjanjePozadineKamere's counters, which reach 24, so this array also needs at
    /// least 25 colors.
    /// </summary>
    public Color[] boja;
    GameObject[] SvePreprekeLevoDesno;
    GameObject[] SvePreprekeGore;
    GameObject[] SvePreprekeDole;
    GameObject[] SvePreprekeOstale;
    float t = 0;
    int brojac = 0;
    float duration = 1f;
    int brojac1 = 1;

    void Start ()
    {
        // The lookups run once, and FindGameObjectsWithTag returns only active objects, so objects
        // tagged or activated later are not tinted.
        SvePreprekeLevoDesno = GameObject.FindGameObjectsWithTag("prepreka");
        SvePreprekeGore = GameObject.FindGameObjectsWithTag("gore");
        SvePreprekeDole = GameObject.FindGameObjectsWithTag("dole");
        SvePreprekeOstale = GameObject.FindGameObjectsWithTag("ostaleprepreke");
    }
    void Update () {
        if (menjanjePozadineKamere.menjanjebojePrepreka == true)
        {
            //LevoDesno
            for (int i = 0; i < SvePreprekeLevoDesno.Length; i++)
            {
                SvePreprekeLevoDesno[i].GetComponent<Renderer>().material.color=Color.Lerp(boja[menjanjePozadineKamere.brojac], boja[menjanjePozadineKamere.brojac1], t);
            }
            //Gore
            for (int i = 0; i < SvePreprekeGore.Length; i++)
            {
                SvePreprekeGore[i].GetComponent<Renderer>().material.color = Color.Lerp(boja[menjanjePozadineKamere.brojac], boja[menjanjePozadineKamere.brojac1], t);
            }
            //Dole
            for (int i = 0; i < SvePreprekeDole.Length; i++)
            {
                SvePreprekeDole[i].GetComponent<Renderer>().material.color = Color.Lerp(boja[menjanjePozadineKamere.brojac], boja[menjanjePozadineKamere.brojac1], t);
            }
            //Ostalo
            for (int i = 0; i < SvePreprekeOstale.Length; i++)
            {
                SvePreprekeOstale[i].GetComponent<Renderer>().material.color = Color.Lerp(boja[menjanjePozadineKamere.brojac], boja[menjanjePozadineKamere.brojac1], t);
            }
            if (t < 1)
            { // while t below the end limit...
              // increment it at the desired rate every update:
                t += Time.deltaTime / duration;
            }
            else
            {
                // Clearing the shared flag ends the fade for this class and for the camera's
                // signal alike; t here is this class's own timer, separate from the camera's.
                menjanjePozadineKamere.menjanjebojePrepreka = false;
                t = 0;
            }
        }
    }
}
