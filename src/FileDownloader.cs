/*
 * Lists levels uploaded to GameSparks as a horizontal, snapping scroll of buttons and loads the
 * chosen one into the level editor. Start sends the ReqLvls event; on success the returned
 * uploadedData list is stored and LoadScreen builds one button per entry while caching the player
 * and level names. OnScroll maps the scroll position to an entry and shows its names. A click
 * downloads that level by upload id, hands the text to the level generator and pops this screen.
 */
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FileDownloader : BaseUIScreen
{
    [SerializeField]
    private DownloadLevelButton buttonPrefab;

    [SerializeField]
    private ScrollRect scrollRect;
    [SerializeField]
    private RectTransform scrollViewContent;
    [SerializeField]
    private RectTransform pageCanvas;

    [SerializeField]
    private TextMeshProUGUI playerNameText, levelNameText;

    List<GSData> data;
    [SerializeField]
    private string[] playerNamesArray;
    [SerializeField]
    private string[] levelNamesArray;

    private float normalizedDistanceBetweenObjects;

    protected override void Start()
    {
        base.Start();
        GetNewLevels();
    }

    public void LoadScreen()
    {
        HorizontalLayoutGroup horizontalLayout = scrollViewContent.GetComponent<HorizontalLayoutGroup>();
        ScrollRectSnapHelper helper = scrollRect.GetComponent<ScrollRectSnapHelper>();
        helper.NumberOfScreens = data.Count;

        // Example: 5 levels gives a spacing of 0.25. A single level uses a spacing of 1.
        normalizedDistanceBetweenObjects = data.Count > 1 ? 1.0f / (data.Count - 1) : 1.0f;

        playerNamesArray = new string[data.Count];
        levelNamesArray = new string[data.Count];

        for (int i = 0; i < data.Count; i++)
        {
            // Each entry carries playerName at its top level, while levelName and uploadId sit in
            // its nested uploadedData object.
            GSData uploadedData = data[i].GetGSData("uploadedData"); 
            playerNamesArray[i] = data[i].GetString("playerName");
            levelNamesArray[i] = uploadedData.GetString("levelName");

            DownloadLevelButton buttonInScene = Instantiate(buttonPrefab);
            buttonInScene.transform.parent = scrollViewContent.transform;
            buttonInScene.transform.localScale = Vector3.one;

            buttonInScene.Initalize(uploadedData.GetString("uploadId"), OnItemClicked);
        }

        // Half the leftover page width on each side centres the first and last buttons; e.g. a
        // 1080 wide page and a 400 wide button give 340.
        horizontalLayout.padding.left = (int)((pageCanvas.sizeDelta.x - buttonPrefab.GetComponent<RectTransform>().sizeDelta.x) / 2.0f);
        horizontalLayout.padding.right = horizontalLayout.padding.left;

        // Shows the first entry's names before any scrolling happens.
        OnScroll(Vector2.zero);
    }

    void OnItemClicked(string uploadId)
    {
        Singleton<GameSparksManager>.Instance.DownloadLevel(uploadId, LoadLevelInEditor, null);
    }

    public void OnScroll(Vector2 normalizedPos)
    {
        if (playerNamesArray.Length == 0)
            return;

        // Adding half a spacing rounds to the nearest entry: with 5 entries (spacing 0.25), a
        // position of 0.4 gives 0.525 / 0.25 = 2.1, which is index 2.
        float normalizedXPosition = normalizedPos.x + normalizedDistanceBetweenObjects / 2.0f;

        // The index is kept within the arrays; with no data the method returns early.
        int index = Mathf.Clamp((int)(normalizedXPosition / normalizedDistanceBetweenObjects), 0, playerNamesArray.Length - 1);

        if (playerNamesArray[index] != null)
            playerNameText.text = playerNamesArray[index];

        if (levelNamesArray[index] != null)
            levelNameText.text = levelNamesArray[index];
    }

    private void LoadLevelInEditor(string levelText)
    {
        SceneSingleton<LevelEditorLevelGenerator>.Instance.LoadDownloadedLevel(levelText, string.Empty);
        // Passing true pops this screen right away, since the override below calls
        // ReadyToRemoveScreen at once.
        StartRemoveScreenFromStack(true);
    }

    public void GetNewLevels()
    {
        new LogEventRequest().SetEventKey("ReqLvls").Send((response) => {
            if (!response.HasErrors)
            {
                Debug.Log("Received Player Data From GameSparks...");
                data = response.ScriptData.GetGSDataList("uploadedData");
                LoadScreen();
            }
            else
            {
                Debug.Log(response.Errors.JSON);
                Debug.Log("Error Loading Player Data...");
            }
        });
    }

    public override void StartRemoveScreenFromStack(bool toRemoveFromStack)
    {
        // No closing animation here, so the removal completes in the same call.
        base.StartRemoveScreenFromStack(toRemoveFromStack);
        ReadyToRemoveScreen();
    }
}
