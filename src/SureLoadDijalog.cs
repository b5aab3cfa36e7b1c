using UnityEngine;

/// <summary>
/// Each button is found by its GameObject name, so names ending in "Dugme" must be unique in the
/// scene.
/// </summary>
public class SureLoadDijalog : MonoBehaviour {

	public Camera HudCamera;
    string rez2dKamera = string.Empty;

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Every way of closing (Escape, xDugme, YesDugme, NoDugme) goes through SetActive(false), so
    /// the parent hears UgasioSeDijalog on each close. The object must have a parent.
    /// </summary>
    void OnDisable()
    {
        //ova f-ja ne znam zasto izgleda svaki put se izvrsava na kraju start-a za nesto sto je ugaseno na početku, i nikad se necu uključiti. znaci stavio sam nalozeno da se izvrsava kada se ugasi
        transform.parent.SendMessage("UgasioSeDijalog");
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            gameObject.SetActive(false);
        }

        // The pressed object's name is kept until release. A click counts only if press and
        // release hit the same object, so dragging off a button cancels it.
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            AnimateButton(rez2dKamera, true);


        }
        else
            if (Input.GetMouseButtonUp(0))
            {
                string rezTemp2;
                rezTemp2 = RaycastFunct2DCamera(Input.mousePosition);

                // This resets the animation of the pressed button, not the released one, so it
                // never stays stuck down.
                AnimateButton(rez2dKamera, false);

                if (rez2dKamera == rezTemp2)
                {
                    KlikNa2DObjekat(rezTemp2);
                }

            }
	}

    void AnimateButton(string ime, bool pritisnuto)
    {

        // A raycast miss returns an empty string, which fails this check, so Find is not called.
        if (ime.Contains("Dugme"))
            if (GameObject.Find(ime).GetComponent<Animator>() != null)
            {
                GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
            }

    }

    void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta == "xDugme")
        {
            GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
            gameObject.SetActive(false);
        }
        else
            if (imeObjekta == "YesDugme")
            {
                GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
                Debug.Log("overwrite");
                // The message goes out before the dialog is deactivated, so the load screen acts
                // while the dialog is still active.
                GameObject.Find("20LoadGameEkran").SendMessage("HoceDaUcita");
                
                gameObject.SetActive(false);
            }
            else
                if (imeObjekta == "NoDugme")
                {
                    GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
                    Debug.Log("cancel");
                    //nista ne radi, kao da me nije ni bilo
                    gameObject.SetActive(false);
                }

    }

    //funkcija koja vraca ime 2D objekta koji je screen tačak screenhit koordinate iz 2D kamere
    //ovo je zato sto kada se tasta daleko od kamere, ne radi kako valja, kao da je nus comanda u 3D
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit2dKamera;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Only colliders within 30 units along the HUD camera ray are hit.
        if (Physics.Raycast(ray, out hit2dKamera, 30f))
        {
            return hit2dKamera.transform.name;
        }

        return string.Empty;
    }

}
