/*
 * Each click turns the object about its z axis by rotationToRotate degrees.
 */
using UnityEngine;

public class RotateOnClick : MonoBehaviour
{
    [SerializeField]
    public float rotationToRotate;

    public void OnRotateClicked()
    {
        transform.Rotate(0, 0, rotationToRotate);
    }
}
