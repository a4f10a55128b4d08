/*
 * Sets up a level button by storing its index and select callback, filling the taps and time
 * badges from the saved entry for that world and level, then registering focus handling in the
 * base class.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;


public class LevelSelectButton : OfflineLevelSelectButtonBase
{
    [SerializeField] private Image tapsTakenImage;
    [SerializeField] private Image timeTakenImage;
    public int index;

    System.Action<int> onLevelSelectedFunction;

    public void Unlock(int worldIndex, int levelIndex, System.Action<int> onLevelSelected, System.Action<int> onLevelFocussed)
    {
        index = levelIndex;
        onLevelSelectedFunction = onLevelSelected;

        IndividualSaveDataEntry entry = ResourcesSingleton<SaveDataManager>.Instance.GetEntryFromWorldAndLevel(worldIndex, levelIndex);

        // Each badge is filled fully when its goal is complete and left empty otherwise, never
        // partly.
        float timeValue = entry.timeComplete ? 1 : 0;
        float tapValue = entry.tapsComplete ? 1 : 0;

        if(tapsTakenImage != null)
        {
            tapsTakenImage.fillAmount = tapValue;
        }
        if (timeTakenImage != null)
        {
            timeTakenImage.fillAmount = timeValue;
        }


        // Focus callbacks receive levelIndex + 1.
        base.Initialize(onLevelFocussed,levelIndex);
    }

    /// <summary>
    /// Reports the zero-based index, while focus reports a one-based number.
    /// </summary>
    public void OnSelected()
    {
        if (onLevelSelectedFunction != null)
        {
            onLevelSelectedFunction.Invoke(index);
        }
    }
}
