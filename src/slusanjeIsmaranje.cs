/*
 * Runs a listen-then-mimic cycle for an avatar. Enabling the object resets snima and calls
 * ProveriSlushanje on the microphone script, and ProverioSlushanje takes the result. On success it
 * stops the waiting animation, sets snima, plays animation 74 and starts recording. On failure, a
 * pause or the end of playback, the object disables itself, and OnDisable returns the avatar to
 * idle. Pushtam keeps Prica true for the given seconds, and meanwhile Update turns the audio
 * spectrum into a mouth-opening value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class slusanjeIsmaranje : MonoBehaviour
{

    /// <summary>
    /// Static, so every instance shares it; each enable clears it, and a successful listen sets it.
    /// </summary>
    public static bool snima = false;

    public Animator AvatarAnimator;

    private bool PocniSnimanje, Slushaj;

    private float VremePoceo, VremeSnimanja;

    [HideInInspector]
    public bool Prica;


    public MicControlC MikrofonSkripta;


    /// <summary>
    /// GetSpectrumData needs a power-of-two length; the eight bands below read only the first 510
    /// bins.
    /// </summary>
    float[] samples = new float[1024]; //This is an array to store our samples

    private float pom, drugipom;

    float rms;

    float db;

    float reff = 0.1f;

    private int count;

    private float diff;

    float[] curValues = new float[8]; //This is where the effective values are stored

    [Range(0, 10)]
    public float OtvaranjeUsta = 10;

    public AudioMixerSnapshot nijeSnimanjeSnap;

    public AudioMixerSnapshot snimanjeSnap;

    private int pomSmaranje;

    void OnApplicationPause(bool pauseStatus)
    {
        this.gameObject.SetActive(false);
    }

    void Update()
    {
        if (Prica)
        {


            count = 0;
            diff = 0;
            AudioListener.GetSpectrumData(samples, 0, FFTWindow.BlackmanHarris);

            for (int i = 0; i < 8; i++)
            {
                float sum = 0;

                // Band i spans 2^(i+1) bins: 2, 4, 8 and so on up to 256.
                int spectrumBin = (int)Mathf.Pow(2, i) * 2;
                for (int j = 0; j < spectrumBin; j++)
                {
                    // Each bin is weighted by its 1-based index. The sum is then divided by count,
                    // the running total of bins so far, not the band width: band 1 divides by 6.
                    sum = sum + samples[count] * (count + 1);
                    count++;
                }

                sum = sum / count;

                diff = Mathf.Clamp(sum * 10 - curValues[i], 0, 4f);

                curValues[i] = (sum * 10f);
            }
            pom = 0;
            // Only the three lowest bands feed the mouth value.
            for (int i = 0; i < 3; i++)
            {
                pom += curValues[i];
            }

            #region DRUGOOTVARANJE

            pom = pom * OtvaranjeUsta;

            // drugipom persists between frames and moves 45% toward the target, capped at 0.8.
            // With OtvaranjeUsta at 10 and a band total of 0.1, the target is 1, so from 0 it
            // reaches 0.45.
            drugipom = Mathf.Lerp(drugipom, pom, 0.45f);

            drugipom = Mathf.Clamp(drugipom, 0f, 0.8f);



            AvatarAnimator.SetFloat("OtvorenaUsta", drugipom);

            #endregion

        }

    }
    public void PrekiniSlushanje()
    {
        this.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {


    }

    public void Pushtam(float time)
    {
        Debug.Log("Snimio je " + time + " sekundi");
        StartCoroutine(CekajGovor(time));
    }

    IEnumerator CekajGovor(float time)
    {
        // Prica must be set before the wait so Update animates the mouth during playback.
        Prica = true;

        AvatarAnimator.SetInteger("BrojAnimacije", 9);

        yield return new WaitForSeconds(time);
        Prica = false;
        Debug.Log("zavrshava");
        AvatarAnimator.SetFloat("OtvorenaUsta", 0);
        
        // Disabling ends the cycle and triggers OnDisable, which returns the avatar to idle.
        this.gameObject.SetActive(false);
    }
    public KontrolaAnimacijaAvatara kontrolaAnimacija;

    public void ProverioSlushanje(bool cuo)
    {

        // Started by name, which passes the bool as the coroutine's single argument.
        StartCoroutine("ProverioSlushanjeIenum", cuo);
    }

    IEnumerator ProverioSlushanjeIenum(bool cuo)
    {

        if (cuo) //Slusanje uspesno
        {
            
            kontrolaAnimacija.ZaustaviCekanjeSlusanje();

            yield return new WaitForSeconds(0.3f);

            snima = true;


            AvatarAnimator.SetInteger("BrojAnimacije", 74); //ISMARANJE


            MikrofonSkripta.Snimaj();
        }
        else //Neuspesno slusanje
        {
            this.gameObject.SetActive(false);
        }

        yield return null;
    }

    void OnEnable()
    {
        snima = false;

        // Every enable starts a new listening check.
        MikrofonSkripta.ProveriSlushanje();
    }

    void OnDisable()
    {
        kontrolaAnimacija.PustiIdle("izslushanje");
    }

}
