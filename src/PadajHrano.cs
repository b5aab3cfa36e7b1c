/*
 * Flies a spawned food object along a quadratic Bezier arc to a random spot near x 100, y -4, then
 * pins it there. Start picks the target, and Setuj_Bezijera builds the curve and a speed from the
 * clone's name. Update advances the curve parameter each frame until the object is near the
 * target.
 */
using UnityEngine;

public class PadajHrano : MonoBehaviour {

 private float BezierTime, ControllX, ControllY, CurveX, CurveY, StartX, StartY, EndX, EndY;
	private Vector3 Pocetna;
	
	private float zPozicija,zoffset;
	
	 private bool skace;
	 private Transform tTrans= null;
	
	private Vector3 krajnja_pozicija;
	
    private float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1f;
	
	void Start () {
        tTrans = transform;

       
        Pocetna = transform.position;

        krajnja_pozicija = new Vector3(100f + Random.Range(-1f, 1f), -4f + Random.Range(0.06f, 0.15f), 0f);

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

        // For example, start (98, 2), end (100, -3.9) and divisor -1.5 give control (99.33, 5.93).
        // The x leans toward the target while y rises above the start, so the object arcs up
        // before dropping.
        ControllX = StartX + (StartX - EndX) / (Random.Range(-1.3f, -1.7f));
        ControllY = StartY + (StartY - EndY) / 1.5f;

        // The name sets the speed: BezierTime grows by factor times deltaTime, so a flight lasts
        // about 1/factor seconds, e.g. 0.71 s at 1.4 and 0.5 s at 2. Other names keep 1.
        if (tTrans.name == "Hrana0(Clone)" || tTrans.name == "Hrana1(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
        }
        else if (tTrans.name == "Hrana2(Clone)" || tTrans.name == "Hrana3(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
        }
        else if (tTrans.name == "Hrana4(Clone)" || tTrans.name == "Hrana5(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
        }
        else if (tTrans.name == "Hrana6(Clone)" || tTrans.name == "Hrana7(Clone)")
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

            // zPozicija is never assigned, so z is 0 throughout the flight.
            tTrans.position = new Vector3(CurveX, CurveY, zPozicija);

            // The jump ends within 0.15 of the target on both axes, or once y drops below -4.02,
            // which is under the whole target band of -3.94 to -3.85. The object then snaps to the
            // target.
            if ((Mathf.Abs(transform.position.x - krajnja_pozicija.x) < 0.15f && Mathf.Abs(transform.position.y - krajnja_pozicija.y) < 0.15f) ||  transform.position.y < -4.02f)
            {
                Debug.Log("zavrsio skok");
                skace = false;

                transform.position = krajnja_pozicija;
            }
        }
    }
}
