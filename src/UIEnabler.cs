/*
 * Each click turns all listed objects on or off together, off first since the flag starts true,
 * and rotates this object half a turn.
 */
using UnityEngine;
public class UIEnabler : MonoBehaviour
{
    [SerializeField] private GameObject[] objectsToEnable;
    private bool objectsActive = true;

    public void OnClick()
    {
        objectsActive = !objectsActive;

        for (int i = 0; i < objectsToEnable.Length; i++)
        {
            objectsToEnable[i].SetActive(objectsActive);
        }

        transform.Rotate(new Vector3(0, 0, 180));
    }
}
