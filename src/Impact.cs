/*
 * Any collider entering ends the game by sending KrajIgre to Kontrola.
 */
using UnityEngine;

public class Impact : MonoBehaviour
{
    ///impact sa objektima
    void OnTriggerEnter(Collider col)
    {
        Debug.Log("kraj igre");
        GameObject.Find("Kontrola").SendMessage("KrajIgre");
    }
}
