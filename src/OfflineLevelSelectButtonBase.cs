/*
 * When ScaleWhenCentred reports this button centred, passes the one-based level number to the
 * callbacks added by Initialize. Each further Initialize call adds the handler and callback again.
 */
using UnityEngine;

public class OfflineLevelSelectButtonBase : MonoBehaviour
{
    protected int levelNumber;
    System.Action<int> onItemInFocus;
    public void Initialize(System.Action<int> focussedCallback, int levelIndex)
    {
        GetComponent<ScaleWhenCentred>().AddListener(OnFocussed);
        onItemInFocus += focussedCallback;
        levelNumber = levelIndex + 1;

    }

    public void OnFocussed()
    {
        if (onItemInFocus != null)
        {
            onItemInFocus.Invoke(levelNumber);
        }
    }
}
