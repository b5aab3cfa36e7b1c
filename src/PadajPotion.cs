/*
 * Animates a spawned potion along a quadratic Bezier arc to a random point near x 100, y -3.8,
 * then snaps it in place. Start chooses the target, Setuj_Bezijera fixes the curve and speed, and
 * Update steps along the curve each frame.
 */
using UnityEngine;

public class PadajPotion : MonoBehaviour {

	 private float BezierTime, ControllX, ControllY, CurveX, CurveY, StartX, StartY, EndX, EndY;
	private Vector3 Pocetna;
	
	private float zPozicija,zoffset;
	
	 private bool skace;
	 private Transform tTrans= null;
	
	private Vector3 krajnja_pozicija;
	
    private float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1f;

    // Use this for initialization
    void Start()
    {
        tTrans = transform;

      
        Pocetna = transform.position;

        // The target y lands between -3.7 and -3.6, and x between 99 and 101.
        krajnja_pozicija = new Vector3(100f + Random.Range(-1f, 1f), -3.8f + Random.Range(0.1f, 0.2f), 0f);

        Debug.Log("pocinje da skace na " + krajnja_pozicija);

        Setuj_Bezijera();
    }

    private void Setuj_Bezijera()
    {
        BezierTime = 0f;

        StartX = tTrans.position.x;
        StartY = tTrans.position.y;

        EndX = krajnja_pozicija.x;
        EndY = krajnja_pozicija.y;

        // With a drop of 6 units, the control point sits 4 units above the start, so the arc rises
        // first. The random divisor varies how far the control x leans toward the target.
        ControllX = StartX + (StartX - EndX) / (Random.Range(-1.3f, -1.7f));
        ControllY = StartY + (StartY - EndY) / 1.5f;

        // Each of Hrana0 to Hrana3 has its own speed. At 1.5 the parameter reaches 1 after about
        // 0.67 s; unmatched names stay at 1, or about 1 s.
        if (tTrans.name == "Hrana0(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
        }
        else
        if (tTrans.name == "Hrana1(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
        }
        else
        if (tTrans.name == "Hrana2(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
        }
        else
        if (tTrans.name == "Hrana3(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
        }
        skace = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (skace)
        {
            BezierTime = BezierTime + (normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime);


            CurveX = (1f - BezierTime) * (1f - BezierTime) * StartX + 2f * BezierTime * (1f - BezierTime) * ControllX + BezierTime * BezierTime * EndX;

            CurveY = (1f - BezierTime) * (1f - BezierTime) * StartY + 2f * BezierTime * (1f - BezierTime) * ControllY + BezierTime * BezierTime * EndY;

            tTrans.position = new Vector3(CurveX, CurveY, zPozicija);

            // The y < -4.02 test stops a potion that falls past the target band between frames.
            // Either way, it is then placed exactly on the target.
            if ((Mathf.Abs(transform.position.x - krajnja_pozicija.x) < 0.15f && Mathf.Abs(transform.position.y - krajnja_pozicija.y) < 0.15f) ||  transform.position.y < -4.02f)
            {
                Debug.Log("zavrsio skok");
                skace = false;

                transform.position = krajnja_pozicija;
            }
        }
    }
}
