/*
 * Shows the player's level slots as a snapping horizontal scroll of buttons, used either to save
 * the editor's level or to load one, depending on the serialized load flag. Start builds one
 * button per slot from that slot's saved entry, and OnScroll shows the name of the centred slot.
 * Saving first asks for a name through LevelNamePrompt and then writes to the chosen slot. Loading
 * reads a slot only if it holds an entry, and either way the screen then pops itself.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LevelEditorSaveLoad : BaseUIScreen
{
    [SerializeField]
    private Button buttonPrefab;
    [SerializeField]
    private RectTransform pageCanvas;
    [SerializeField]
    private RectTransform scrollViewContent;

    [SerializeField]
    private ScrollRect scrollRect;
    private float normalizedDistanceBetweenObjects;

    [SerializeField]
    private TextMeshProUGUI headingText;

    [SerializeField]
    private Sprite newSlotSprite;

    [SerializeField]
    private Sprite preexistingSlotSprite;

    /// <summary>
    /// Indexed by slot; a null entry marks an empty slot.
    /// </summary>
    private IndividualUserGeneratedLevelEntry[] levelEntries = new IndividualUserGeneratedLevelEntry[GlobalSettings.PLAYER_LEVEL_SLOTS];

    [SerializeField]
    private bool load = false;

    [Header("Save Extras")]
    private int selectedIndex;
    
    protected override void Start()
    {
        base.Start();
        LoadScreen();
    }

    void LoadScreen()
    {
        HorizontalLayoutGroup horizontalLayout = scrollViewContent.GetComponent<HorizontalLayoutGroup>();
        ScrollRectSnapHelper helper = scrollRect.GetComponent<ScrollRectSnapHelper>();
        helper.NumberOfScreens = GlobalSettings.PLAYER_LEVEL_SLOTS;

        // Spacing between slot centres in normalized scroll units; e.g. 5 slots give 0.25.
        normalizedDistanceBetweenObjects = 1.0f / (GlobalSettings.PLAYER_LEVEL_SLOTS - 1);


        for (int i = 0; i < GlobalSettings.PLAYER_LEVEL_SLOTS; i++)
        {
            // A copy of the loop counter, so each click listener captures its own slot number.
            int index = i;
            Button buttonInScene = Instantiate(buttonPrefab);
            buttonInScene.GetComponent<RectTransform>().SetParent(scrollViewContent, false);
            buttonInScene.transform.localScale = Vector3.one;
            buttonInScene.GetComponentInChildren<TextMeshProUGUI>().text = (i + 1).ToString();

            IndividualUserGeneratedLevelEntry userLevelEntry = ResourcesSingleton<SaveDataManager>.Instance.LoadUserLevelFromSlot(i);
            levelEntries[i] = userLevelEntry;

            // An empty slot hides its number label and uses the new-slot sprite.
            if (userLevelEntry == null)
            {
                buttonInScene.GetComponentInChildren<TextMeshProUGUI>().enabled = false;
                buttonInScene.GetComponentInChildren<Image>().sprite = newSlotSprite;
            }
            else
            {
                buttonInScene.GetComponentInChildren<TextMeshProUGUI>().text = (i + 1).ToString();
            }
            
            if (load)
            {
                buttonInScene.GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    OnButtonClickedLoad(index);
                });
            }
            else
            {
                buttonInScene.GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    OnButtonClickedSave(index);
                });
            }
        }

        horizontalLayout.padding.left = (int)((pageCanvas.sizeDelta.x - buttonPrefab.GetComponent<RectTransform>().sizeDelta.x) / 2.0f);
        horizontalLayout.padding.right = horizontalLayout.padding.left;

        // Recomputes the content width now rather than at the next layout pass.
        GetComponentInChildren<ContentSizeFitter>().SetLayoutHorizontal();
        OnScroll(Vector2.zero);
    }

    public void OnScroll(Vector2 normalizedPos)
    {
        // Half a spacing is added before truncating so the nearest slot wins; e.g. with 5 slots a
        // position of 0.6 gives (0.6 + 0.125) / 0.25 = 2.9, which is slot 2.
        float normalizedXPosition = normalizedPos.x + normalizedDistanceBetweenObjects / 2.0f;

        int index = Mathf.Clamp((int)(normalizedXPosition / normalizedDistanceBetweenObjects), 0, levelEntries.Length - 1);

        if (levelEntries[index] != null)
        {
            headingText.text = levelEntries[index].levelName;
        }
        else
        {
            headingText.text = "Empty";
        }
    }

    private void OnButtonClickedSave(int selectedIndx)
    {
        selectedIndex = selectedIndx;
        // The prompt calls OnConfirmButtonClicked on confirm, whether or not the typed name is
        // used.
        SceneSingleton<LevelNamePrompt>.Instance.Show(OnConfirmButtonClicked);
    }

    public void OnConfirmButtonClicked()
    {
        SceneSingleton<LevelEditorLevelGenerator>.Instance.SaveLevelPlayer(selectedIndex);
        StartRemoveScreenFromStack(true);
    }
    
    private void OnButtonClickedLoad(int selectedIndex)
    {
        // Clicking an empty slot skips loading but still closes the screen.
        if (levelEntries[selectedIndex] != null)
        {
            SceneSingleton<LevelEditorLevelGenerator>.Instance.LoadLevelPlayer(selectedIndex);
        }
        StartRemoveScreenFromStack(true);
    }

    public override void StartRemoveScreenFromStack(bool toRemoveFromStack)
    {
        base.StartRemoveScreenFromStack(toRemoveFromStack);
        ReadyToRemoveScreen();
    }
}
