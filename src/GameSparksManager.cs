/*
 * Connects the game to the GameSparks backend: it signs the player in, uploads and downloads level
 * files, and fetches and caches the level lists shown in the explore screens. Sign-in starts when
 * the service reports itself available. A saved, encrypted player name leads to account
 * authentication; otherwise the device is authenticated, and the first success instantiates the
 * explore manager prefab. Level lists are requested as log events whose script data is stored per
 * ONLINE_LEVEL_MODE in onlineLevelData, and coroutines poll LevelDownloadStatus objects until each
 * reply arrives. Rating, play counts, reports, deletion and moderation all send the upload ID last
 * stored in PlayerPrefs under ONLINE_LEVEL_UPLOAD_ID.
 */
using UnityEngine;
using System.IO;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Api.Messages;
using GameSparks.Core;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

using UnityEngine.Advertisements;


/// <summary>
/// Accessed through Singleton&lt;GameSparksManager&gt;.Instance, as OnAuthenticationResponse itself
/// does. The fields below hold the state shared between the request senders and their asynchronous
/// callbacks.
/// </summary>
public class GameSparksManager : Singleton<GameSparksManager> {
    /// <summary>
    /// Callback shape for registration, authentication and upload results: a success flag, the
    /// error JSON or an empty string on success, and the raw error data, which the file-upload step
    /// passes as null.
    /// </summary>
    public delegate void OnNetworkResponse(bool success, string response, GSData errors);
    /// <summary>
    /// Each callback is optional and checked for null before it is invoked. The two login callbacks
    /// fire after this class has updated its own login state.
    /// </summary>
    public OnNetworkResponse onRegistrationResponse, onAuthenticationResponse,onUploadCompleteResponse;

    /// <summary>
    /// Prefab instantiated once, on the first successful device or account authentication, guarded
    /// by the static explore_manager_loaded flag.
    /// </summary>
    public GameObject manager_explore;

    /// <summary>
    /// Backend user ID from the latest successful registration or authentication. It is sent as the
    /// player_ID attribute when requesting the player's own levels, and it is null until one of
    /// those replies succeeds.
    /// </summary>
    private string player_ID;
    public static int first_time_connecting_action_index;
    /// <summary>
    /// Set only when all six explore sections download, and compared with refreshCutoffInMinutes by
    /// NeedToUpdateLevels. Its default, DateTime.MinValue, makes the elapsed time huge, so the time
    /// test passes before the first full download.
    /// </summary>
    private DateTime lastDownloadedTime;

    //concurrent async requests handling
    private static string[] EVENT_SHORT_CODES = { "NewLvls", "TopLvls", "RandLvls", "TrendLvls","Search_for_my_levels","Search_for_LIVE","Search_for_level_name","Search_for_creator_name","Search_for_reported" };
    /// <summary>
    /// Parallel to EVENT_SHORT_CODES: the reply to event i carries its level list under script data
    /// key i. RefreshLevels uses the first six entries, and the single-section refresh methods use
    /// indexes 4, 6, 7 and 8.
    /// </summary>
    private static string[] SCRIPT_DATA_KEYS  = { "newLevels", "topLevels", "randomLevels", "trendingLevels","search_my_levels","live_levels","search_levels","search_names","reported_names"};
    /// <summary>
    /// Nine cached level lists indexed by (int)ONLINE_LEVEL_MODE, created in start_GameSparks, so
    /// anything that indexes the cache needs that call to have run. A slot stays null until its
    /// first successful download, and a failed download leaves the previous list in place.
    /// </summary>
    private List<GSData>[] onlineLevelData;

    [HideInInspector]
    public bool playerLoggedIn = false;
    [HideInInspector]
    public string playerName;

    public bool deviceLoggedIn = false;
    /// <summary>
    /// True once either device or account authentication has succeeded; ResetAuthentication clears
    /// both flags.
    /// </summary>
    public bool DeviceAuthenticatedToOnlineServices { get { return deviceLoggedIn || playerLoggedIn; } }

    [SerializeField]
    private int refreshCutoffInMinutes = 10;

    /// <summary>
    /// Event keys for the single-level actions below. Each is sent with the current level's upload
    /// ID, except LVL_NUM_SHORTCODE, which carries no attributes.
    /// </summary>
    private const string RATE_SHORTCODE = "RateEvt";
    private const string LVL_NUM_SHORTCODE = "ReqLvlNum";
    private const string TIMES_PLAYED_SHORTCODE = "times_plyd";
    private const string TIMES_STARTED_SHORTCODE = "times_started";
    private const string SET_TO_DELETE ="set_to_delete";
    private const string REPORT_LEVEL = "report_level";
    /// <summary>
    /// RefreshLevels requests only the first six entries of the short code arrays; the remaining
    /// entries are fetched by their own refresh methods.
    /// </summary>
    private int number_explore_sections = 6;
    /// <summary>
    /// Static, so it keeps its value across scene loads and stops a later authentication from
    /// instantiating a second explore manager.
    /// </summary>
    public static bool explore_manager_loaded = false; 
    private void Awake()
    {
        // GameSparks startup is wired here only when SaveDataManager reports that the first
        // connection has happened. Otherwise start_GameSparks has to be called explicitly before
        // any level list is requested.
        if (SaveDataManager.first_time_connected_to_GS == true)
        {
            start_GameSparks();
        }
        print("GS manager awake");
    }

    /// <summary>
    /// Creator names sent with the friends search. Index 0 holds a single searched name, and friend
    /// slot i is copied to index i + 1. start_GameSparks fills indexes 0 to 10 with empty strings,
    /// while index 11 keeps its default null.
    /// </summary>
    public string[] search_creator_name_ = new string[12];
    private string search_level_name = string.Empty;

    /// <summary>
    /// Prepares the search state, creates an empty level cache and subscribes to upload-complete
    /// messages and to service availability. Each call adds one more subscription to both events
    /// and replaces the cache with empty slots.
    /// </summary>
    public void start_GameSparks()
    {
        search_creator_name_[0] = string.Empty;
        search_creator_name_[1] = string.Empty;
        search_creator_name_[2] = string.Empty;
        search_creator_name_[3] = string.Empty;
        search_creator_name_[4] = string.Empty;
        search_creator_name_[5] = string.Empty;
        search_creator_name_[6] = string.Empty;
        search_creator_name_[7] = string.Empty;
        search_creator_name_[8] = string.Empty;
        search_creator_name_[9] = string.Empty;
        search_creator_name_[10] = string.Empty;

        UploadCompleteMessage.Listener += GetUploadMessage;
        onlineLevelData = new List<GSData>[9];
        // Sign-in is driven from GsServiceHandler once the SDK reports availability, not from this
        // method.
        GS.GameSparksAvailable += GsServiceHandler;
        print("EXPLORE PRESSED 3");
    }

    private void GsServiceHandler(bool available)
    {
        print("EXPLORE PRESSED 4");
        // Runs on every availability change. Each return of availability starts a fresh sign-in
        // through LogPlayerIn; a loss is only logged, and the login flags are left as they were.
        if (!available)
        {
            Debug.LogError("gs service connection lost");
        }
        else
        {
            LogPlayerIn();
        }
    }
    
    private void OnApplicationPause(bool pause)
    {
        if(!pause)//returning
            if(deviceLoggedIn)
            {
            }
    }

    public void LogPlayerIn()
    {
        // A saved name file means a registered account: its decrypted contents are sent as the
        // user name, with an empty password. Without the file the device is authenticated instead,
        // which is also the path taken after ResetAuthentication deletes the file.
        if (File.Exists(PlayerSaveDirectory()))
        {
            AuthenticatePlayerRequest(EncryptionHelper.Decrypt(File.ReadAllText(PlayerSaveDirectory())), string.Empty);
        }else
            OnDeviceAuthenticationRequest();
    }

    public bool DoesPlayerHavePlayerAccount()
    {
        // Uses the same file test as LogPlayerIn, so true means the next sign-in will use account
        // authentication.
        return File.Exists(PlayerSaveDirectory());
    }

    public void RegisterNewPlayer(string userName, string password)
    {
        Debug.Log("Registering Player");
        // Display name and user name are both set to userName. The reply arrives in
        // OnRegistrationResponse, which saves the name for later sign-ins.
        new RegistrationRequest()
        .SetDisplayName(userName)
        .SetPassword(password)
        .SetUserName(userName)
        .Send(OnRegistrationResponse);
    }

    string PlayerSaveDirectory()
    {
        // Both sign-in paths and ResetAuthentication key off this one file.
        return Application.persistentDataPath + "/playerName.txt";
    }

    public bool NeedToUpdateLevels()
    {
        // True while any of the nine cached lists is null or the last full download is older than
        // the cutoff. Example: with a 10 minute cutoff and a download 11 minutes ago, 11 > 10
        // returns true, while exactly 10 minutes returns false. The cache has to exist already, so
        // start_GameSparks must have run.
        for (int i = 0; i < onlineLevelData.Length; i++)
            if (onlineLevelData[i] == null)
                return true;

        if ((DateTime.Now - lastDownloadedTime).TotalMinutes > refreshCutoffInMinutes)
            return true;

        return false;
    }

    public void GetLevels(Action onDownloadSuccess, Action onDownloadFail)
    {
        // Runs the download as a coroutine on this MonoBehaviour, so the callbacks fire on a later
        // frame, once every reply has arrived or one has failed.
        StartCoroutine(RefreshLevels(onDownloadSuccess, onDownloadFail));
    }

    IEnumerator RefreshLevels(Action onDownloadSuccess, Action onDownloadFail)
    {
        //create objects to track responses && send requests
        LevelDownloadStatus[] statusObjects = new LevelDownloadStatus[number_explore_sections];
        for (int i = 0; i < statusObjects.Length; i++)
            statusObjects[i] = new LevelDownloadStatus();

        // All six requests are sent before any reply is awaited, so they run concurrently. Section
        // i uses event i, script key i and mode (ONLINE_LEVEL_MODE)i.
        for (int i = 0; i < number_explore_sections; i++)
            RequestLevels(EVENT_SHORT_CODES[i], SCRIPT_DATA_KEYS[i], (ONLINE_LEVEL_MODE)i, statusObjects[i]);

        //check for responses
        for (int i = 0; i < statusObjects.Length; i++)
        {
            // Replies are checked in section order. The first failed section calls onDownloadFail
            // once and ends the coroutine, so lastDownloadedTime is not updated, although later
            // sections may still arrive and fill their cache slots.
            while (!statusObjects[i].completed)
                yield return null;
            if (!statusObjects[i].success)
            {
                if (onDownloadFail != null)
                    onDownloadFail();
                yield break;
            }
        }

        // Reached only when all six sections succeeded, and it restarts the freshness window.
        lastDownloadedTime = DateTime.Now;

        onDownloadSuccess();
    }

    public void Get_my_Levels(Action onDownloadSuccess, Action onDownloadFail)
    {
        StartCoroutine(Refresh_my_Levels(onDownloadSuccess, onDownloadFail));
    }

    IEnumerator Refresh_my_Levels(Action onDownloadSuccess, Action onDownloadFail)
    {
        //create objects to track responses && send requests
        LevelDownloadStatus[] statusObjects = new LevelDownloadStatus[1];
        statusObjects[0] = new LevelDownloadStatus();
      
        // Refreshes only the player's own levels (index 4, MY_LEVELS). Unlike RefreshLevels, it
        // leaves lastDownloadedTime untouched.
        RequestLevels(EVENT_SHORT_CODES[4], SCRIPT_DATA_KEYS[4], ONLINE_LEVEL_MODE.MY_LEVELS, statusObjects[0]);
       
        //check for responses
        while (!statusObjects[0].completed)
            yield return null;
        
        if (!statusObjects[0].success)
        {
            if (onDownloadFail != null)
                onDownloadFail();
            yield break;
        }
        
        onDownloadSuccess();
    }

    public void Get_Searched_Level_Names(Action onDownloadSuccess, Action onDownloadFail)
    {
        StartCoroutine(Refresh_Searched_Level_Names(onDownloadSuccess, onDownloadFail));
    }

    IEnumerator Refresh_Searched_Level_Names(Action onDownloadSuccess, Action onDownloadFail)
    {  
        LevelDownloadStatus[] statusObjects_search = new LevelDownloadStatus[1];
        statusObjects_search[0] = new LevelDownloadStatus();
        
        // The search term comes from Explore_Manager.current_search_name, read when RequestLevels
        // builds the request, so it must be set before this call.
        RequestLevels(EVENT_SHORT_CODES[6], SCRIPT_DATA_KEYS[6], ONLINE_LEVEL_MODE.SEARCHED_levels, statusObjects_search[0]);
        
        //check for responses
        while (!statusObjects_search[0].completed){

            yield return null;
        }
        
        if (!statusObjects_search[0].success)
        {
             
            if (onDownloadFail != null)
                onDownloadFail();
            yield break;
        }
        
        onDownloadSuccess();
    }

    public void Get_Searched_Creator_Names(Action onDownloadSuccess, Action onDownloadFail)
    {
        StartCoroutine(Refresh_Searched_Creator_Names(onDownloadSuccess, onDownloadFail));
    }

    IEnumerator Refresh_Searched_Creator_Names(Action onDownloadSuccess, Action onDownloadFail)
    {
        //create objects to track responses && send requests
        LevelDownloadStatus[] statusObjects = new LevelDownloadStatus[1];
        statusObjects[0] = new LevelDownloadStatus();
      
        // The creator search sends whatever names are currently in search_creator_name_, so
        // add_new_friend or select_creator_names needs to have filled the array first.
        RequestLevels(EVENT_SHORT_CODES[7], SCRIPT_DATA_KEYS[7], ONLINE_LEVEL_MODE.FRIENDS, statusObjects[0]);
       
        //check for responses
        while (!statusObjects[0].completed)
            yield return null;
        
        if (!statusObjects[0].success)
        {
            if (onDownloadFail != null)
                onDownloadFail();
            yield break;
        }
        
        onDownloadSuccess();
    }

    public void Get_Reported_Levels(Action onDownloadSuccess, Action onDownloadFail)
    {
        StartCoroutine(Refresh_Reported_Levels(onDownloadSuccess, onDownloadFail));
    }

    IEnumerator Refresh_Reported_Levels(Action onDownloadSuccess, Action onDownloadFail)
    {
        //create objects to track responses && send requests
        LevelDownloadStatus[] statusObjects = new LevelDownloadStatus[1];
        statusObjects[0] = new LevelDownloadStatus();
      
        // Reported-level query; RequestLevels adds a report threshold of 1 for this mode.
        RequestLevels(EVENT_SHORT_CODES[8], SCRIPT_DATA_KEYS[8], ONLINE_LEVEL_MODE.REPORTED, statusObjects[0]);
        
        //check for responses
        while (!statusObjects[0].completed)
            yield return null;
        
        if (!statusObjects[0].success)
        {
            if (onDownloadFail != null)
                onDownloadFail();
            yield break;
        }
        
        onDownloadSuccess();
    }
    void OnRegistrationResponse(RegistrationResponse response)
    {

        // On success the display name is stored encrypted, so the next LogPlayerIn authenticates
        // as this account. Registration marks the player as logged in but does not instantiate the
        // explore manager, unlike both authentication responses.
        if (!response.HasErrors)
        {
            Debug.Log("Player Added: " + response.DisplayName);
            playerName = response.DisplayName;
            player_ID = response.UserId;

        string dir = PlayerSaveDirectory();
            playerLoggedIn = true;

        // Overwrites any previously saved name.
        File.WriteAllText(dir, EncryptionHelper.Encrypt(response.DisplayName));



        }
        else
        {
            Debug.Log("Player Not Authenticated: " + response.Errors.JSON);
        }
        if (onRegistrationResponse != null) {
            // The callback receives response.Errors as its third argument in both cases, including
            // on success.
            string error = response.HasErrors ? response.Errors.JSON : string.Empty;
            onRegistrationResponse(!response.HasErrors, error,response.Errors);
        }
    }

    void OnDeviceAuthenticationRequest()
    {
        Debug.Log("Device Authorising Player");
        // Used when no saved account exists; the reply is handled by
        // OnDeviceAuthenticationResponse.
        new DeviceAuthenticationRequest()
        .Send(OnDeviceAuthenticationResponse);
    }

    void OnDeviceAuthenticationResponse(AuthenticationResponse response)
    {
        if (!response.HasErrors)
        {
            Debug.Log("Device Authenticated: " + response.DisplayName);
            print("response.UserId: " + response.UserId);

            player_ID = response.UserId;

            // Whichever authentication succeeds first creates the explore manager. The static flag
            // stops later successes, including an account sign-in after a device sign-in, from
            // creating a second one.
            if (explore_manager_loaded == false)
            {
                GameObject explore_man = Instantiate(manager_explore) as GameObject;
                explore_manager_loaded = true;
                print("LOAD EXPLORE MANAGER - NO login");
            }


            // Only device success sets this flag; playerLoggedIn stays false on this path.
            deviceLoggedIn = true;
        }
        else
        {
            Debug.Log("Device Not Authenticated: " + response.Errors.JSON);
        }
        if (onAuthenticationResponse != null) {
            string error = response.HasErrors ? response.Errors.JSON : string.Empty;
            onAuthenticationResponse(!response.HasErrors, error,response.Errors);
        }
    }

    public void AuthenticatePlayerRequest(string userName, string password)
    {
        Debug.Log("Authorising Player");

        // The reply goes to OnAuthenticationResponse, which handles locked or unrecognised
        // accounts by resetting and reconnecting.
        new AuthenticationRequest()
        .SetUserName(userName)
        .SetPassword(password)
        .Send(OnAuthenticationResponse);
    }
    
    public void ResetAuthentication()
    {
        // Disconnects first, then deletes the saved name so the next LogPlayerIn falls back to
        // device authentication. explore_manager_loaded is static and stays set, so a later
        // sign-in does not instantiate another explore manager.
        GS.Disconnect();
        if (File.Exists(PlayerSaveDirectory()))
            File.Delete(PlayerSaveDirectory());
        playerLoggedIn = false;
        deviceLoggedIn = false;
    }

    void OnAuthenticationResponse(AuthenticationResponse response)
    {

        if (!response.HasErrors) {
            playerName = response.DisplayName;
            player_ID = response.UserId;
            playerLoggedIn = true;
            if (explore_manager_loaded == false)
            {
                GameObject explore_man = Instantiate(manager_explore) as GameObject;
                explore_manager_loaded = true;
                print("LOAD EXPLORE MANAGER - with login");
            }
        }else {
            Debug.Log("Player Not Authenticated: " + response.Errors.JSON);
            // A LOCKED or UNRECOGNISED error means the saved name can no longer sign in. The saved
            // file is deleted, the SDK is shut down, reinitialised with the same platform object
            // and reconnected, and the network prompt retries access to online content. With the
            // file gone, the next LogPlayerIn takes the device path.
            if (response.Errors.JSON.Contains("LOCKED")|| response.Errors.JSON.Contains("UNRECOGNISED"))
            {
                Singleton<GameSparksManager>.Instance.ResetAuthentication();
                // The platform is captured before ShutDown so that Initialise can reuse it.
                IGSPlatform platform = GS.GSPlatform;
                GS.ShutDown();
                GS.Initialise(platform);
                GS.Reconnect();
                SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.ACCESS_ONLINE_CONTENT, null, null, new object[0]);
            }
            // Runs for every authentication error, after the reset branch when that branch
            // applies.
            SceneSingleton<NetworkPrompt>.Instance.DismissScreen();
        }
        if (onAuthenticationResponse != null) {
            string error = response.HasErrors ? response.Errors.JSON : string.Empty;
            onAuthenticationResponse(!response.HasErrors, error, response.Errors);
        }
    }

    public void UploadLevel(string levelName, string levelData)
    {
        // The level text is written locally first, and its path is carried into the upload
        // callback so that UploadAFile sends exactly this file. The metadata is read at call time
        // from the level_complete_analysis counts, the live-event flag and the win menu's best
        // taps and time, so those must describe this level when the call is made.
        string dir = LevelFilePath(levelName);
        File.WriteAllText(dir, levelData);
        new GetUploadUrlRequest().SetUploadData(new GSRequestData(new Dictionary<string, object> {
                                                                   { "levelName",          levelName },
                                                                   { "contains1_bounce",   level_complete_analysis.num_1bounces },
                                                                   { "contains2_zoom",     level_complete_analysis.num_2zoom },
                                                                   { "contains3_explode",  level_complete_analysis.num_3explode },
                                                                   { "contains4_float",    level_complete_analysis.num_4float },
                                                                   { "contains5_warp",     level_complete_analysis.num_5warp },
                                                                   { "contains6_sticky",   level_complete_analysis.num_6sticky },
                                                                   { "part_of_live_event", LIVE_EVENTS.live_event_mode_active },
                                                                   { "upload_taps", SceneSingleton<Win_Menu_Manager_2>.Instance.localBestTaps },
                                                                   { "upload_time", SceneSingleton<Win_Menu_Manager_2>.Instance.localBestTime } }))
            .Send((response) => {
                OnUploadUrlReceived(response, dir, levelName);
            });
    }

    private static string LevelFilePath(string levelName)
    {
        // Resolves levelName + ".txt" inside persistentDataPath and throws ArgumentException when
        // the resolved path lands outside it. Example: "myLevel" gives <data>/myLevel.txt, while
        // "../x" resolves into the parent folder and throws. Trailing separators are trimmed from
        // the base so the prefix test adds exactly one.
        string baseDir = Path.GetFullPath(Application.persistentDataPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        string path = Path.GetFullPath(Path.Combine(baseDir, levelName + ".txt"));
        // Comparing against baseDir plus a separator also rejects sibling folders whose names
        // merely start with the data folder's name. Example: with base /data, "../data2/x"
        // resolves to /data2/x.txt, which does not start with /data/ and so throws.
        if (!path.StartsWith(baseDir + Path.DirectorySeparatorChar, StringComparison.Ordinal))
            throw new ArgumentException("Level name must not leave the data folder", "levelName");
        return path;
    }

    public void OnRatePressed(int direction, Action functionToCallSuccess, Action<string> functionToCallFail)
    {
        // Rates the level whose upload ID was last stored in PlayerPrefs; an unset key sends an
        // empty ID. OnRateResponseReceived routes the outcome to the success or failure callback.
        new LogEventRequest().SetEventKey(RATE_SHORTCODE).SetEventAttribute("direction", direction).SetEventAttribute("uploadID",PlayerPrefs.GetString("ONLINE_LEVEL_UPLOAD_ID",string.Empty))
            .Send((response) =>
            {
                OnRateResponseReceived(response, functionToCallSuccess, functionToCallFail);
            });
    }

    public void OnRateResponseReceived(LogEventResponse response, Action functionToCallSuccess, Action<string> functionToCallFail)
    {
        // Either callback may be null; a failure passes the error JSON as text.
        if (!response.HasErrors)
        {
            Debug.Log("Rate response worked");

            if (functionToCallSuccess != null)
                functionToCallSuccess();
        }
        else
        {
            Debug.Log("Rate response error");
            if (functionToCallFail != null)
                functionToCallFail(response.Errors.JSON.ToString());
        }
    }

    public void on_online_level_completed(int direction, Action functionToCallSuccess, Action<string> functionToCallFail)
    {
        // Counts a completed play for the level stored under ONLINE_LEVEL_UPLOAD_ID and reports
        // the result through the callbacks.
        LogEventRequest request = new LogEventRequest().SetEventKey(TIMES_PLAYED_SHORTCODE);
        Debug.Log(PlayerPrefs.GetString("ONLINE_LEVEL_UPLOAD_ID",string.Empty));
        request.SetEventAttribute("uploadID",PlayerPrefs.GetString("ONLINE_LEVEL_UPLOAD_ID",string.Empty))
            .Send((response) =>
            {
                On_times_played_ResponseReceived(response, functionToCallSuccess, functionToCallFail);
            });
    }
            /// <summary>
            /// Uses the same null-tolerant success and failure routing as OnRateResponseReceived.
            /// </summary>
            public void On_times_played_ResponseReceived(LogEventResponse response, Action functionToCallSuccess, Action<string> functionToCallFail)
            {
                if (!response.HasErrors)
                {
                    Debug.Log("times played response worked");

                    if (functionToCallSuccess != null)
                        functionToCallSuccess();
                }
                else
                {
                    Debug.Log("times played response error");
                    if (functionToCallFail != null)
                        functionToCallFail(response.Errors.JSON.ToString());
                }
            }
            
    public void on_online_level_started(int direction, Action functionToCallSuccess, Action<string> functionToCallFail)
    {
        // Counts a started play for the same stored upload ID. The print below runs as soon as the
        // request is sent, before any reply.
        new LogEventRequest().SetEventKey(TIMES_STARTED_SHORTCODE)
        .SetEventAttribute("uploadID",PlayerPrefs.GetString("ONLINE_LEVEL_UPLOAD_ID",string.Empty))
            .Send((response) =>
            {
                On_times_started_ResponseReceived(response, functionToCallSuccess, functionToCallFail);
            });
        print("ONLINE STARTED----------------------------------------------------------------------------");
    }
            public void On_times_started_ResponseReceived(LogEventResponse response, Action functionToCallSuccess, Action<string> functionToCallFail)
            {
                if (!response.HasErrors)
                {
                    Debug.Log("times started response worked");

                    if (functionToCallSuccess != null)
                        functionToCallSuccess();
                }
                else
                {
                    Debug.Log("times started response error");
                    if (functionToCallFail != null)
                        functionToCallFail(response.Errors.JSON.ToString());
                }
            }

    public void report_level()
    {
        // Reports the stored level to the server. The reply goes to an empty handler, so neither
        // success nor failure reaches the caller, and the print below runs immediately.
        new LogEventRequest().SetEventKey(REPORT_LEVEL)
        .SetEventAttribute("uploadID",PlayerPrefs.GetString("ONLINE_LEVEL_UPLOAD_ID",string.Empty))
            .Send((response) =>
            {
            });
        print("level reported 2");
    }
            public void On_report_level_ResponseReceived(LogEventResponse response, Action functionToCallSuccess, Action<string> functionToCallFail)
            {
                if (!response.HasErrors)
                {
                    Debug.Log("times started response worked");

                    if (functionToCallSuccess != null)
                        functionToCallSuccess();
                }
                else
                {
                    Debug.Log("times started response error");
                    if (functionToCallFail != null)
                        functionToCallFail(response.Errors.JSON.ToString());
                }
            }

    public void set_level_to_delete()
    {
        // Flags the stored level through the set_to_delete event, and like report_level it gives
        // the caller no outcome. DELETE_LEVEL sends a different event, with a level_ID attribute.
        new LogEventRequest().SetEventKey(SET_TO_DELETE)
        .SetEventAttribute("uploadID",PlayerPrefs.GetString("ONLINE_LEVEL_UPLOAD_ID",string.Empty))
            .Send((response) =>
            {
            });
    }
            public void On_set_to_delete_ResponseReceived(LogEventResponse response, Action functionToCallSuccess, Action<string> functionToCallFail)
            {
                if (!response.HasErrors)
                {
                    Debug.Log("times started response worked");

                    if (functionToCallSuccess != null)
                        functionToCallSuccess();
                }
                else
                {
                    Debug.Log("times started response error");
                    if (functionToCallFail != null)
                        functionToCallFail(response.Errors.JSON.ToString());
                }
            }

    public void UploadLevel(string levelName, int[] levelData)
    {
        // Converts the level array to comma-separated text and uploads it through the string
        // overload.
        UploadLevel(levelName, levelToString(levelData));
    }

    string levelToString(int[] level)
    {
        // Appends each value followed by a comma, then trims trailing commas. Example: {3, 0, 12}
        // builds "3,0,12," and returns "3,0,12"; an empty array returns an empty string.
        string roundResult = string.Empty;
        foreach (int value in level)
            roundResult = roundResult + value.ToString() + ",";

        roundResult = roundResult.TrimEnd(',');
        return roundResult;
    }

    void OnUploadUrlReceived(GetUploadUrlResponse response,string dir, string levelName)
    {
        // On success the file upload starts as a coroutine; on failure the upload-complete
        // callback gets false with the error JSON.
        if (!response.HasErrors)
        {
            Debug.Log("File Location: " + response.Url);
            StartCoroutine(UploadAFile(response.Url,dir,levelName));
        }
        else
        {
            Debug.Log("Error!" + response.Errors.JSON);
            // Only a failed upload URL request is reported here. UploadAFile reports the outcome of
            // the file upload itself.
            if (onUploadCompleteResponse != null)
                onUploadCompleteResponse(false, response.Errors.JSON, response.Errors);
        }
    }

    IEnumerator UploadAFile(string uploadUrl,string dir, string levelName)
    {
        yield return new WaitForEndOfFrame();

        // The form posts the level name as the title field and the saved file's bytes as the file
        // field, named levelName.txt.
        WWWForm form = new WWWForm();
        form.AddField("title", levelName);
        byte[] bytes = File.ReadAllBytes(dir);
        form.AddBinaryData("file", bytes, levelName+".txt");

        WWW w = new WWW(uploadUrl, form);
        yield return w;

        // The outcome of the file upload is logged and then reported to callers.
        if (w.error != null)
        {
            Debug.Log(w.error);
        }
        else
        {
            Debug.Log(w.text);
        }
        // A null error counts as success, in which case the callback receives an empty error
        // string; the error data argument is always null from this step.
        if (onUploadCompleteResponse != null)
            onUploadCompleteResponse(w.error == null, w.error ?? string.Empty, null);
    }

    public void GetUploadMessage(GSMessage message)
    {
        // Listener for UploadCompleteMessage, registered in start_GameSparks; it only logs the
        // message's uploadId.
        Debug.Log(message.BaseData.GetString("uploadId"));
    }

    public void DownloadLevel(string uploadId, Action<string> downloadSuccessful, Action<string> downloadFailed)
    {
        // A failed lookup is reported to downloadFailed and no file download is started.
        new GetUploadedRequest()
            .SetUploadId(uploadId)
            .Send((response) =>
            {
                if (response.HasErrors)
                {
                    if (downloadFailed != null)
                        downloadFailed(response.Errors.JSON);
                    return;
                }
                StartCoroutine(DownloadFile(response.Url,downloadSuccessful,downloadFailed));
            });
    }

    public void get_searched_levels()
    {

        // Fills cache slot 6 directly from the Search_lvls event, with no status object or
        // callback. A failure only logs and leaves the slot unchanged.
        new LogEventRequest().SetEventKey("Search_lvls")
            .Send((response) =>
            {
                if (!response.HasErrors)
                {
                    print("LENGTH = " + response.ScriptData.GetGSDataList("search_levels").Count);
                    onlineLevelData[6] = response.ScriptData.GetGSDataList("search_levels");
                }
                else
                {
                    Debug.Log("Error Loading SEARCH Data...");
                }
            });

    }

    IEnumerator DownloadFile(string url, Action<string> downloadComplete, Action<string> downloadFailed)
    {
        WWW www = new WWW(url);
        yield return www;

        // Success means a null or empty error string. In both branches the response text is then
        // logged and copied into download_online_to_editor.array_as_string, so that field holds
        // the last response whether or not it succeeded.
        if (string.IsNullOrEmpty(www.error))
        {
            downloadComplete(www.text);
        }
        else
        {
            if (downloadFailed != null)
                downloadFailed(www.error);
        }

        Debug.Log(www.text);
        download_online_to_editor.array_as_string = www.text;
    }

    public void add_new_friend()
    {
        // Saves the name typed in the popup as a friend, in the slot picked by the current
        // sub-menu index. It then rebuilds the creator list for every active slot, and finally
        // sets searching_for_new_friends to 2 and asks the transition manager to check the
        // connection for the friends search.
        int temp_array_index = Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type];

        ResourcesSingleton<SaveDataManager>.Instance.set_friend_name(temp_array_index, POP_UP_generic.currentName);
        ResourcesSingleton<SaveDataManager>.Instance.set_friend_slot(temp_array_index, true);
        ResourcesSingleton<SaveDataManager>.Instance.num_friends_added_add_one();

        SceneSingleton<POP_UP_generic>.Instance.close_friend_pop_up();  
        
        // Friend slots 0 to 10 map to indexes 1 to 11, keeping index 0 for a single searched name.
        // Inactive slots leave the old entry in place.
        for (int i = 0; i < 11; i++)
        {
            if (ResourcesSingleton<SaveDataManager>.Instance.check_friend_slot_active(i) == true)
            {
                search_creator_name_[i + 1] = ResourcesSingleton<SaveDataManager>.Instance.get_friend_name(i);
               
            }

        }

        Explore_Manager.searching_for_new_friends = 2;
        SceneSingleton<Transition_Manager>.Instance.check_connection_for_friends();
    }

    public void select_creator_names()
    {
       
            // The array is prepared according to Explore_Manager.searching_for_new_friends. With
            // 0, active friends are copied into indexes 1 to 11 and index 0 is left alone. With 1,
            // indexes 0 to 10 are cleared and only the popup's current name is searched, at index
            // 0. Any other value leaves the array unchanged.
            if (Explore_Manager.searching_for_new_friends == 0)
            {
                for (int i = 0; i < 11; i++)
                {
                    if (ResourcesSingleton<SaveDataManager>.Instance.check_friend_slot_active(i) == true)
                    {
                        search_creator_name_[i + 1] = ResourcesSingleton<SaveDataManager>.Instance.get_friend_name(i);
                    }

                }
            }

            if (Explore_Manager.searching_for_new_friends == 1)
            {
                for (int i = 0; i < 11; i++)
                {
                    search_creator_name_[i] = string.Empty;
                }
                  search_creator_name_[0] = POP_UP_generic.currentName;
            }
                

    }
    
    void RequestLevels(string shortCode, string scriptDataResponse, ONLINE_LEVEL_MODE mode, LevelDownloadStatus finishedResponse)
    {
        // Builds one list request. Mode-specific attributes are added first and then the event
        // key. The lambda captures the script data key, the mode and the status object and hands
        // the reply to OnLevelResponseReceived.
        LogEventRequest request = new LogEventRequest();
       

        if (mode == ONLINE_LEVEL_MODE.SEARCHED_levels)
            request.SetEventAttribute("level_name",Explore_Manager.current_search_name);
       
        // The friends search sends indexes 0 to 10 of search_creator_name_ as eleven separate
        // attributes.
        if (mode == ONLINE_LEVEL_MODE.FRIENDS)
            request.SetEventAttribute("creator_name_temp",search_creator_name_[0]).
                SetEventAttribute("creator_name_1",search_creator_name_[1]).
                SetEventAttribute("creator_name_2",search_creator_name_[2]).
                SetEventAttribute("creator_name_3",search_creator_name_[3]).
                SetEventAttribute("creator_name_4",search_creator_name_[4]).
                SetEventAttribute("creator_name_5",search_creator_name_[5]).
                SetEventAttribute("creator_name_6",search_creator_name_[6]).
                SetEventAttribute("creator_name_7",search_creator_name_[7]).
                SetEventAttribute("creator_name_8",search_creator_name_[8]).
                SetEventAttribute("creator_name_9",search_creator_name_[9]).
                SetEventAttribute("creator_name_10",search_creator_name_[10]);

        if (mode == ONLINE_LEVEL_MODE.MY_LEVELS) {
           
                // player_ID is null until a registration or authentication reply has arrived.
                request.SetEventAttribute("player_ID", player_ID);//search for player ID
                print("player_ID = " + player_ID);
        
            }

        if (mode == ONLINE_LEVEL_MODE.REPORTED)
                request.SetEventAttribute("report_threshold", 1);
        
        request.SetEventKey(shortCode);
      
        request.Send((response) =>
            {
                OnLevelResponseReceived(response, scriptDataResponse, mode, finishedResponse);
            });
    }

    public void OnLevelResponseReceived(LogEventResponse response, string scriptDataResponse, ONLINE_LEVEL_MODE mode, LevelDownloadStatus statusObject)
    {
        // Marks the status object complete and records success or the error JSON, which is what
        // the polling coroutines wait on. On success the list under the script data key replaces
        // cache slot (int)mode; on failure the old list stays.
        statusObject.completed = true;

        if (!response.HasErrors)
        {
            statusObject.success = true;
            Debug.Log("Received Player Data From GameSparks...");
            onlineLevelData[(int)mode] = response.ScriptData.GetGSDataList(scriptDataResponse);
            
        }
        else
        {
            statusObject.success = false;
            statusObject.error = response.Errors.JSON.ToString();
            Debug.Log("Error Loading Player Data... " + statusObject.error);
        }
    }

    public void confirm_delete_pop_up()
    {
        // Asks the user to confirm deleting the stored level, showing its name and creator as read
        // from PlayerPrefs.
        SceneSingleton<POP_UP_generic>.Instance.questions(string.Empty, "DELETE? \n" + PlayerPrefs.GetString("ONLINE_LEVEL_NAME",string.Empty) + " \n" + PlayerPrefs.GetString("ONLINE_LEVEL_PLAYER_NAME",string.Empty), 12, 1);
    }

    private const string DELETE = "DELETE_LEVEL";

    public void DELETE_LEVEL()
    {
        // Sends DELETE_LEVEL with the stored upload ID as level_ID. The result is only printed or
        // logged, and nothing is reported back to the caller.
        LogEventRequest request = new LogEventRequest()
         .SetEventAttribute("level_ID", PlayerPrefs.GetString("ONLINE_LEVEL_UPLOAD_ID", string.Empty));

        print("LEVEL TO DELETE ID 2 = " + PlayerPrefs.GetString("ONLINE_LEVEL_UPLOAD_ID", string.Empty));

        request.SetEventKey(DELETE)
        .Send((response) =>
            {
                OnDELETEResponseReceived(response);
            });
    }
    
    public void OnDELETEResponseReceived(LogEventResponse response)
    {
        if (!response.HasErrors)
        {
            print("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx LEVEL DELETED xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx ");
        }
        else
        {
            Debug.Log("DELETE FAILED<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<< " + response.Errors.JSON);
        }
    }

    public void confirm_level_not_offensive_popup()
    {
        SceneSingleton<POP_UP_generic>.Instance.questions(string.Empty, "level OK? \n" + PlayerPrefs.GetString("ONLINE_LEVEL_NAME",string.Empty) + " \n" + PlayerPrefs.GetString("ONLINE_LEVEL_PLAYER_NAME",string.Empty), 14, 1);
    }

    private const string LEVEL_OK = "LEVEL_NOT_OFFENSIVE";
   
    public void LEVEL_NOT_OFFENSIVE()
    {
        // Clears a reported level through the LEVEL_NOT_OFFENSIVE event, sent with the stored
        // upload ID as level_ID. Like DELETE_LEVEL, it only logs the result.
        LogEventRequest request = new LogEventRequest()
         .SetEventAttribute("level_ID", PlayerPrefs.GetString("ONLINE_LEVEL_UPLOAD_ID", string.Empty));

        print("LEVEL TO MAKE OK ID 2 = " + PlayerPrefs.GetString("ONLINE_LEVEL_UPLOAD_ID", string.Empty));

        request.SetEventKey(LEVEL_OK)
        .Send((response) =>
            {
                On_LEVEL_OK_ResponseReceived(response);
            });
    }
    
    public void On_LEVEL_OK_ResponseReceived(LogEventResponse response)
    {
        if (!response.HasErrors)
        {
            print("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx LEVEL MADE OK xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx ");
        }
        else
        {
            Debug.Log("MAKING OK FAILED<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<< " + response.Errors.JSON);
        }
    }

    public void GetDataFromDataSet(ONLINE_LEVEL_MODE mode, out string[] levelNames, out string[] playerNames, out string[] uploadIds,out string[] entryIds,
        out int[] ratings,out int[] played,out int[] started,out int[] contains1_bounce, out int[] contains2_zoom, out int[] contains3_explode,
        out int[] contains4_float, out int[] contains5_warp, out int[] contains6_sticky,out int[] upload_taps,out float[] upload_time)
    {
        // Unpacks cache slot (int)mode into parallel arrays with one entry per level, in list
        // order. Each entry's top-level fields give the player name, entry ID and counters. Its
        // nested uploadedData gives the level name, upload ID, per-type counts and the best taps
        // and time. The slot must already be downloaded.
        List<GSData> gsDataList = onlineLevelData[(int)mode];

        levelNames = new string[gsDataList.Count];
        playerNames = new string[gsDataList.Count];
        uploadIds = new string[gsDataList.Count];
        entryIds = new string[gsDataList.Count];
        ratings = new int[gsDataList.Count];
        played= new int[gsDataList.Count];
        started= new int[gsDataList.Count];
        contains1_bounce= new int[gsDataList.Count];
        contains2_zoom= new int[gsDataList.Count];
        contains3_explode= new int[gsDataList.Count];
        contains4_float= new int[gsDataList.Count];
        contains5_warp= new int[gsDataList.Count];
        contains6_sticky= new int[gsDataList.Count];
        upload_taps= new int[gsDataList.Count];
        upload_time= new float[gsDataList.Count];
        long[] epocToSort = new long[gsDataList.Count];

        GSData uploadedData = null;

        for (int i = 0; i < gsDataList.Count; i++)
        {
            uploadedData = gsDataList[i].GetGSData("uploadedData");

            levelNames[i] = uploadedData.GetString("levelName").ToString();
            playerNames[i] = gsDataList[i].GetString("playerName");
            uploadIds[i] = uploadedData.GetString("uploadId");         
            entryIds[i] = gsDataList[i].GetString("_id");
            ratings[i] = (int)((long)gsDataList[i].GetInt("ratings"));
            played[i] = (int)((long)gsDataList[i].GetInt("timesPlayed"));
            started[i] = (int)((long)gsDataList[i].GetInt("timesStarted"));

            contains1_bounce[i] = (int)((long)uploadedData.GetInt("contains1_bounce"));
            contains2_zoom[i] = (int)((long)uploadedData.GetInt("contains2_zoom"));
            contains3_explode[i] = (int)((long)uploadedData.GetInt("contains3_explode"));
            contains4_float[i] = (int)((long)uploadedData.GetInt("contains4_float"));
            contains5_warp[i] = (int)((long)uploadedData.GetInt("contains5_warp"));
            contains6_sticky[i] = (int)((long)uploadedData.GetInt("contains6_sticky"));
            
            // The presence test runs before the cast, so the cast only runs when the key has a
            // value.
            if (uploadedData.GetInt("upload_taps") != null)
             upload_taps[i] = (int)((long)uploadedData.GetInt("upload_taps"));

            //levels that are uploaded before this update have no top_taps and time
            if (uploadedData.GetInt("upload_taps") == null)
                upload_taps[i] = 55555;

            // The time is read as a float when present. The 55555 fallback is chosen by testing
            // the same key with GetInt.
            if (uploadedData.GetFloat("upload_time") != null)
                upload_time[i] = (float)uploadedData.GetFloat("upload_time");

            if (uploadedData.GetInt("upload_time") == null)
            upload_time[i] = 55555;

        }

    }

    public void GetLevelNumbers(Action<int> onSuccess)
    {
        // onSuccess receives numLvls only when the request succeeds; on an error nothing is
        // called.
        new LogEventRequest().SetEventKey(LVL_NUM_SHORTCODE)
        .Send((response) =>
        {
            if (!response.HasErrors)
            {

                onSuccess((int)response.ScriptData.GetInt("numLvls"));
            }
        });
    }

    public bool CheckLocalConnection()
    {
        // Only checks that the device has a network route, not that GameSparks is reachable or
        // that anyone is signed in.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            print("connected");
            return true;
        }
        return false;
    }

    public static void SaveXMLFile(string text)
    {
        // Overwrites data.xml in persistentDataPath with the given text.
        File.WriteAllText(Application.persistentDataPath + "/data.xml", text);
    }

    public void DEBUG_find_reported_levels()
    {
        // Asks the scene's Explore_Manager to fetch the reported levels.
        SceneSingleton<Explore_Manager>.Instance.download_REPORTED_level_info();
    }

}
