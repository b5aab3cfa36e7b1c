/*
 * On start, lifts this object's line above lower-ordered renderers in its sorting layer.
 */
using UnityEngine;

public class SortingLineRenderer : MonoBehaviour
{
    void Start()
    {
        // Needs a LineRenderer on this object, or this line fails.
        GetComponent<LineRenderer>().sortingOrder = 10;
    }
}
