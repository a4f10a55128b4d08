/*
 * A component whose Start and Update methods are both empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Alpha_scroller : MonoBehaviour {

    void Start ()
    {
    }


    void Update ()
    {
    }
}
