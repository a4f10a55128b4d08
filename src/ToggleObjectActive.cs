/*
 * Flips the given object's own active flag on each call.
 */
using UnityEngine;

public class ToggleObjectActive : MonoBehaviour
{
    public void ToggleObject(GameObject obj)
    {
        obj.SetActive(!obj.activeSelf);
    }
}
