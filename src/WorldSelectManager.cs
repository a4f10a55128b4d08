/*
 * Builds a horizontal, snapping scroll list with one button per world, locked or unlocked by
 * SaveDataManager and the debug MINIMUM_WORLD_UNLOCK_VALUE, each scaled by ScaleWhenCentred as it
 * nears the centre. GenerateScreen creates the buttons and sets the scroll position.
 * OnScreenReenabled calls DestroyScreen, which unhooks and removes the buttons, before a rebuild.
 * Clicking an unlocked world writes LevelSelectManager.WORLD_INDEX and transitions to the level
 * select scene.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Advertisements;

public class WorldSelectManager : PreGameUIScreen
{
    [SerializeField] private UnlockedWorldSelectButton unlockedWorldButton;
    [SerializeField] private LockedWorldSelectButton lockedWorldButton;
    [SerializeField] private RectTransform scrollParent;
    [SerializeField] private ScrollRectSnapHelper snapHelper;
    [SerializeField] private OpenScene openScene;
    [SerializeField] private HorizontalLayoutGroup group;
    [SerializeField] private RectTransform parentRect;
    [SerializeField] private TextMeshProUGUI worldNumberText;
    /// <summary>
    /// -1 can never equal a computed unlock position, so the first GenerateScreen never takes the
    /// restore branch.
    /// </summary>
    private float previousUnlockScrollValue = -1;
    private float lastScrollRectValue;

    /// <summary>
    /// Debug override changed from the settings screen; worlds with an index up to and including
    /// this value are unlocked.
    /// </summary>
    public static int MINIMUM_WORLD_UNLOCK_VALUE = 0;

    protected override void Start()
    {
        base.Start();
        GenerateScreen(true);
    }

    private void GenerateScreen(bool firstPlay)
    {
        // Sent on every build, including the rebuild when the screen is re-enabled.
        Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.OFFLINE_WORLD_SELECT_ENTERED);

        snapHelper.NumberOfScreens = ResourcesSingleton<SaveDataManager>.Instance.GetNumberOfWorlds();

        int numberOfLevelsUnlocked = 0;
        var scrollRect = snapHelper.GetComponent<ScrollRect>();

        // Normalized scroll distance between worlds; world i is centred at i times this value, so
        // 3 worlds sit 0.5 apart.
        float percentageSpacing = 1f / (ResourcesSingleton<SaveDataManager>.Instance.GetNumberOfWorlds() - 1);

        int furthestWorldUnlocked = Mathf.Max (ResourcesSingleton<SaveDataManager>.Instance.GetFurthestWorldUnlocked(), MINIMUM_WORLD_UNLOCK_VALUE);

        // Position of the furthest unlocked world; with 3 worlds and world 1 furthest it is 0.5.
        float newUnlockScrollValue = percentageSpacing * furthestWorldUnlocked; 

        for (int i = 0; i < ResourcesSingleton<SaveDataManager>.Instance.GetNumberOfWorlds(); i++) {
            // The out value comes from GetWorldUnlocked for world i and is passed on to the locked
            // button.
            var unlocked = ResourcesSingleton<SaveDataManager>.Instance.GetWorldUnlocked(i, out numberOfLevelsUnlocked) || i <= MINIMUM_WORLD_UNLOCK_VALUE;

            if (unlocked) {
                UnlockedWorldSelectButton button = Instantiate(unlockedWorldButton);
                // Copied on each iteration, so each click listener gets its own world index rather
                // than the shared loop variable.
                var index = i;
                int worldProgress, numberOfLevelsInWorld;
                ResourcesSingleton<SaveDataManager>.Instance.GetProgressInWorld(i, out worldProgress, out numberOfLevelsInWorld);
                // Only the furthest unlocked world's button gets true for this flag.
                button.Initialize(index, worldProgress, numberOfLevelsInWorld, i == furthestWorldUnlocked, OnNewWorldInFocus);
                button.GetComponent<RectTransform>().SetParent(scrollParent, false);
                button.GetComponentInChildren<Button>().onClick.AddListener(() => OnButtonClicked(index));
                ScaleWhenCentred scaleComponent = button.GetComponent<ScaleWhenCentred>();
                scaleComponent.Initialize (percentageSpacing, i * percentageSpacing, scrollRect);
            }
            else {
                LockedWorldSelectButton button = Instantiate(lockedWorldButton);
                button.Initialize(i, numberOfLevelsUnlocked, OnNewWorldInFocus);
                button.GetComponent<RectTransform>().SetParent(scrollParent, false);
                button.transform.SetAsLastSibling();
                ScaleWhenCentred scaleComponent = button.GetComponent<ScaleWhenCentred>();
                scaleComponent.Initialize (percentageSpacing, i * percentageSpacing, scrollRect);
            }
        }

        // Half the page width left beside one button, so the first and last worlds can reach the
        // centre.
        group.padding.left = (int)((parentRect.sizeDelta.x - unlockedWorldButton.GetComponent<RectTransform>().sizeDelta.x) / 2);
        group.padding.right = group.padding.left;

        GetComponentInChildren<ContentSizeFitter>().SetLayoutHorizontal();

        // If the unlock position is unchanged, the saved position is restored. On the first build
        // the list goes to the furthest unlocked world and remembers that position. Otherwise the
        // saved position is also restored.
        if (previousUnlockScrollValue == newUnlockScrollValue) {
            StartCoroutine (Utilities.ResetScrollRect (scrollRect, snapHelper, lastScrollRectValue));
        }
        else if (firstPlay) {
            StartCoroutine (Utilities.ResetScrollRect (scrollRect, snapHelper, newUnlockScrollValue));
            previousUnlockScrollValue = newUnlockScrollValue;
        }
        else {
            StartCoroutine (Utilities.ResetScrollRect (scrollRect, snapHelper, lastScrollRectValue));
        }
    }

    public void DestroyScreen()
    {
        ScrollRect rect = snapHelper.GetComponent<ScrollRect>();

        foreach (Transform child in scrollParent) {
            child.GetComponent<ScaleWhenCentred>().UnInitialize (rect);

            Destroy (child.gameObject);
        }
    }

    public override void OnScreenReenabled()
    {
        base.OnScreenReenabled();
        DestroyScreen();

        // Read before GenerateScreen rebuilds the list, so the player's place is kept.
        lastScrollRectValue = snapHelper.GetComponent<ScrollRect>().horizontalNormalizedPosition;
        GenerateScreen(false);
    }

    private void OnNewWorldInFocus(int worldNumber)
    {
        worldNumberText.text = worldNumber.ToString();
    }

    private void OnButtonClicked(int index)
    {
        // Static value that the level select screen reads when it loads.
        LevelSelectManager.WORLD_INDEX = index;
        StartTransitionToNewScene(openScene.SceneToLoad, LoadLevelSelect);
    }

    private void LoadLevelSelect()
    {
        openScene.OpenNewScene();
    }
}
