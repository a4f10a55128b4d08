/*
 * Drives one level-select button. setup_object gives it a level's world, index, creator, name and
 * rating. For online and friend lists it also greys the button out when the level uses a mechanic
 * from a world the player hasn't unlocked. A click either starts a local level by writing its
 * indices into SaveDataManager, or looks up the level's upload id in one of Explore_Manager's
 * static lists, stores the level's details and asks NetworkPrompt to download it. Both paths end
 * in close_after_button_pressed, which starts the scene transition; a successful download then
 * switches the game to online mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class Button_Controller_Play : MonoBehaviour
{

    /// <summary>
    /// In the local menu this is the world index. In the explore menu (type 3) it picks which
    /// Explore_Manager id list the button reads from, 0 to 6.
    /// </summary>
    int this_world_number;
    /// <summary>
    /// Position of the level in its world, or index into the chosen id list.
    /// </summary>
    int this_button_index;
    int scene_open_delay;
    int start_scene_delay;

    public Button yourButton;

    /// <summary>
    /// Copy of uploadId that OnDownloadComplete writes to PlayerPrefs once the download succeeds.
    /// </summary>
    string uploadedId;
    string uploadId;

    string this_creator;
    string this_level;
    string this_rating;

    bool this_my_level;

    /// <summary>
    /// Set only by lock_button and never cleared here. While it is true, a click shows the locked
    /// pop-up instead of downloading.
    /// </summary>
    bool level_locked;

    /// <summary>
    /// World index shown in the locked pop-up; when several worlds block the level, it ends up
    /// holding the lowest one.
    /// </summary>
    int world_needed_to_unlock_level;

    public Sprite locked_level;
    public Sprite empty;

    [SerializeField] private OpenScene openScene;
    // Start is called before the first frame update
    void Start()
    {
        // The listener is added once in Start. TaskOnClick still checks swiping, so a drag across
        // the menu isn't taken as a press.
        yourButton = GetComponent<Button>();
        yourButton.onClick.AddListener(TaskOnClick);
    }

    public void setup_object(int world_number, int button_index, string creator_name, string level_name, string level_rating, bool my_level,
                                                                int contains_bounce, int contains_zoom, int contains_explode, int contains_float, int contains_warp, int contains_stick)
    {
        this_world_number = world_number;
        this_button_index = button_index;

        this_creator = creator_name;
        this_level = level_name;
        this_rating = level_rating;
        this_my_level = my_level;

        // The player's own levels never lock, and only menu types 3 and 7 check mechanics against
        // unlocked worlds.
        if (this_my_level == false)
        {
            // The checks run from the highest world down, so the last match wins. A level with
            // warp and zoom, with both worlds locked, sets 4 and then 1 and ends with 1.
            // PlayerPrefs.GetInt returns 0 for a missing key, so a world that was never saved
            // counts as locked.
            if (Create_Main_Menu.menu_type == 3 || Create_Main_Menu.menu_type == 7)
            {
                // 6
                if (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[5]) == 0 && contains_stick > 0)
                {
                    lock_button();
                    world_needed_to_unlock_level = 5;
                }
                    

                // 5
                if (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[4]) == 0 && contains_warp > 0)
                {
                    lock_button();
                    world_needed_to_unlock_level = 4;
                }

                // 4
                if (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[3]) == 0 && contains_float > 0)
                {
                    lock_button();
                    world_needed_to_unlock_level = 3;
                }

                // 3
                if (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[2]) == 0 && contains_explode > 0)
                {
                    lock_button();
                    world_needed_to_unlock_level = 2;
                }

                // 2
                if (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[1]) == 0 && contains_zoom > 0)
                {
                    lock_button();
                    world_needed_to_unlock_level = 1;
                }
            }
        }

    }

    /// <summary>
    /// Relies on the prefab's child order: child 4 holds a TextMeshPro label that is cleared, and
    /// children 0 and 1 are images set to the empty sprite. Repeated calls from setup_object just
    /// redo the same writes.
    /// </summary>
    void lock_button()
    {
        level_locked = true;

        GetComponent<Image>().sprite = locked_level;

        this.transform.GetChild(4).GetComponent<TextMeshProUGUI>().text = string.Empty;

        this.transform.GetChild(0).GetComponent<Image>().sprite = empty;
        this.transform.GetChild(1).GetComponent<Image>().sprite = empty;
    }

    public void TaskOnClick()
    {
        // Both guards must pass: no swipe in progress, and play buttons not already disabled by an
        // earlier press. A second tap after a press is therefore ignored.
        if (!Menu_drag_to_rotate.swiping)
        {
            if (Create_Main_Menu.play_button_active == true)
            {
                // Reset first so a local launch doesn't keep the flag from an earlier online one;
                // the online branch then sets it from this_my_level.
                Explore_Manager.my_level = false;

                // Local levels need no download: the indices go straight into SaveDataManager and
                // the mode is set to offline before the transition.
                if (Create_Main_Menu.menu_type == 2) // local
                {
                    ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex = this_button_index;
                    ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex = this_world_number;
                    GameManager.GAME_MODE = GameManager.GAMEMODE.OFFLINE;
                    close_after_button_pressed();
                }

                // online
                // explore
                // friend
                if (Create_Main_Menu.menu_type == 3 || Create_Main_Menu.menu_type == 7)
                {
                    if (level_locked == false)
                    {
                        // The level's name, creator and rating are stored in PlayerPrefs under
                        // fixed keys, where they can be read back after the transition.
                        PlayerPrefs.SetString("ONLINE_LEVEL_NAME", this_level);
                        PlayerPrefs.SetString("ONLINE_LEVEL_PLAYER_NAME", this_creator);
                        PlayerPrefs.SetString("ONLINE_LEVEL_RATING", this_rating);
                        Explore_Manager.my_level = this_my_level;
                        print("LEVEL NOT LOCKED");

                        if (Create_Main_Menu.menu_type == 3)
                        {
                            // this_world_number selects the list: 0 new, 1 trend, 2 top, 3 random,
                            // 4 searched, 5 my, 6 live events. The button index must fall inside
                            // that list.
                            if (this_world_number == 0) { uploadId = Explore_Manager.uploadIdsNEW[this_button_index]; }
                            if (this_world_number == 1) { uploadId = Explore_Manager.uploadIdsTREND[this_button_index]; }
                            if (this_world_number == 2) { uploadId = Explore_Manager.uploadIdsTOP[this_button_index]; }
                            if (this_world_number == 3) { uploadId = Explore_Manager.uploadIdsRANDOM[this_button_index]; }
                            if (this_world_number == 4)
                            {
                                print("this_button_index = " + this_button_index);
                                print("uploadIdsSEARCHED.Length = " + Explore_Manager.uploadIdsSEARCHED.Length);
                                uploadId = Explore_Manager.uploadIdsSEARCHED[this_button_index];
                            }
                            if (this_world_number == 5) { uploadId = Explore_Manager.uploadIdsMY[this_button_index]; }
                            if (this_world_number == 6) // LIVE EVENTS
                            {
                                uploadId = Explore_Manager.uploadIdsLIVE[this_button_index];
                                print("this_button_index = " + this_button_index);
                                print("uploadIdsLIVE.Length = " + Explore_Manager.uploadIdsLIVE.Length);
                            }
                                
                        }

                        if (Create_Main_Menu.menu_type == 7)
                        {
                            uploadId = Explore_Manager.uploadIds_FRIENDS[this_button_index];
                        }

                        uploadedId = uploadId;

                        // A fresh pair of UnityEvents per click carries the success and failure
                        // handlers into NetworkPrompt along with the id to fetch.
                        UnityEngine.Events.UnityEvent onSuccess = new UnityEngine.Events.UnityEvent();
                        onSuccess.AddListener(OnDownloadComplete);

                        UnityEngine.Events.UnityEvent onFailure = new UnityEngine.Events.UnityEvent();
                        onFailure.AddListener(OnDownloadFailed);

                        SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.DOWNLOAD_LEVEL, onSuccess, onFailure, uploadId);
                        ResourcesSingleton<SaveDataManager>.Instance.current_online_id = uploadId;
                        // The transition starts at once without waiting for the download; the mode
                        // only becomes online in OnDownloadComplete.
                        close_after_button_pressed();
                    }
                    else // level is locked
                    {
                        // A locked level shows a pop-up naming the world to unlock, and the play
                        // buttons stay active.
                        SceneSingleton<POP_UP_generic>.Instance.notifications(Text_Data.NOTIFICATIONS_online_level_locked_01, Text_Data.NOTIFICATIONS_online_level_locked_02, 7, 1, world_needed_to_unlock_level);
                    }
                    
                }
            }
        }


    }

    /// <summary>
    /// Clearing play_button_active blocks further TaskOnClick calls. Then the menu zooms to layer
    /// 3, the transition starts, the background drone moves to game volume, and the like and coin
    /// counters are hidden.
    /// </summary>
    void close_after_button_pressed()
    {
        Create_Main_Menu.play_button_active = false;
        Create_Main_Menu.target_menu_zoom_layer = 3;

        SceneSingleton<Transition_Manager>.Instance.transition_started(3, 1);
        SceneSingleton<AUDIO_master_volume_controller>.Instance.change_background_vol(AUDIO_master_volume_controller.background_drone_volume_game);
        SceneSingleton<currency_alpha>.Instance.hide_currency_likes();
        SceneSingleton<currency_alpha>.Instance.hide_currency_coins();
    }

    void OnDownloadComplete()
    {
        // Runs only after NetworkPrompt reports success, and saves the id captured at click time.
        GameManager.GAME_MODE = GameManager.GAMEMODE.ONLINE;
        PlayerPrefs.SetString("ONLINE_LEVEL_UPLOAD_ID", uploadedId);
        // Reports one start of this online level; of the two reply handlers, only the failure one
        // does anything, logging the error.
        Singleton<GameSparksManager>.Instance.on_online_level_started(1, On_times_started_ResponseReceived, On_times_started_ResponseFailed);
    }

    void OnDownloadFailed()
    {
    }

    void On_times_started_ResponseReceived()
    {
    }

    void On_times_started_ResponseFailed(string error)
    {
        Debug.Log(error);
    }
}
