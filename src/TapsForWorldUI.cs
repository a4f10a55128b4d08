/*
 * On each enable, shows the current world's completed tap objectives over their total, e.g. 4/12.
 */
using TMPro;
using UnityEngine;

public class TapsForWorldUI : MonoBehaviour
{
    private void OnEnable()
    {
        var text = GetComponent<TextMeshProUGUI>();
        int levelsCompleted = 0, maxLevels = 0;
        ResourcesSingleton<SaveDataManager>.Instance.GetTapObjectiveComplete(LevelSelectManager.WORLD_INDEX, out levelsCompleted, out maxLevels);
        text.text = levelsCompleted + "/" + maxLevels;
    }
}
