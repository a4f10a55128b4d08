/*
 * Sets up a world button for an unlocked world: overall progress as a fill ratio and as
 * completed/max text, plus tap and time objective rings read from that world's save data. It then
 * passes the focus callback and world index on to the base initializer.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UnlockedWorldSelectButton : OfflineWorldSelectButtonBase
{
    [SerializeField]
    private TextMeshProUGUI worldProgress;

    [SerializeField]
    private Image backgroundImage;

    [SerializeField]
    private Image overallProgressImage;

    [SerializeField]
    private Image backgroundTapsRing;

    [SerializeField]
    private Image backgroundTimeRing;

    [SerializeField]
    private Sprite currentWorldSprite;

    [SerializeField]
    private TextMeshProUGUI worldNumberText;

    public void Initialize(int worldIndex ,int levelsCompleted, int maxLevelInWorld, bool currentWorld, Action<int> focussed)
    {
        // Float division gives a fill from 0 to 1; e.g. 6 of 24 levels fills a quarter.
        float overallProgress = (float)levelsCompleted / (float)maxLevelInWorld;
        overallProgressImage.fillAmount = overallProgress;
        backgroundImage.sprite = currentWorldSprite;
        
        worldProgress.text = levelsCompleted +"/"+ maxLevelInWorld;

        int tapsComplete, totalTaps;
        ResourcesSingleton<SaveDataManager>.Instance.GetTapObjectiveComplete(worldIndex, out tapsComplete, out totalTaps);
        int timeComplete, totalTime;
        // The time total is read into its own value, so each ring below is divided by its own
        // objective total.
        ResourcesSingleton<SaveDataManager>.Instance.GetTimeObjectiveComplete(worldIndex, out timeComplete, out totalTime);
        // Each ring shows its own ratio; e.g. 3 of 12 taps fills 0.25.
        backgroundTapsRing.fillAmount = ((float)tapsComplete / (float)totalTaps);
        backgroundTimeRing.fillAmount = ((float)timeComplete / (float)totalTime);

        Initialize(focussed, worldIndex);
    }
}
