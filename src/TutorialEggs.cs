/*
 * Tutorial overlay that stops game time while it is active. It closes, restoring time scale 1 and
 * deactivating itself, in two cases: on Escape while Komunikacija.Chartboost is false, or on a tap
 * whose press and release both raycast, through HudCamera, to the object named "TutorialEggs".
 * When Chartboost is true, Escape only sends SkloniChartboost to the "Komunikacija" object. Any
 * other matching press and release just plays the button sound.
 */
using UnityEngine;

public class TutorialEggs : MonoBehaviour
{

    public AudioSource dugme;
    public Camera HudCamera;

    private string rez2dKamera;

    // Use this for initialization
    void Awake()
    {
        // Update and Input still run at time scale 0, so the overlay can still be closed.
        Time.timeScale = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                //ovde se ugasava ako je GOT
                Debug.Log("ugasi se");
                Time.timeScale = 1;
                gameObject.SetActive(false);
            }
            
        }

        if (Input.GetMouseButtonDown(0))
        {

            // Stores the name hit on press so the release can be compared against it.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            
            // Pritisnuo sam na ekran

        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Odlepio sam prst sa ekrana
            string rez = RaycastFunct2DCamera(Input.mousePosition);

            // Both names are empty when neither press nor release hits anything, so
            // KlikNa2DObjekat still runs and plays the sound.
            if (rez2dKamera == rez)
            {
                KlikNa2DObjekat(rez);
            }

			
            
        }//kraj else if
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        Debug.Log(imeObjekta);
        dugme.Play();
        if (imeObjekta == "TutorialEggs")
        {
            Time.timeScale = 1;
            gameObject.SetActive(false);
        }
    }


    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        //vracam rayt za camuu mene
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        // Hits farther than 30 units count as a miss and return an empty string.
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }

    }

   
}
