/*
 * Fades the camera background over one second between two entries of a color array each time
 * PromeniBojuPozadine is called. It shares its static indices and a static flag with
 * menjanjePozadinePrepreka, so obstacles fade to the same pair.
 */
using UnityEngine;

public class menjanjePozadineKamere : MonoBehaviour
{
    public Color[] boja;
    public Camera kamera;
    public static int brojac = 0;
    public static int brojac1 = 1;
    float t = 0;
    public bool promeniBoju;
    public SpriteRenderer pozadina;
    float duration = 1f;
    public static bool menjanjebojePrepreka = false;

    void OnEnable()
    {
        brojac = 0;
        brojac1 = 1;

    }
    // Update is called once per frame
    void Update()
    {
        if (promeniBoju == true)
        {
            kamera.backgroundColor = Color.Lerp(boja[brojac], boja[brojac1], t);
            if (t < 1)
            { // while t below the end limit...
              // increment it at the desired rate every update:
                t += Time.deltaTime / duration;
            }
            else
            {
                promeniBoju = false;
                t = 0;
            }

        }
    }
    public void PromeniBojuPozadine(int poruka)
    {
        promeniBoju = true;
        menjanjebojePrepreka = true;
        brojac++;
        brojac1++;
        // brojac cycles 0 to 23 and brojac1 cycles 1 to 24: after the pair (23, 24) the next call
        // gives (0, 1), so boja needs at least 25 colors.
        if (brojac == 24)
        {
            brojac = 0;
        }
        if (brojac1 == 25)
        {
            brojac1 = 1;
        }
    }
}
