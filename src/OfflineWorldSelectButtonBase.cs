/*
 * When ScaleWhenCentred reports this button centred, passes the one-based world number to the
 * callbacks added by Initialize. Each further Initialize call adds the handler and callback again.
 */
using UnityEngine;

public class OfflineWorldSelectButtonBase : MonoBehaviour
{
    protected int worldNumber;
    System.Action<int> onItemInFocus;

    protected void Initialize(System.Action<int> focussedCallback, int worldIndex)
    {
        GetComponent<ScaleWhenCentred>().AddListener(OnFocussed);
        onItemInFocus += focussedCallback;
        worldNumber = worldIndex + 1;
    }

    public void OnFocussed()
    {
        if (onItemInFocus != null)
        {
            onItemInFocus.Invoke(worldNumber);
        }
    }
}
