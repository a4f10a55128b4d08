/*
 * Drives the level-upload flow. Two EventsManager subscriptions, made in Awake and removed in
 * OnDestroy, track whether the level was completed since its last change. Upload attempts go
 * through NetworkPrompt as LOGIN or ACCESS_ONLINE_CONTENT with afterLogIn as the success event,
 * and POP_UP_generic.level_upload_step advances from 1 to 2 to 3 as login and the level name are
 * confirmed.
 */
using UnityEngine;
using UnityEngine.Events;

public class UploadManager : SceneSingleton<UploadManager>
{
    [SerializeField] private GameObject uploadPrompt;

    [SerializeField] private UnityEvent afterLogIn;

    [SerializeField] private UnityEvent afterName;

    [SerializeField] private LevelNamePrompt prompt;

    [SerializeField] private GameObject levelNotCompletedPrompt;

    /// <summary>
    /// Set by any level-complete event and cleared by any level-change event; it starts false.
    /// </summary>
    private bool levelTested;

    private System.Action LevelUploaded;

    protected override void Awake()
    {
        base.Awake();

        EventsManager.AddListener<OnLevelCompleteEvent>(OnLevelComplete);
        EventsManager.AddListener<OnLevelChangedEvent>(OnLevelChangedEvent);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Removal uses the same method groups as Awake, which compare equal as delegates, so
        // EventsManager finds the stored wrappers.
        EventsManager.RemoveListener<OnLevelCompleteEvent>(OnLevelComplete);
        EventsManager.RemoveListener<OnLevelChangedEvent>(OnLevelChangedEvent);
    }

    private void OnLevelComplete(OnLevelCompleteEvent evt)
    {
        levelTested = true;
    }

    private void OnLevelChangedEvent(OnLevelChangedEvent evt)
    {
        levelTested = false;
    }

    public void LoginSuccess()
    {

    }


    public void check_if_level_name_added()
    {
        print("lv nayme" + SceneSingleton<LevelEditorLevelGenerator>.Instance.GetCurrentLevel().levelName);
        // An empty name opens the name popup instead. A named level goes straight to afterName
        // and, if at step 2, moves to step 3.
        if (string.IsNullOrEmpty(SceneSingleton<LevelEditorLevelGenerator>.Instance.GetCurrentLevel().levelName))
        {
            SceneSingleton<POP_UP_generic>.Instance.create_add_lv_name_popup(2);
        }
        else
        {
            NameEntryComplete();


            if (POP_UP_generic.level_upload_step == 2)
            {
                POP_UP_generic.level_upload_step = 3;
                SceneSingleton<POP_UP_generic>.Instance.start_confirm_level_upload();
                print("DID THIS bubdbc");
            }
            print("DID wef444");
        }
    }

    public void LoginFailed()
    {

    }

    public void NameEntryComplete()
    {
        afterName.Invoke();
    }

    public void NameEntryCancelled()
    {
    }

    public void UploadComplete()
    {
        if (LevelUploaded != null)
        {
            LevelUploaded.Invoke();
        }

        // Cleared after invoking, so each callback added by AttemptUpload runs for one completed
        // upload only.
        LevelUploaded = null;
    }

    public void UploadFailed()
    {
    }

    public void AttemptUpload(System.Action functionToCall)
    {
        // Callbacks accumulate until UploadComplete runs, so repeated attempts queue every
        // callback.
        LevelUploaded += functionToCall;

        AttemptUpload();
    }

    public void AttemptUpload()
    {

        if (!Singleton<GameSparksManager>.Instance.playerLoggedIn)
        {
            SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.LOGIN, afterLogIn, null);
            print("need to login");
        }
        else
        {
            // If already authenticated and connected, ACCESS_ONLINE_CONTENT fires afterLogIn at
            // once, before the step 1 to 2 advance below.
            SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.ACCESS_ONLINE_CONTENT, afterLogIn, null);
            print("already logged in logg");
            if (POP_UP_generic.level_upload_step == 1)
            {
                POP_UP_generic.level_upload_step = 2;
                SceneSingleton<POP_UP_generic>.Instance.start_confirm_level_upload();
            }
            print("POP_UP_generic.user_name_registered = " + POP_UP_generic.user_name_registered);
        }
        print("doing this bit too 6798057");
    }
}
