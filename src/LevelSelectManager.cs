/*
 * Builds a horizontal, snapping scroll list with one button per level in the world chosen by
 * WORLD_INDEX. SaveDataManager decides which levels get a playable button and which get the locked
 * prefab. LoadScreen creates the buttons and hooks each one's ScaleWhenCentred to the ScrollRect.
 * DestroyScreen unhooks and removes them, and OnScreenReenabled runs the two in that order after
 * saving the scroll position. The fields lastScrollRectValue, previousUnlockScrollValue and
 * lastCompletedLevel carry state between rebuilds, so LoadScreen and OnTransitionInFinished can
 * restore the old position or animate to a newly opened level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class LevelSelectManager : PreGameUIScreen
{
    [SerializeField] private LevelSelectButton levelSelectButton;
    [SerializeField] private OfflineLevelSelectButtonBase lockedLevelPrefab;
    [SerializeField] private RectTransform pageCanvas;
    [SerializeField] private RectTransform scrollViewContent;
    [SerializeField] private ScrollRect scrollRect;
    [SerializeField] private OpenScene openScene;
    [SerializeField] private TextMeshProUGUI worldProgressText;
    [SerializeField] private Sprite nextLevelSprite;
    [SerializeField] private TextMeshProUGUI levelNumberText;
    [SerializeField] private float spacingBetweenObjects = 400;


    /// <summary>
    /// Set by the world select screen before this screen loads, and also picks the background tint
    /// in Awake.
    /// </summary>
    public static int WORLD_INDEX = 0;
    private float previousUnlockScrollValue;
    /// <summary>
    /// -1 means no position has been saved yet, which LoadScreen treats as the first load.
    /// </summary>
    private float lastScrollRectValue = -1;
    /// <summary>
    /// Debug override changed from the settings screen: every level index below this value is shown
    /// unlocked.
    /// </summary>
    public static int MINIMUM_LEVEL_UNLOCK_VALUE;

    /// <summary>
    /// Index of the highest completed level seen so far; the level right after it is left open to
    /// play. Starting at -1 makes level 0 that next level.
    /// </summary>
    private int lastCompletedLevel = -1;

    protected override void Awake()
    {
        base.Awake();
        // The background scene may not be loaded, so the tint only changes when its singleton
        // exists; WORLD_INDEX 0 gives the tag "World 1".
        if (SceneSingleton<UILevelGeneration>.Instance != null) {
            SceneSingleton<UILevelGeneration>.Instance.ChangeTint("World " + (WORLD_INDEX + 1));
        }
    }

    protected override void Start()
    {
        base.Start();
        LoadScreen();
    }

    public override void OnScreenReenabled()
    {
        base.OnScreenReenabled();
        // Read before the buttons are destroyed, so LoadScreen can put the list back where the
        // player left it.
        lastScrollRectValue = scrollRect.horizontalNormalizedPosition;
        DestroyScreen();
        LoadScreen();
    }

    public void DestroyScreen()
    {
        foreach (Transform child in scrollViewContent) {
            // Each child listens to the ScrollRect, so its listener is removed before the object
            // goes; otherwise the ScrollRect would keep calling it.
            child.GetComponent<ScaleWhenCentred>().UnInitialize (scrollRect);

            Destroy (child.gameObject);
        }
    }

    private void LoadScreen()
    {
        HorizontalLayoutGroup group = scrollViewContent.GetComponent<HorizontalLayoutGroup>();
        group.spacing = spacingBetweenObjects;
        ScrollRectSnapHelper snapHelper = scrollRect.GetComponent<ScrollRectSnapHelper>();

        int numberOfLevels = ResourcesSingleton<SaveDataManager>.Instance.GetNumberOfLevelsInWorld(WORLD_INDEX);
        // Normalized scroll distance between neighbouring levels; level i is centred at i times
        // this value. With 5 levels it is 0.25, and level 2 sits at 0.5.
        float percentageSpacing = 1f / (numberOfLevels - 1);

        for (int i = 0; i < numberOfLevels; i++) {
            var saveDataEntry = ResourcesSingleton<SaveDataManager>.Instance.GetEntryFromWorldAndLevel(WORLD_INDEX, i);

            ScaleWhenCentred scaleComponent = null;

            // A level is open if it is completed, below the debug minimum, the first level, or the
            // one right after the last completed level found earlier in this loop. With levels 0
            // and 1 completed, level 2 is open and level 3 gets the locked prefab.
            if (saveDataEntry.completed || i < MINIMUM_LEVEL_UNLOCK_VALUE ||i == 0 || (!saveDataEntry.completed && i == lastCompletedLevel + 1)) {
                LevelSelectButton button = Instantiate(levelSelectButton);
                button.Unlock(WORLD_INDEX, i, OnLevelSelected, OnNewLevelInFocus);
                button.GetComponent<RectTransform>().SetParent(scrollViewContent, false);
                button.transform.localScale = Vector3.one;
                scaleComponent = button.GetComponent<ScaleWhenCentred>();

                // Updated inside the loop so the next iteration's check sees it.
                if (saveDataEntry.completed) lastCompletedLevel = i;
            }
            else {
                OfflineLevelSelectButtonBase lockedButton = Instantiate(lockedLevelPrefab);
                lockedButton.Initialize(OnNewLevelInFocus, i);
                RectTransform rect = lockedButton.GetComponent<RectTransform>();
                rect.SetParent (scrollViewContent, false);
                rect.transform.localScale = Vector3.one;
                scaleComponent = rect.GetComponent<ScaleWhenCentred>();
            }

            scaleComponent.Initialize (percentageSpacing, i * percentageSpacing, scrollRect);
        }

        // Scroll position of the level after the last completed one; with 5 levels and level 1
        // completed it is 0.25 × 2 = 0.5.
        float newUnlockScrollValue = percentageSpacing * (lastCompletedLevel + 1);

        // Half the space left beside one button, so the first and last buttons can stop in the
        // centre of the page; a 1080-wide canvas and a 400-wide button give 340.
        group.padding.left = (int)((pageCanvas.sizeDelta.x - levelSelectButton.GetComponent<RectTransform>().sizeDelta.x) / 2);
        group.padding.right = group.padding.left;

        snapHelper.NumberOfScreens = numberOfLevels;

        // Resizes the content to fit the new buttons before the scroll position is set.
        GetComponentInChildren<ContentSizeFitter>().SetLayoutHorizontal();

        // If the unlock position is the same as last time and a position was saved, the list
        // returns to where the player was. On the first load it jumps to the newest open level and
        // remembers it. Otherwise it starts at the old unlock position, and OnTransitionInFinished
        // scrolls on to the new one.
        if (previousUnlockScrollValue == newUnlockScrollValue && lastScrollRectValue != -1) {
            StartCoroutine(Utilities.ResetScrollRect(scrollRect, snapHelper, lastScrollRectValue));
        }
        else if (lastScrollRectValue == -1) {
            StartCoroutine(Utilities.ResetScrollRect(scrollRect, snapHelper, newUnlockScrollValue));
            previousUnlockScrollValue = newUnlockScrollValue;
        }
        else {
            StartCoroutine (Utilities.ResetScrollRect (scrollRect, snapHelper, previousUnlockScrollValue));
        }

        int currentProgress = 0;
        int worldProgress = 0;

        ResourcesSingleton<SaveDataManager>.Instance.GetProgressInWorld(WORLD_INDEX, out currentProgress, out worldProgress);

        // Shown as, for example, "3/10".
        worldProgressText.text = currentProgress + "/" + worldProgress;
    }

    private void OnLevelSelected(int index)
    {
        // Plays the chosen level; save data counts levels from 0, as the buttons do.
        ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex = index;
        ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex = WORLD_INDEX;
        GameManager.GAME_MODE = GameManager.GAMEMODE.OFFLINE;
        StartTransitionToNewScene(openScene.SceneToLoad);
    }

    private void OnNewLevelInFocus(int levelNumber)
    {
        levelNumberText.text = levelNumber.ToString();
    }


    public override void ReadyToRemoveScreen()
    {
        // When the inherited remove flag is false, the next scene opens and the background scene
        // holding UILevelGeneration is unloaded before the base handling.
        if (!remove) {
            openScene.OpenNewScene();
            SceneSingleton<UILevelGeneration>.Instance.Unload();
        }
        base.ReadyToRemoveScreen();
    }

    protected override void OnTransitionInFinished()
    {
        base.OnTransitionInFinished();

        int numberOfLevels = ResourcesSingleton<SaveDataManager>.Instance.GetNumberOfLevelsInWorld(WORLD_INDEX);
        float percentageSpacing = 1f / (numberOfLevels - 1);
        // The same values LoadScreen computes, recalculated here.
        float newUnlockScrollValue = percentageSpacing * (lastCompletedLevel + 1);

        // This runs only after a rebuild that opened a new level. Input is switched off for one
        // second while the snap helper animates to the new level. The new value is stored so this
        // happens once per unlock.
        if (previousUnlockScrollValue != newUnlockScrollValue && lastScrollRectValue != -1) {
            // Started by name, so the coroutine method must keep this name.
            StartCoroutine("ReEnableScrollRect", EventSystem.current);
            EventSystem.current.enabled = false;
            scrollRect.GetComponent<ScrollRectSnapHelper>().SetEndTarget (newUnlockScrollValue);
            previousUnlockScrollValue = newUnlockScrollValue;
        }
    }

    private IEnumerator ReEnableScrollRect(EventSystem evtSystem)
    {
        yield return new WaitForSeconds(1);
        evtSystem.enabled = true;
    }
}
