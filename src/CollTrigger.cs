/*
 * Each entry into this trigger counts as one pass. It sends PovecajBroj to the Kontrola object,
 * hides Dete, and ignores further entries for 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class CollTrigger : MonoBehaviour
{
    ////CollTrigger
    public GameObject Dete;
    private bool moze = true;
    void OnTriggerEnter(Collider col)
    {   
        if(moze)
        {
            // Cleared first so other colliders entering before Cekaj finishes are ignored.
            moze = false;
            Debug.Log("PROSAO JE: "+col.name);
            GameObject.Find("Kontrola").SendMessage("PovecajBroj");
            
            StartCoroutine("Cekaj");
            Dete.SetActive(false);    
        }
    }

    IEnumerator Cekaj()
    {
        yield return new WaitForSeconds(1.5f);
        moze = true;
    }

}
