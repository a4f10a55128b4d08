/*
 * Routes footer presses to screens through ScreenStackManager. Each press records its target
 * OpenScene in active and requests the screen with a callback, and when the current screen closes,
 * OnScreenClosed opens the scene in active. Online and Profile presses first go through
 * NetworkPrompt and only request the screen on success. Settings chooses an admin or public screen
 * name, and Editor uses its own callback that also unloads UILevelGeneration.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class FooterButtons : MonoBehaviour
{
    [SerializeField] private OpenScene settingsScene;
    [SerializeField] private OpenScene editorScene;
    [SerializeField] private OpenScene onlineScene;
    [SerializeField] private OpenScene shopScene;
    [SerializeField] private OpenScene profileScene;
    [SerializeField] private OpenScene iapScene;

    [SerializeField] private string settingsScreenPublic = "SettingsPublic";
    [SerializeField] private string settingsScreenDev = "Settings";
    /// <summary>
    /// Shared by all callbacks, so a later press replaces the target before an earlier request's
    /// callback runs.
    /// </summary>
    private OpenScene active;
    public void OnSettingsPressed()
    {
        // GlobalSettings.IS_ADMIN selects the "Settings" screen, otherwise "SettingsPublic".
        string targetScreen = GlobalSettings.IS_ADMIN ? settingsScreenDev : settingsScreenPublic;
        // Written into the OpenScene so that OnScreenClosed loads the same screen that was
        // requested.
        settingsScene.SceneToLoad = targetScreen;

        active = settingsScene;
        Singleton<ScreenStackManager>.Instance.OnNewSceneRequested(targetScreen,OnScreenClosed);
    }

    public void OnEditorPressed()
    {
        // Does not touch active, because OnScreenClosedForEditor opens editorScene itself.
        Singleton<ScreenStackManager>.Instance.OnNewSceneRequested(editorScene.SceneToLoad, OnScreenClosedForEditor);
    }

    private void OnScreenClosedForEditor()
    {
        editorScene.OpenNewScene();

        SceneSingleton<UILevelGeneration>.Instance.Unload();
    }
    public void OnOnlinePressed()
    {
        UnityEvent onLoginSuccessful = new UnityEvent();
        onLoginSuccessful.AddListener(OnLoggedInSuccessfully);

        UnityEvent onLoginFailed = new UnityEvent();
        onLoginFailed.AddListener(OnLogInFailed);
        // Set before the network attempt because OnLoggedInSuccessfully reads active to choose the
        // screen.
        active = onlineScene;
        SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.ACCESS_ONLINE_CONTENT,onLoginSuccessful,onLoginFailed);
    }
    private void OnLoggedInSuccessfully()
    {
        Singleton<ScreenStackManager>.Instance.OnNewSceneRequested(active.SceneToLoad, OnScreenClosed);
    }
    private void OnLogInFailed()
    {
        Debug.Log("Log In Failed");
    }
    public void OnScreenClosed()
    {
        active.OpenNewScene();
    }


    public void OnLeaderboardPressed()
    {
    }

    public void OnProfilePressed()
    {
        UnityEvent onLoginSuccessful = new UnityEvent();
        onLoginSuccessful.AddListener(OnLoggedInSuccessfully);

        UnityEvent onLoginFailed = new UnityEvent();
        onLoginFailed.AddListener(OnLogInFailed);
        // Both online and profile presses reuse OnLoggedInSuccessfully, which opens whichever
        // scene is in active.
        active = profileScene;
        SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.LOGIN,onLoginSuccessful,onLoginFailed);

    }
    public void OnShopPressed()
    {
        active = shopScene;

        Singleton<ScreenStackManager>.Instance.OnNewSceneRequested(shopScene.SceneToLoad, OnScreenClosed);
    }

    public void OnIAPPressed()
    {
        active = iapScene;

        Singleton<ScreenStackManager>.Instance.OnNewSceneRequested(iapScene.SceneToLoad, OnScreenClosed);
    }
}
