/*
 * Base for a screen held on the ScreenStackManager stack: Start registers it, and closing takes
 * two steps. A start call marks the screen as leaving and records whether it should be popped. A
 * later ReadyToRemoveScreen then either pops it from the stack, which unloads its scene, or hides
 * it a frame later, and after that fires OnScreenClose. The removingScreen flag makes repeated
 * start calls do nothing until ReadyToRemoveScreen clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class BaseUIScreen : MonoBehaviour
{
    protected bool remove = false;
    bool removingScreen = false;

    [SerializeField]
    private UnityEvent OnScreenClose;
    private UnityAction actionAddedAtRuntime;

    protected virtual void Awake()
    {
    }

    protected virtual void Start()
    {
        Singleton<ScreenStackManager>.Instance.AddScreen(this);
    }

    public virtual void CloseScreen()
    {
        
    }

    public virtual void OnScreenOpened()
    {
        
    }

    public virtual void OnScreenRemovedFromStack()
    {
        // Unloads the whole scene this screen lives in, not just its GameObject.
        SceneManager.UnloadSceneAsync(gameObject.scene);
    }

    public virtual void OnScreenReenabled()
    {
        gameObject.SetActive(true);
    }

    public virtual void StartRemoveScreenFromStack(bool toRemoveFromStack)
    {
        if (!removingScreen)
        {
            removingScreen = true;
            remove = toRemoveFromStack;
        }
    }

    public virtual void StartTransitionToNewScene(string screenName)
    {
        if(!removingScreen)
        {
            EventsManager.Raise(new StartTransitionToScreenEvent(screenName));
            remove = false;
            removingScreen = true;
        }
    }

    public virtual void StartTransitionToNewScene(string screenName, UnityAction functionToCallOnScreenRemoved)
    {
        if (!removingScreen)
        {
            StartTransitionToNewScene(screenName);
            // The listener is removed again right after the next OnScreenClose invoke, so it fires
            // for this one transition only.
            OnScreenClose.AddListener(functionToCallOnScreenRemoved);
            actionAddedAtRuntime = functionToCallOnScreenRemoved;
        }
    }

    public virtual void ReadyToRemoveScreen()
    {
        removingScreen = false;
        if (remove)
            Singleton<ScreenStackManager>.Instance.RemoveScreen();
        else
            StartCoroutine(TurnOffFrameLate());

        if (OnScreenClose != null)
            OnScreenClose.Invoke();

        if (actionAddedAtRuntime != null)
            OnScreenClose.RemoveListener(actionAddedAtRuntime);
    }

    IEnumerator TurnOffFrameLate()
    {
        yield return null;
        gameObject.SetActive(false);
    }
}
