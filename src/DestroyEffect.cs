/*
 * Destroys its own object 0.25 seconds after Start. It also mirrors its enabled state into the
 * shared static emituj: false while enabled, true once disabled.
 */
using UnityEngine;
using System.Collections;

public class DestroyEffect : MonoBehaviour
{

    public static bool emituj = false;
    void Start()
    {

        StartCoroutine(UnistiPosle(.25f));
    }
    IEnumerator UnistiPosle(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);
        Destroy(this.gameObject);
    }
    void OnEnable()
    {
        emituj = false;
    }
    void OnDisable()
    {
        emituj = true;
    }
}
