/*
 * Spins this object about its Z axis at a steady rate.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour { 
    [SerializeField] private float rotationRatePerSeconds = 30;

    private void Update() {
        transform.Rotate(0, 0, -rotationRatePerSeconds * Time.deltaTime);
    }

}
