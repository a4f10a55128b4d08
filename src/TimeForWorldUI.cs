/*
 * On each enable, shows the current world's completed time objectives over their total, e.g. 3/10.
 */
using TMPro;
using UnityEngine;

public class TimeForWorldUI : MonoBehaviour
{
    private void OnEnable()
    {
        var text = GetComponent<TextMeshProUGUI>();
        int levelsCompleted = 0, maxLevels = 0;
        ResourcesSingleton<SaveDataManager>.Instance.GetTimeObjectiveComplete(LevelSelectManager.WORLD_INDEX, out levelsCompleted, out maxLevels);
        text.text = levelsCompleted + "/" + maxLevels;
    }
}
