/*
 * Drives one room of an avatar scene from mouse or touch input. Each press is raycast through the
 * HUD camera and the main camera, and the name of the hit object is routed to one of three kinds
 * of handling: drags (door, soap, shower), gestures (swipes, taps, held presses) or HUD buttons
 * whose actions go out by SendMessage to other scene objects. A press stores its start position
 * and both hit names in fields. While a Poceo flag is set, Update moves the dragged object each
 * frame. On release, the stored names and positions are compared to pick the action. OnEnable
 * resets per-visit state and may start Pishanje from EnergyKontroler's static flags, while
 * OnDisable stops sounds, destroys foam and clears those flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;


public class KupatiloSoba : MonoBehaviour
{
    /// <summary>
    /// Dragged only along x while PoceoVrata is set; otherwise Update slides it back to the lower x
    /// bound.
    /// </summary>
    public Transform VrataCela;
    private bool PoceoVrata = false;
    /// <summary>
    /// True for the whole run of Pishanje; while set, every 3D press branch in Update is skipped.
    /// </summary>
    private bool piskiTrenutno = false;
    /// <summary>
    /// Set only on the longer Pishanje branch; together with piskiTrenutno it enables the leg taps
    /// on release.
    /// </summary>
    private bool kakiTrenutno = false;
    public KontrolaAnimacijaAvatara kontrolaAnimacija;
    public Camera HudCamera;
    /// <summary>
    /// Names of the objects hit at the press, or empty when nothing was hit; the release reads
    /// them, so they carry the press across frames.
    /// </summary>
    private string rez2dKamera;
    private string rez3dKamera;
    private bool PoceoStomak = false;
    private bool PoceoSwipe = false;
    private bool PoceoGlava = false;
    /// <summary>
    /// Press and release screen positions; their difference is tested against one fifth of Sirina.
    /// </summary>
    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    /// <summary>
    /// Screen width read once in Start; one fifth of it is the swipe threshold on both axes, e.g.
    /// 1080 gives 216 pixels, even for vertical moves.
    /// </summary>
    private float Sirina;
    /// <summary>
    /// True from a stomach press until any release; ProveriSwipeStomaka reads it 0.3 s later to
    /// tell a hold from a tap.
    /// </summary>
    private bool drziPristisnuto = false;
    public GameObject AktivnoDugmeZaSobu;

    //KUPANJA
    private bool mozeZvukSapun = true;
    private bool PoceoTush = false;
    private bool PoceoSapun = false;
    public Transform sapunTransform;
    public Transform tusTransform;
    public GameObject penaPrefab;
    public GameObject tushEfekat;
    public GameObject mehuriciParticlePrefab;
    /// <summary>
    /// Rest positions saved in Start and restored when the soap or shower is released.
    /// </summary>
    private Vector3 pocetnaPozSapun;
    private Vector3 pocetnaPozTus;
    /// <summary>
    /// Counts Update frames while the soap is held; because the drag block runs in the same frame
    /// as the press, it is already 1 by any release.
    /// </summary>
    private int brojacPena;
    /// <summary>
    /// Parent of every foam object; OnDisable empties it and the shower release checks that its
    /// childCount is zero.
    /// </summary>
    public Transform drzacPene;
    public Transform ceoAvatar;
    public EnergyKontroler energyKontroler;
    /// <summary>
    /// Set by a soap release with brojacPena above zero and cleared by OnEnable or by a shower
    /// release that finds no foam; while true, a shower press sends KrecePranje.
    /// </summary>
    private bool nasapunjan;

    /// <summary>
    /// Set by TakeScreenshot so that OnDisable skips PustiZvuk 1 once, then reset there.
    /// </summary>
    private bool KrenuoSlikanje = false;

    /// <summary>
    /// Marks the avatar busy, waits 11 s when EnergyKontroler.kakiMuSe is set and 7 s otherwise,
    /// then clears both flags; it is started by name so StopCoroutine("Pishanje") can end it.
    /// </summary>
    private IEnumerator Pishanje()
    {
        piskiTrenutno = true;
        if (EnergyKontroler.kakiMuSe)
        {
            Debug.Log("kaki");
            kakiTrenutno = true;
            kontrolaAnimacija.Kaki();
            yield return new WaitForSeconds(11f);

        }
        else
        {
            Debug.Log("piski");
            kontrolaAnimacija.Piski();
            yield return new WaitForSeconds(7f);
        }
        kakiTrenutno = false;
        piskiTrenutno = false;
    }

    /// <summary>
    /// Runs each time the room object becomes active, so all per-visit state is set here rather
    /// than in Start.
    /// </summary>
    void OnEnable()
    {
        mozeZvukSapun = true;
        int kupatilo = 2;
        // Sends UpaljenaSoba with the value 2 to DugmiciEnergije.
        GameObject.Find("DugmiciEnergije").SendMessage("UpaljenaSoba", kupatilo);

        ceoAvatar.localPosition = new Vector3(-0.0325f, 0.0005f, -0.1335f);
        kontrolaAnimacija.ZaustaviCekanje();

        // Either static flag starts Pishanje; otherwise animation 13 plays only when
        // VratiEnergijuKupatilo returns exactly 100, and the idle plays for any other value.
        if (EnergyKontroler.kakiMuSe || EnergyKontroler.pishkiMuSe)
        {
            StartCoroutine("Pishanje");
        }
        else
        {
            kontrolaAnimacija.ZaustaviCekanje();
            if (energyKontroler.VratiEnergijuKupatilo() == 100)
            {
                kontrolaAnimacija.PustiAnimacijuBre(13);
            }
            else
                kontrolaAnimacija.PustiIdle("pocetak kupatilo");
        }

        // Resets the counters for this visit; the foam objects themselves are destroyed in
        // OnDisable.
        brojacPena = 0;
        nasapunjan = false;
        AktivnoDugmeZaSobu.SetActive(true);
    }

    void OnDisable()
    {
        // Any exception inside this block, such as a Find that returns null, ends the remaining
        // cleanup steps and is caught here.
        try
        {
            GameObject.Find("ZvuciSve").SendMessage("ZaustaviZvuk");
            if (!KrenuoSlikanje)
            {
                GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 1);
            }
            KrenuoSlikanje = false;

            // The busy flags must be read before they are cleared below, so an interrupted
            // Pishanje is reported through PrekiniNuzdu.
            if (kakiTrenutno || piskiTrenutno)
            {
                GameObject.Find("EnergyKontroler").SendMessage("PrekiniNuzdu");
            }

            kakiTrenutno = false;
            piskiTrenutno = false;
            if (drzacPene != null)
            {
                // Destroy only takes effect at the end of the frame, so childCount and the
                // GetChild indices stay fixed during this loop and every child is removed.
                for (int i = 0; i < drzacPene.childCount; i++)
                {
                    Destroy(drzacPene.GetChild(i).gameObject);
                }
            }
            AktivnoDugmeZaSobu.SetActive(false);
            StopCoroutine("Pishanje");
            kontrolaAnimacija.ZaustaviNuzdu();
        }
        catch (Exception)
        {

        }


    }

    /// <summary>
    /// Returns true when the press-to-release move exceeds Sirina/5 either way on either axis; e.g.
    /// width 1000, start x 600, end x 350 gives 250 &gt; 200. Callers must update
    /// PozicijaMisKrajnja first.
    /// </summary>
    bool IspitivanjeSvajpa()
    {
        if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) > Sirina / 5)
        {
            return true;
        }
        if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) < -Sirina / 5)
        {
            return true;
        }
        if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y) > Sirina / 5)
        {
            return true;
        }
        if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y) < -Sirina / 5)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Samples the pointer 0.3 s after a stomach press; a large move becomes a swipe, and a
    /// still-held press starts tickling. A release within 0.3 s falls through both tests and is
    /// treated as a tap by KlikNa3DObjekat.
    /// </summary>
    IEnumerator ProveriSwipeStomaka()
    {
        yield return new WaitForSeconds(0.3f);
        PozicijaMisKrajnja = Input.mousePosition;
        if (IspitivanjeSvajpa())
        {
            StomakSwipe();
        }
        else if (drziPristisnuto)
        {
            PoceoStomakGolicanje();
        }
    }

    void PoceoStomakGolicanje()
    {
        Debug.Log("Poceo stomak PREDE");
        PoceoStomak = true;
        kontrolaAnimacija.PoceoGolicanje();
    }

    void ZavrsiStomakGolicanje()
    {
        Debug.Log("Zavrshio stomak PREDE");
        PoceoStomak = false;
        kontrolaAnimacija.ZavrshioGolicanje();
    }

    /// <summary>
    /// Tests the horizontal axis before the vertical one, so a diagonal move past the threshold on
    /// both axes counts as horizontal. Screen y grows upward, so a positive start minus end in y is
    /// a downward move.
    /// </summary>
    public void StomakSwipe()
    {
        PozicijaMisKrajnja = Input.mousePosition;
        if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) > Sirina / 5)
        {
            Debug.Log("SWIPE LEVO");
            kontrolaAnimacija.SvajpLevo();
        }
        else if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) < -Sirina / 5)
        {
            Debug.Log("SWIPE DESNO");
            kontrolaAnimacija.SvajpDesno();
        }
        else if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y) > Sirina / 5)
        {
            Debug.Log("SWIPE DOLE");
            kontrolaAnimacija.SvajpDole();
        }
        else if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y) < -Sirina / 5)
        {
            Debug.Log("SWIPE GORE");
            kontrolaAnimacija.SvajpGore();
        }
    }

    /// <summary>
    /// Called on release after a head press; with no swipe it plays SamarPravo. A move past the
    /// threshold only in y matches no branch and plays nothing. PoceoGlava is cleared in every
    /// case.
    /// </summary>
    public void Glava()
    {
        Debug.Log("glavaaaa");
        if (!IspitivanjeSvajpa())
        {
            Debug.Log("Nije SWAJP GLAVE Udarac u glavu");
            kontrolaAnimacija.SamarPravo();
        }
        else if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) > Sirina / 5)
        {
            Debug.Log("SAMAR LEVO");
            kontrolaAnimacija.SamarLevo();
        }
        else if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) < -Sirina / 5)
        {
            Debug.Log("SAMAR DESNO");
            kontrolaAnimacija.SamarDesno();
        }
        PoceoGlava = false;
    }

    /// <summary>
    /// Handles presses that hit no 3D object; it only logs the direction and, for horizontal moves,
    /// which animation name applies when the press hit GlavaSamar.
    /// </summary>
    public void ZavrshiSwipe()
    {
        PozicijaMisKrajnja = Input.mousePosition;
        PoceoSwipe = false;
        if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) > Sirina / 5)
        {
            Debug.Log("SWIPE DESNO PRAZNO " + rez3dKamera);
            if (rez3dKamera == "GlavaSamar")
                Debug.Log("Animacija:SamarLevo");
            else
                Debug.Log("Animacija:SwipeLevo");
        }
        else if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) < -Sirina / 5)
        {
            Debug.Log("SWIPE Levo PRAZNO " + rez3dKamera);
            if (rez3dKamera == "GlavaSamar")
                Debug.Log("Animacija:SamarDesno");
            else
                Debug.Log("Animacija:SwipeDesno");
        }
        else if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y) > Sirina / 5)
        {
            Debug.Log("SWIPE DOLE");
        }
        else if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y) < -Sirina / 5)
        {
            Debug.Log("SWIPE GORE");
        }
    }

    /// <summary>
    /// Runs before any drag, so the saved rest positions come from the scene layout; Sirina is not
    /// re-read after later resolution changes.
    /// </summary>
    void Start()
    {
        pocetnaPozSapun = sapunTransform.localPosition;
        pocetnaPozTus = tusTransform.localPosition;
        Sirina = Screen.width;
    }

    /// <summary>
    /// Each frame runs in this order: Escape, press, per-frame drags, release. A press and its
    /// release may fall in the same frame.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // When Komunikacija.Chartboost is set, Escape sends SkloniChartboost instead of
            // quitting.
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                Debug.Log("ugasi igricu");
                Debug.Log("ugasi igricu");
                // Adds this session's running time, less what a snapshot added, to the stored total
                // before quitting. For example, 120 stored plus 30 s gives 150.
                float ukupnoVreme = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0f);
                ukupnoVreme += Time.realtimeSinceStartup - SaveGame.vremeDodato;
                PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", ukupnoVreme);
                PlayerPrefs.Save();
                Application.Quit();
            }
        }

        // A new press stops the listening animation and records the start position and both hit
        // names before any branch reads them.
        if (Input.GetMouseButtonDown(0))
        {
            kontrolaAnimacija.UgasiSlushanje();
            PozicijaMisPocetna = Input.mousePosition;
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            // A HUD hit takes priority; 3D objects are handled only when the HUD ray hits nothing.
            if (rez2dKamera == string.Empty)
            {
                if (rez3dKamera == "StomakColl" && !piskiTrenutno)
                {
                    // Starts the 0.3 s check that separates a swipe, a hold and a tap on the
                    // stomach.
                    StartCoroutine("ProveriSwipeStomaka");
                    drziPristisnuto = true;
                }
                else if (rez3dKamera == "GlavaColl" && !piskiTrenutno)
                {
                    PoceoGlava = true;
                }
                else if (rez3dKamera == "SapunCeo" && !piskiTrenutno)
                {
                    PoceoSapun = true;
                    brojacPena = 0;
                    kontrolaAnimacija.PustiSapun();
                }
                else if (rez3dKamera == "Vrata" && !piskiTrenutno)
                {
                    PoceoVrata = true;
                    GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 50);
                }
                else if (rez3dKamera == "TushCeo" && !piskiTrenutno)
                {
                    PoceoTush = true;
                    tushEfekat.SetActive(true);
                    kontrolaAnimacija.PustiTush();
                    // A shower press counts as the start of washing only after a soap release has
                    // set nasapunjan.
                    if (nasapunjan)
                    {
                        GameObject.Find("EnergyKontroler").SendMessage("KrecePranje");
                    }
                }
                else if (rez3dKamera == string.Empty && !piskiTrenutno)
                {
                    PoceoSwipe = true;
                }
            }
            else
            {
                AnimateButton(rez2dKamera, true);
            }
        }

        if (PoceoVrata)
        {
            // Projects the pointer at a fixed depth from the main camera and clamps x to the
            // door's range; y and z stay as they are.
            Vector3 pozicijaVrata = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.404241f));
            float x = Mathf.Clamp(pozicijaVrata.x, -0.04629696f, 0.01452155f);
            VrataCela.position = new Vector3(x, VrataCela.position.y, VrataCela.position.z);
        }
        else if (VrataCela.position.x > -0.04629696f)
        {
            // Moves back at most 0.005 units per frame, so from the upper bound (a gap of about
            // 0.061) the return takes 13 frames.
            VrataCela.position = Vector3.MoveTowards(VrataCela.position, new Vector3(-0.04629696f, VrataCela.position.y, VrataCela.position.z), 0.005f);
        }

        if (PoceoSapun)
        {
            // The soap follows the pointer at depth 0.22; the target rotation depends on which
            // side of local x -0.008 it is on, and each frame it moves 10% of the way there.
            Vector3 pozicijaSapuna = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.22f));
            sapunTransform.position = pozicijaSapuna;
            Quaternion rotacija;
            if (sapunTransform.localPosition.x < -0.008f)
                rotacija = Quaternion.Euler(0f, -65f, 0f);
            else
                rotacija = Quaternion.Euler(0f, 15f, 0f);
            sapunTransform.rotation = Quaternion.Lerp(sapunTransform.rotation, rotacija, 0.1f);

            brojacPena++;
            // Foam appears on every third frame, and only while the soap is inside the local box x
            // (-0.02, 0.02), y (-0.026, 0.054); at 60 fps that is 20 foam objects per second.
            if (brojacPena % 3 == 0
                && sapunTransform.localPosition.x > -0.02f && sapunTransform.localPosition.x < 0.02f
                && sapunTransform.localPosition.y > -0.026f && sapunTransform.localPosition.y < 0.054f)
            {
                // The sound is restarted at most once per 0.1 s, because MozeOpetZvukSapun reopens
                // the gate through Invoke.
                if (mozeZvukSapun)
                {
                    mozeZvukSapun = false;
                    GameObject.Find("ZvuciSve").SendMessage("PrekiniPaPustiZvuk", 32);
                    Invoke("MozeOpetZvukSapun", 0.1f);
                }
                // Each foam object gets a random z offset of 0.014 to 0.03 and is parented to
                // drzacPene, so OnDisable and the shower check see it; its scale is set after
                // parenting, so it is relative to the holder.
                GameObject pena = Instantiate(penaPrefab, new Vector3(sapunTransform.position.x, sapunTransform.position.y, sapunTransform.position.z + UnityEngine.Random.Range(0.014f, 0.03f)), rotacija);
                pena.transform.parent = drzacPene;
                float velicina = UnityEngine.Random.Range(0.016f, 0.02f);
                pena.transform.localScale = new Vector3(velicina, velicina, velicina);
            }
        }

        if (PoceoTush)
        {
            // The shower follows the pointer at depth 0.248; local x stays free, local y is
            // clamped to 0.1–0.14 and local z is fixed at 0.16.
            tusTransform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.248f));
            tusTransform.localPosition = new Vector3(tusTransform.localPosition.x, Mathf.Clamp(tusTransform.localPosition.y, 0.1f, 0.14f), 0.16f);
        }

        if (Input.GetMouseButtonUp(0))
        {
            PozicijaMisKrajnja = Input.mousePosition;
            string kraj2d = RaycastFunct2DCamera(Input.mousePosition);
            string kraj3d = RaycastFunct3DCamera(Input.mousePosition);
            // Cleared before dispatch, so KlikNa3DObjekat always sees the stomach press as
            // released.
            drziPristisnuto = false;
            // The branch depends on the press's hit (rez2dKamera), not the release's, so a press
            // that began on a HUD button is always handled as a HUD release.
            if (rez2dKamera == string.Empty)
            {
                // Only the first active flag in this chain is handled per release.
                if (PoceoGlava)
                {
                    Glava();
                }
                else if (PoceoSwipe)
                {
                    ZavrshiSwipe();
                }
                else if (PoceoStomak)
                {
                    ZavrsiStomakGolicanje();
                }
                else if (PoceoSapun)
                {
                    PoceoSapun = false;
                    GameObject.Find("ZvuciSve").SendMessage("ZaustaviLoop", 32);
                    sapunTransform.localPosition = pocetnaPozSapun;
                    // Any soap press marks the avatar soaped and notifies EnergyKontroler.
                    if (brojacPena > 0)
                    {
                        nasapunjan = true;
                        GameObject.Find("EnergyKontroler").SendMessage("Nasapunjan");
                    }
                    kontrolaAnimacija.PustiIdle("zavrshio sapun");
                }
                else if (PoceoTush)
                {
                    GameObject.Find("ZvuciSve").SendMessage("ZaustaviLoop", 31);
                    PoceoTush = false;
                    tushEfekat.SetActive(false);
                    tusTransform.localPosition = pocetnaPozTus;
                    // Opran is sent only when the avatar was soaped and no foam children remain
                    // under drzacPene.
                    if (nasapunjan && drzacPene.childCount == 0)
                    {
                        nasapunjan = false;
                        GameObject.Find("EnergyKontroler").SendMessage("Opran");
                    }
                    kontrolaAnimacija.PustiOpraoSiGa();
                }
                else if (PoceoVrata)
                {
                    // Releasing the door starts Pishanje again when either static flag is set.
                    if (EnergyKontroler.kakiMuSe || EnergyKontroler.pishkiMuSe)
                    {
                        StartCoroutine("Pishanje");
                    }
                    PoceoVrata = false;
                }
                else if (rez3dKamera == kraj3d && !piskiTrenutno)
                {
                    KlikNa3DObjekat(kraj3d);
                }
                else if (rez3dKamera == kraj3d && piskiTrenutno && kakiTrenutno)
                {
                    if (rez3dKamera == "LevaNogaColl")
                    {
                        Debug.Log("klik na levu nogu dok kaki");
                        LevaNogaDokKaki();
                    }
                    else if (rez3dKamera == "DesnaNogaColl")
                    {
                        Debug.Log("klik na desnu nogu dok kaki");
                        DesnaNogaDokKaki();
                    }
                }
            }
            else
            {
                AnimateButton(rez2dKamera, false);
                // The button acts only when released over the same button it was pressed on, so
                // dragging off cancels it.
                if (rez2dKamera == kraj2d)
                {
                    KlikNa2DObjekat(kraj2d);
                }
            }
        }
    }

    void AnimateButton(string ime, bool pritisnuto)
    {
        // Animates only objects whose names contain "Dugme" and that carry an Animator, setting
        // their "Kliknuo" bool.
        if (ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>() != null)
        {
            GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
        }
    }

    /// <summary>
    /// Invoked 0.1 s after a soap sound to allow the next one.
    /// </summary>
    void MozeOpetZvukSapun()
    {
        mozeZvukSapun = true;
    }

    void LevaNogaDokKaki()
    {
        kontrolaAnimacija.LevaNogaKaki();
    }

    void DesnaNogaDokKaki()
    {
        kontrolaAnimacija.DesnaNogaKaki();
    }

    void KlikNa3DObjekat(string imeObjekta)
    {
        if (imeObjekta == "StomakColl")
        {
            // Reached only for releases within 0.3 s, because a longer hold sets PoceoStomak and
            // is handled earlier; since drziPristisnuto is already cleared, only the swipe test
            // decides.
            if (!drziPristisnuto && !IspitivanjeSvajpa())
            {
                Debug.Log("TAP PO STOMAKU ANIMCIJA grebe ekran ili golicanje");
                kontrolaAnimacija.KlikNaStomak();
            }
        }
        else if (imeObjekta == "LevaRukaColl")
        {
            kontrolaAnimacija.KlikNaLevuRuku();
        }
        else if (imeObjekta == "DesnaRukaColl")
        {
            kontrolaAnimacija.KlikNaDesnuRuku();
        }
        else if (imeObjekta == "LevaNogaColl")
        {
            kontrolaAnimacija.KlikNaLevuNogu();
        }
        else if (imeObjekta == "DesnaNogaColl")
        {
            kontrolaAnimacija.KlikNaDesnuNogu();
        }
        else if (imeObjekta == "SholjaColl")
        {
            // The bowl starts Pishanje when either static flag is set, and plays sound 60 in both
            // cases.
            if (EnergyKontroler.kakiMuSe || EnergyKontroler.pishkiMuSe)
            {
                StartCoroutine("Pishanje");
            }
            GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 60);
        }
        else if (imeObjekta == "NosColl")
        {
            kontrolaAnimacija.KlikNaNos();
        }
    }

    /// <summary>
    /// Maps HUD button names to messages for other scene objects; any other name does nothing. Only
    /// the Komunikacija calls are guarded against a missing object.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        Debug.Log("klik na hud: " + imeObjekta);
        if (imeObjekta == "KuhinjaSobaDugme")
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
        }
        else if (imeObjekta == "DnevnaSobaDugme")
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuDnevnu");
        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuSpavacu");
        }
        else if (imeObjekta == "DressUpDugme")
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDressUpSobu");
        }
        else if (imeObjekta == "DecorDugme")
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDecorSobuKupatilo");
        }
        else if (imeObjekta == "LevelDugme")
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLevelInfo");
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 4);
            TakeScreenshot();
        }
        else if (imeObjekta == "SlikajSeDugme")
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSlikanjeKameromSobu");
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "IdeUShop:DugmeCoins:Sobe");
                GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "IdeUShop:DugmeCoins:Sobe");
            }
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
        }
        else if (imeObjekta == "CoinsHolder2Dugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "IdeUShop:GLAVNODUGME");
                GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "IdeUShop:GLAVNODUGME");
            }
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
        }
        else if (imeObjekta == "SettingsDugme")
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
        }
        else if (imeObjekta == "RecordVideosDugme")
        {
            GameObject.Find("KamcordKontrola").SendMessage("SnimanjeDugme");
        }
        else if (imeObjekta == "WatchVideosDugme")
        {
            GameObject.Find("KamcordKontrola").SendMessage("PrikaziVideoKlipove");
        }
        else if (imeObjekta == "MIniGames2Dugme")
        {
            Debug.Log("Pokreni Mini Igrice");
            // Stores the UsaoMiniGames key before the mini games screen is opened.
            PlayerPrefs.SetString("UsaoMiniGames", "aaa");
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "IdeUMiniIgrice:ObicnoDugme");
                GameObject.Find("Komunikacija").SendMessage("LogujDogadjajFB", "IdeUMiniIgrice:ObicnoDugme");
            }
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliMiniGames");
        }
        else if (imeObjekta == "DiscountDugme")
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDiscountDijalog");
        }
    }

    void TakeScreenshot()
    {
        // Sets the flag before Slikaj is sent so that the OnDisable that follows skips PustiZvuk
        // 1.
        KrenuoSlikanje = true;
        GameObject.Find("ScreenshotKontroler").SendMessage("Slikaj");
    }

    /// <summary>
    /// Returns the name of the nearest collider within 30 units along the HUD camera's ray, or an
    /// empty string, which every caller treats as no hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit pogodak;
        Ray zrak = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(zrak, out pogodak, 30f))
        {
            return pogodak.transform.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// Same as RaycastFunct2DCamera but casts from the main camera, so it reports 3D scene objects.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit pogodak;
        Ray zrak = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(zrak, out pogodak, 30f))
        {
            return pogodak.transform.name;
        }
        return string.Empty;
    }

    void NeMozeDaSeIgra()
    {
    }

}
