/*
 * Runs online operations for the scene and shows the busy and network-issue popups around them. A
 * caller passes an operation kind with success and failure UnityEvents to AttemptNetworkOperation.
 * That method stores the events and starts the GameSparksManager request when its checks pass;
 * otherwise it stores the request as retryAction and shows the network popup.
 * OnNetworkIssueResolved replays retryAction. The authentication, upload and download callbacks
 * end in OnNetworkOperationComplete or OnNetworkOperationFailed, which fire the stored events and
 * dismiss the busy popup. Only one set of events and one retry are held at a time, so a new call
 * replaces those of an earlier one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using GameSparks.Api.Requests;
using GameSparks.Core;

public class NetworkPrompt : SceneSingleton<NetworkPrompt>
{
    /// <summary>
    /// Set true after a downloaded level is stored in PlayerPrefs; this class never sets it back to
    /// false.
    /// </summary>
    public static bool level_download_completed = false;

    [SerializeField] private LogInScreen registrationScreen;
    [SerializeField] private GameObject networkBusyScreen;

    [SerializeField] public GameObject manager_explore;

    private UnityEvent onNetworkOperationSuccess;
    private UnityEvent onNetworkOperationFailed;

    private NETWORK_OPERATIONS attemptedOperation;

    /// <summary>
    /// The request to replay after the network popup. Each deferred or failed attempt overwrites
    /// it, and nothing clears it.
    /// </summary>
    private System.Action retryAction;

    private string uploadLevelName;
    private int[] uploadLevelArray;

    /// <summary>
    /// Holds the id passed with DOWNLOAD_LEVEL; AttemptLevelDownload sends it.
    /// </summary>
    private string uploadId;

    protected override void Awake()
    {
        base.Awake();

        // Upload responses are subscribed once here. Authentication responses, by contrast, are
        // subscribed per attempt.
        Singleton<GameSparksManager>.Instance.onUploadCompleteResponse += OnUploadResponse;
    }

    /// <summary>
    /// The events are stored before branching, so any later response fires the events of the most
    /// recent call. extraData is read only by UPLOAD (name, then int array) and DOWNLOAD_LEVEL
    /// (id).
    /// </summary>
    public void AttemptNetworkOperation(NETWORK_OPERATIONS type, UnityEvent onSuccessAction, UnityEvent onFailAction, params object [] extraData)
    {
        attemptedOperation = type;
        onNetworkOperationSuccess = onSuccessAction;
        onNetworkOperationFailed = onFailAction;

        switch (type)
        {
            case NETWORK_OPERATIONS.LOGIN:
                // Any earlier subscription is removed first, so repeated LOGIN calls hear each
                // response once.
                Singleton<GameSparksManager>.Instance.onAuthenticationResponse -= OnAuthenticationResponse;
                Singleton<GameSparksManager>.Instance.onAuthenticationResponse += OnAuthenticationResponse;
                // Without a stored account the add-user popup opens and no request is made. The
                // stored events then wait for the registration path, OnRegistrationSuccessful or
                // OnUserCancellRegistration.
                if (Singleton<GameSparksManager>.Instance.DoesPlayerHavePlayerAccount())
                {
                    if (Singleton<GameSparksManager>.Instance.CheckLocalConnection())
                    {
                        
                        Singleton<GameSparksManager>.Instance.LogPlayerIn();
                        show_loading_popup();
                    }
                    else
                    {
                        // The method group is stored, not called. OnNetworkIssueResolved invokes
                        // it once the retry button finds a connection.
                        retryAction = Singleton<GameSparksManager>.Instance.LogPlayerIn;
                        ShowNetworkIssueScreen();
                    }
                }
                else
                {
                    SceneSingleton<POP_UP_generic>.Instance.create_add_user_popup(false);
                }
                break;
            case NETWORK_OPERATIONS.ACCESS_ONLINE_CONTENT:
                // When already authenticated and connected, no request is made and success fires
                // at once. This skips the follow-ups in OnNetworkOperationComplete and does not
                // dismiss the busy popup.
                if (Singleton<GameSparksManager>.Instance.DeviceAuthenticatedToOnlineServices && Singleton<GameSparksManager>.Instance.CheckLocalConnection())
                {
                    if (onNetworkOperationSuccess != null)
                    {
                        onNetworkOperationSuccess.Invoke();
                    }
                }
                else
                {
                    // Otherwise it logs in again with the same subscribe-then-request steps as
                    // LOGIN, and success arrives through OnAuthenticationResponse.
                    Singleton<GameSparksManager>.Instance.onAuthenticationResponse -= OnAuthenticationResponse;
                    Singleton<GameSparksManager>.Instance.onAuthenticationResponse += OnAuthenticationResponse;
                    if (Singleton<GameSparksManager>.Instance.CheckLocalConnection())
                    {
                        Singleton<GameSparksManager>.Instance.LogPlayerIn();
                        show_loading_popup();
                    }
                    else
                    {
                        retryAction = Singleton<GameSparksManager>.Instance.LogPlayerIn;
                        ShowNetworkIssueScreen();
                    }
                }
                break;
            case NETWORK_OPERATIONS.UPLOAD:
                // The casts throw if the caller passes the extra data in another order or with
                // other types. They are stored before the connection check so that a retry through
                // UploadData uses them.
                uploadLevelArray = (int[])extraData[1];
                uploadLevelName = (string)extraData[0];
                if (Singleton<GameSparksManager>.Instance.DeviceAuthenticatedToOnlineServices && Singleton<GameSparksManager>.Instance.CheckLocalConnection())
                {
                    // UploadData shows the busy popup itself, which is why this branch doesn't.
                    UploadData();
                }
                else
                {
                    retryAction = UploadData;
                    ShowNetworkIssueScreen();
                }
                break;
            // This and the following list branches share one pattern: run the request and show the
            // busy popup, or store the same method as retryAction.
            case NETWORK_OPERATIONS.DOWNLOAD_ALL_LEVELS:
                if (Singleton<GameSparksManager>.Instance.DeviceAuthenticatedToOnlineServices && Singleton<GameSparksManager>.Instance.CheckLocalConnection())
                {
                    OnAttemptAllLevelDownloads();
                    show_loading_popup();
                }
                else
                {
                    retryAction = OnAttemptAllLevelDownloads;
                    ShowNetworkIssueScreen();
                }
                break;

            case NETWORK_OPERATIONS.DOWNLOAD_MY_LEVELS:
                if (Singleton<GameSparksManager>.Instance.DeviceAuthenticatedToOnlineServices && Singleton<GameSparksManager>.Instance.CheckLocalConnection())
                {
                    OnAttemptMYLevelDownloads();
                    show_loading_popup();
                }
                else
                {
                    retryAction = OnAttemptMYLevelDownloads;
                    ShowNetworkIssueScreen();
                }
                break;

            case NETWORK_OPERATIONS.DOWNLOAD_SEARCH_LEVEL_NAMES:
                if (Singleton<GameSparksManager>.Instance.DeviceAuthenticatedToOnlineServices && Singleton<GameSparksManager>.Instance.CheckLocalConnection())
                {
                    OnAttemptSEARCH_LEVELLevelDownloads();
                    show_loading_popup();
                }
                else
                {
                    retryAction = OnAttemptSEARCH_LEVELLevelDownloads;
                    ShowNetworkIssueScreen();
                }
                break;

            case NETWORK_OPERATIONS.DOWNLOAD_SEARCH_CREATOR_NAMES:
                if (Singleton<GameSparksManager>.Instance.DeviceAuthenticatedToOnlineServices && Singleton<GameSparksManager>.Instance.CheckLocalConnection())
                {
                    OnAttemptSEARCH_CREATORLevelDownloads();
                    show_loading_popup();
                }
                else
                {
                    retryAction = OnAttemptSEARCH_CREATORLevelDownloads;
                    ShowNetworkIssueScreen();
                }
                break;

                case NETWORK_OPERATIONS.FIND_REPORTED_LEVELS:
                if (Singleton<GameSparksManager>.Instance.DeviceAuthenticatedToOnlineServices && Singleton<GameSparksManager>.Instance.CheckLocalConnection())
                {
                    OnAttemptSEARCH_REPORTED_LevelDownloads();
                    show_loading_popup();
                }
                else
                {
                    retryAction = OnAttemptSEARCH_REPORTED_LevelDownloads;
                    ShowNetworkIssueScreen();
                }
                break;

                case NETWORK_OPERATIONS.DOWNLOAD_LEVEL:
                // The id is stored before the check so a retry downloads the same level.
                uploadId = (string)extraData[0];
                if (Singleton<GameSparksManager>.Instance.DeviceAuthenticatedToOnlineServices && Singleton<GameSparksManager>.Instance.CheckLocalConnection())
                {
                    AttemptLevelDownload();
                    show_loading_popup();
                }
                else
                {
                    retryAction = AttemptLevelDownload;
                    ShowNetworkIssueScreen();
                }
                break;
        }
    }

    
    public void OnUserSubmitRegistration()
    {
        show_loading_popup();
    }

    /// <summary>
    /// Closes the busy popup and fires the pending success event. If an upload was waiting at step
    /// 1, it moves to step 2 and reopens the upload confirmation.
    /// </summary>
    public void OnRegistrationSuccessful()
    {
        hide_loading_popup();
        OnNetworkOperationComplete();


        print("login success");
        POP_UP_generic.user_name_registered = true;
        if (POP_UP_generic.level_upload_step == 1)
        {
            POP_UP_generic.level_upload_step = 2;
            SceneSingleton<POP_UP_generic>.Instance.start_confirm_level_upload();
        }
    }

    /// <summary>
    /// The retry is stored first so a timeout popup can replay it. Only a timeout under "error" or
    /// a taken USERNAME opens a popup. Any other error just closes the busy popup, and the
    /// operation's events are not fired.
    /// </summary>
    public void OnRegistrationProblem(GSData errors, System.Action retry)
    {
        retryAction = retry;

        if (errors.ContainsKey("error"))
        {
            string s = errors.GetString("error");
            if (s.Equals("timeout", System.StringComparison.OrdinalIgnoreCase))
            {
                ShowNetworkIssueScreen();
            }
        }
        else
        {
            if (errors.ContainsKey("USERNAME"))
            {
                string s = errors.GetString("USERNAME");
                if (s.Equals("taken", System.StringComparison.OrdinalIgnoreCase))
                {
                    SceneSingleton<POP_UP_generic>.Instance.create_add_user_popup(true);
                }
            }
        }

        hide_loading_popup();
    }

    public void OnUserCancellRegistration()
    {
        OnNetworkOperationFailed();
    }

    public void ShowNetworkIssueScreen()
    {
        SceneSingleton<POP_UP_generic>.Instance.create_network_refesh_popup();
        hide_loading_popup();
    }

    /// <summary>
    /// Replays the stored request and then shows the busy popup; with no retryAction the busy popup
    /// still shows.
    /// </summary>
    public void OnNetworkIssueResolved()
    {
        if (retryAction != null)
        {
            retryAction.Invoke();
        }

        show_loading_popup();
    }

    /// <summary>
    /// Only ACCESS_ONLINE_CONTENT reports failure when the user gives up; for other kinds the
    /// failure event isn't fired.
    /// </summary>
    public void OnNetworkIssueUnresolved()
    {
        if (attemptedOperation == NETWORK_OPERATIONS.ACCESS_ONLINE_CONTENT)
        {
            OnNetworkOperationFailed();
        }
    }

    public void OnAuthenticationResponse(bool success, string response, GSData errors)
    {
        // A failed login is treated as a network issue, whatever the errors contain.
        if (success)
        {
            OnNetworkOperationComplete();


        }
        else
        {
            // The retry subscribes again, since the subscription is removed below.
            retryAction = delegate
            {
                Singleton<GameSparksManager>.Instance.onAuthenticationResponse += OnAuthenticationResponse;
                Singleton<GameSparksManager>.Instance.LogPlayerIn();
            };
            ShowNetworkIssueScreen();
        }

        // Unsubscribing after every response means a later LOGIN or retry has to subscribe again.
        Singleton<GameSparksManager>.Instance.onAuthenticationResponse -= OnAuthenticationResponse;
    }



    /// <summary>
    /// Sends the name and array stored by the last UPLOAD call; the response comes back through
    /// OnUploadResponse.
    /// </summary>
    private void UploadData()
    {
        Singleton<GameSparksManager>.Instance.UploadLevel(uploadLevelName, uploadLevelArray);
        show_loading_popup();
    }

    /// <summary>
    /// Any failed upload is retried with the same stored level data.
    /// </summary>
    public void OnUploadResponse(bool success, string response, GSData errors)
    {
        if (success)
        {
            OnNetworkOperationComplete();
        }
        else
        {
            retryAction = UploadData;
            ShowNetworkIssueScreen();
        }
    }

    /// <summary>
    /// Each list request hands OnNetworkOperationComplete and OnNetworkOperationFailed to
    /// GameSparksManager as callbacks, so a failure ends the operation instead of offering a retry.
    /// </summary>
    public void OnAttemptAllLevelDownloads()
    {
        Singleton<GameSparksManager>.Instance.GetLevels(OnNetworkOperationComplete, OnNetworkOperationFailed);
    }

    public void OnAttemptMYLevelDownloads()
    {
        Singleton<GameSparksManager>.Instance.Get_my_Levels(OnNetworkOperationComplete, OnNetworkOperationFailed);
    }

    public void OnAttemptSEARCH_LEVELLevelDownloads()
    {
        Singleton<GameSparksManager>.Instance.Get_Searched_Level_Names(OnNetworkOperationComplete, OnNetworkOperationFailed);
    }

    public void OnAttemptSEARCH_CREATORLevelDownloads()
    {
        Singleton<GameSparksManager>.Instance.Get_Searched_Creator_Names(OnNetworkOperationComplete, OnNetworkOperationFailed);
    }

    public void OnAttemptSEARCH_REPORTED_LevelDownloads()
    {
        Singleton<GameSparksManager>.Instance.Get_Reported_Levels(OnNetworkOperationComplete, OnNetworkOperationFailed);
    }

    private void AttemptLevelDownload()
    {
        Singleton<GameSparksManager>.Instance.DownloadLevel(uploadId, OnDownloadComplete, OnDownloadFailed);
    }
    
    /// <summary>
    /// The text is saved under one fixed PlayerPrefs key, so each download replaces the previous
    /// one. The flag is set after the success event has fired.
    /// </summary>
    private void OnDownloadComplete(string downloadText)
    {
        PlayerPrefs.SetString("ONLINE_LEVEL_KEY", downloadText);
        OnNetworkOperationComplete();
        level_download_completed = true;
    }

    /// <summary>
    /// Unlike the list failures, a failed single-level download logs the error and offers a retry
    /// of the same id.
    /// </summary>
    private void OnDownloadFailed(string error)
    {
        Debug.LogError(error);
        retryAction = AttemptLevelDownload;
        ShowNetworkIssueScreen();
    }

    public void DismissScreen()
    {
        hide_loading_popup();
    }

    /// <summary>
    /// first_pop_up_onscreen is raised only when the busy screen goes from inactive to active, so
    /// repeated calls count once.
    /// </summary>
    private void show_loading_popup()
    {
        if (networkBusyScreen.activeSelf == false)
        {
            POP_UP_generic.first_pop_up_onscreen += 1;
        }
        networkBusyScreen.SetActive(true);
        SceneSingleton<network_busy_popup>.Instance.show_network_busy();
    }

    /// <summary>
    /// While the screen object is active, this lowers the popup count and hides the popup through
    /// network_busy_popup. Only disable_loading_popup deactivates the object.
    /// </summary>
    private void hide_loading_popup()
    {
        if (networkBusyScreen.activeSelf == true)
        {
            POP_UP_generic.first_pop_up_onscreen -= 1;
            SceneSingleton<network_busy_popup>.Instance.hide_network_busy();
        }
    }

    public void disable_loading_popup()
    {
        networkBusyScreen.SetActive(false);
    }

    /// <summary>
    /// Fires the success event, then runs a follow-up chosen by
    /// GameSparksManager.first_time_connecting_action_index and resets the index to 0, so each
    /// follow-up runs once. Follow-ups run only when a success event was supplied, and the busy
    /// popup is dismissed either way.
    /// </summary>
    private void OnNetworkOperationComplete()
    {
        if (onNetworkOperationSuccess != null)
        {
            onNetworkOperationSuccess.Invoke();

            print("++++++++NETWORK STUFF COMPLETED = ");

            // The checks are separate ifs, but each branch resets the index to 0, so at most one
            // follow-up runs per call.
            if (GameSparksManager.first_time_connecting_action_index == 1)
            {
                SceneSingleton<Transition_Manager>.Instance.transition_started(3, 0);
                SceneSingleton<AUDIO_UI_play_controller>.Instance.play_submenu_drone_sound_sound(2, true);
                ResourcesSingleton<SaveDataManager>.Instance.num_explore_button_pressed_add_one();
                GameSparksManager.first_time_connecting_action_index = 0;
            }
            if (GameSparksManager.first_time_connecting_action_index == 2)
            {
                POP_UP_generic.level_upload_step = 1;
                SceneSingleton<POP_UP_generic>.Instance.start_confirm_level_upload();
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.EDITOR_upload);
                GameSparksManager.first_time_connecting_action_index = 0;
            }
            if (GameSparksManager.first_time_connecting_action_index == 3)
            {
                SceneSingleton<Transition_Manager>.Instance.transition_started(7, 0);
                SceneSingleton<AUDIO_UI_play_controller>.Instance.play_submenu_drone_sound_sound(6, true);
                GameSparksManager.first_time_connecting_action_index = 0;
            }
        }

        DismissScreen();
    }

    /// <summary>
    /// Fires the failure event if one was supplied, then dismisses the busy popup. UploadManager
    /// passes null here for its operations, so their failures only dismiss.
    /// </summary>
    private void OnNetworkOperationFailed()
    {
        if (onNetworkOperationFailed != null)
        {
            onNetworkOperationFailed.Invoke();
        }

        DismissScreen();

        print("++++++++NETWORK STUFF FAILED = ");
    }
}
