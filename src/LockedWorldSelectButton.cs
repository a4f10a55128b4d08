/*
 * Shows a locked world's one-based number and the count of levels needed to unlock it, then
 * registers its focus callback through the base class.
 */
using UnityEngine;
using TMPro;

public class LockedWorldSelectButton : OfflineWorldSelectButtonBase
{
    [SerializeField] private TextMeshProUGUI worldNumberText;
    [SerializeField] private TextMeshProUGUI worldLevelsRequiredText;

    public void Initialize(int worldIndex, int levelsUnlockThreshold, System.Action<int> onFocussed)
    {
        worldNumberText.text = (worldIndex + 1).ToString();
        worldLevelsRequiredText.text = levelsUnlockThreshold.ToString();
        base.Initialize(onFocussed, worldIndex);
    }
}
