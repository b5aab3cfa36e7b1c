/*
 * On mouse release over an object named xDugme, loads the scene at build index 2.
 */
using UnityEngine;

public class xDugme : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
         if(Input.GetMouseButtonUp(0) && RaycastFunct(Input.mousePosition) == "xDugme")
                        {
                            Application.LoadLevel(2);    
                        }
    }
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;      
        // The screen point is shifted 4.71 along z before conversion. The ray reaches 30 units,
        // and an empty string means nothing was hit.
        Ray ray = Camera.main.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

        if(Physics.Raycast(ray,out hit,30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

}
