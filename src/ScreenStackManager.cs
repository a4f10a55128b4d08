/*
 * Keeps the open UI screens as a stack in a list, with the active screen last. Adding a screen
 * tells the previous top screen to close and opens the new one. Removing pops the top, unloads its
 * scene and re-enables the screen beneath. Back navigation waits until the end of the frame,
 * announces the screen behind, then asks the top screen to remove itself, and that screen's
 * ReadyToRemoveScreen later calls RemoveScreen.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class ScreenStackManager : Singleton<ScreenStackManager>
{
    List<BaseUIScreen> screensInList = new List<BaseUIScreen>();

    public BaseUIScreen GetActiveScreen()
    {
        if (screensInList.Count > 0)
        {
            return screensInList[screensInList.Count - 1];
        }
        return null;
    }

    public BaseUIScreen GetScreenBehindActive()
    {
        if (screensInList.Count > 1)
        {
            return screensInList[screensInList.Count - 2];
        }
        return null;
    }

    public void AddScreen(BaseUIScreen uiScreen)
    {
        if (screensInList.Count > 0)
        {
            screensInList[screensInList.Count - 1].CloseScreen();
        }
        screensInList.Add(uiScreen);
        uiScreen.OnScreenOpened();
    }

    /// <summary>
    /// Destroys each screen's GameObject and then clears the list.
    /// </summary>
    public void ResetStack()
    {
        // Each screen unloads its scene through OnScreenRemovedFromStack before its object is
        // destroyed.
        for (int i = 0; i < screensInList.Count; i++)
        {
            screensInList[i].OnScreenRemovedFromStack();
            Destroy(screensInList[i].gameObject);
        }
        screensInList.Clear();
    }

    public void RemoveScreen()
    {
        // Needs at least two screens, because the new top is re-enabled after the pop.
        BaseUIScreen screen = screensInList[screensInList.Count - 1];
        screen.OnScreenRemovedFromStack();
        screensInList.RemoveAt(screensInList.Count - 1);
        screensInList[screensInList.Count - 1].OnScreenReenabled();
    }

    public void OnBackButtonPressed()
    {
        StartCoroutine(RemoveAtEndOfFrame());
    }


    public void OnNewSceneRequested(string newSceneName, UnityAction actionToCallWhenScreenRemoved)
    {
        screensInList[screensInList.Count - 1].StartTransitionToNewScene(newSceneName, actionToCallWhenScreenRemoved);
    }

    IEnumerator RemoveAtEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
        // With one screen or none left, back does nothing.
        if (screensInList.Count > 1)
        {
            EventsManager.Raise(new StartTransitionToScreenEvent(screensInList[screensInList.Count - 2].gameObject.scene.name));
            screensInList[screensInList.Count - 1].StartRemoveScreenFromStack(true);
        }
    }
}
