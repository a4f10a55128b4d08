/*
 * Collects a level name from text entry and, on confirm, optionally applies it to the level
 * generator before running the callbacks given to Show. Callbacks build up across Show calls until
 * a confirm runs each of them once and clears them.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class LevelNamePrompt : SceneSingleton<LevelNamePrompt>
{
    Action onNameComplete;
    string currentName;

    protected override void Awake()
    {
    }

    public void Show()
    {
    }

    public void Show(Action onNameCompleteCallback)
    {
        onNameComplete += onNameCompleteCallback;
        Show();
    }

    public void OnConfirmPressed(bool useName)
    {
        if(useName)
            SceneSingleton<LevelEditorLevelGenerator>.Instance.SetCurrentLevelName(currentName);
        if (onNameComplete != null)
            onNameComplete();
        onNameComplete = null;
    }

    public void OnCancelPressed()
    {
    }


    public void OnTextEntryUpdated(string newText)
    {
        currentName = newText;
    }
}
