/*
 * Handles clicks on the wedges of the rotating main menu. Each wedge stores its index from setup,
 * and Start wires TaskOnClick to its Button. At the root zoom layer, a first tap rotates the menu
 * to the wedge and a second tap on the same wedge opens it. The explore and friends wedges start
 * the GameSparks connection on first use. Each root-layer click is logged to analytics. At the
 * deeper zoom layer, any click returns to the root menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class wedge_button_control : MonoBehaviour
{

    /// <summary>
    /// Static, so it is shared by every wedge and holds the menu number from the latest root-layer
    /// click.
    /// </summary>
    public static int menu_to_go_to;

	public int this_menu_to_go_to;
	public int previous_index;
    public int this_wedge_index;


    CanvasGroup this_group_canvas;

    // Start is called before the first frame update
    void Start()
    {
        // Expects a Button on the same GameObject; the listener is added once, when the wedge
        // starts.
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    public void setup(int menu_to_link)
    {

        // Menu numbers are offset by two from wedge indices, e.g. menu_to_link 3 gives wedge 1
        // (explore); TaskOnClick adds the 2 back.
        this_wedge_index = menu_to_link - 2;
    }

    public void TaskOnClick()
    {
        // Clicks are ignored while the menu is being swiped or a tutorial or the intro sequence is
        // running.
        if (!Menu_drag_to_rotate.swiping && TUTORIALS.tutorial_active == false && INTRO_SEQUENCE.intro_sequence_active == false)
        {


            // Needs the menu settled at the root layer, with the current and target layers both 1,
            // so clicks during a zoom animation do nothing here.
            if (Create_Main_Menu.current_menu_zoom_layer == 1 && Create_Main_Menu.target_menu_zoom_layer == 1)
            {

                // The old index must be read before it is overwritten; if it equals the new index,
                // this is a second tap on the already-selected wedge.
                previous_index = Create_Main_Menu.index_to_rotate_to;
                Create_Main_Menu.index_to_rotate_to = this_wedge_index;
                menu_to_go_to = Create_Main_Menu.index_to_rotate_to + 2;


                // A second tap opens wedges 0, 2, 3, 4 and 6 directly. Wedges 1 and 5 open on any
                // tap, in their own blocks below, and wedge 7 is handled in the daily block.
                if (previous_index == Create_Main_Menu.index_to_rotate_to && this_wedge_index <= 6 && this_wedge_index != 1 && this_wedge_index != 5)
                {
                    Transition_Manager.Instance.transition_started(menu_to_go_to, 0);
                    AUDIO_UI_play_controller.Instance.play_submenu_drone_sound_sound((menu_to_go_to - 1), true);
                }


                if (this_wedge_index == 1)
                {
                    print("EXPLORE PRESSED");
                    // The true check must come before the false check below. Otherwise a first
                    // press would set the flag and then also transition in the same click.
                    if (SaveDataManager.first_time_connected_to_GS == true)
                    {
                        Transition_Manager.Instance.transition_started(menu_to_go_to, 0);
                        AUDIO_UI_play_controller.Instance.play_submenu_drone_sound_sound((menu_to_go_to - 1), true);
                        SaveDataManager.Instance.num_explore_button_pressed_add_one();
                    }


                    if (SaveDataManager.first_time_connected_to_GS == false)
                    {
                        PlayerPrefs.SetInt("first_time_connected_to_GS", 1);
                        SaveDataManager.first_time_connected_to_GS = true;
                        // Action index 1 here, and 3 for friends, tells GameSparksManager what to
                        // do once the connection starts.
                        GameSparksManager.first_time_connecting_action_index = 1;
                        GameSparksManager.Instance.start_GameSparks();

                        print("EXPLORE PRESSED 2");
                    }
                }


                if (this_wedge_index == 5)//friends
                {
                    if (SaveDataManager.first_time_connected_to_GS == true)
                    {
                        Transition_Manager.Instance.transition_started(menu_to_go_to, 0);
                        AUDIO_UI_play_controller.Instance.play_submenu_drone_sound_sound((menu_to_go_to - 1), true);
                    }


                    if (SaveDataManager.first_time_connected_to_GS == false)
                    {
                        PlayerPrefs.SetInt("first_time_connected_to_GS", 1);
                        SaveDataManager.first_time_connected_to_GS = true;
                        GameSparksManager.first_time_connecting_action_index = 3;
                        GameSparksManager.Instance.start_GameSparks();
                    }
                }


                // Create leaves the menu for play, so the coin display is hidden and the
                // background drone is set to the game volume.
                if (this_wedge_index == 6 && previous_index == Create_Main_Menu.index_to_rotate_to)//create
                {
                    SaveDataManager.Instance.num_create_button_pressed_add_one();
                    currency_alpha.Instance.hide_currency_coins();
                    AUDIO_master_volume_controller.Instance.change_background_vol(AUDIO_master_volume_controller.background_drone_volume_game);
                }


                // Indices outside 0 to 7 are sent as "empty". The event also fires on a first tap
                // that only rotates the menu.
                string menu_button_pressed = "empty";
                if (this_wedge_index == 0)
                {
                    menu_button_pressed = "play";
                }
                if (this_wedge_index == 1)
                {
                    menu_button_pressed = "explore";
                }
                if (this_wedge_index == 2)
                {
                    menu_button_pressed = "shop";
                }
                if (this_wedge_index == 3)
                {
                    menu_button_pressed = "set up";
                }
                if (this_wedge_index == 4)
                {
                    menu_button_pressed = "achievements";
                }
                if (this_wedge_index == 5)
                {
                    menu_button_pressed = "friends";
                }
                if (this_wedge_index == 6)
                {
                    menu_button_pressed = "create";
                }
                if (this_wedge_index == 7)
                {
                    menu_button_pressed = "daily";
                }

                Dictionary<string, string> _dimensions = new Dictionary<string, string>();
                _dimensions.Add("menu_type", menu_button_pressed);
                AnalyticsManager.Instance.SendEvent(ANALYTIC_ID.MENU_type_entered, _dimensions);


            }



            if (Create_Main_Menu.current_menu_zoom_layer == 1 && Create_Main_Menu.target_menu_zoom_layer == 1)
            {
                // Uses the previous_index recorded in the block above, so the daily wedge also
                // needs a second tap.
                if (this_wedge_index == 7 && previous_index == Create_Main_Menu.index_to_rotate_to)//daily
                {


                    DAILY_challenges.Instance.select_level();
                    DAILY_challenges.Instance.set_daily_text();


                    // Fewer than one special starts the daily challenge as an offline game through
                    // transition 300. Otherwise a notification is shown and passed that same
                    // count.
                    if (DAILY_challenges.Instance.check_for_specials() < 1)
                    {
                        DAILY_challenges.daily_challenge_gamemode = true;
                        Transition_Manager.Instance.transition_started(300, 1);
                        GameManager.GAME_MODE = GameManager.GAMEMODE.OFFLINE;


                        currency_alpha.Instance.hide_currency_likes();
                        currency_alpha.Instance.hide_currency_coins();
                        AUDIO_master_volume_controller.Instance.change_background_vol(AUDIO_master_volume_controller.background_drone_volume_game);
                        // The daily status is set only when it is still 0, so an existing nonzero
                        // value is kept.
                        if (SaveDataManager.DAILY_challenge_active == 0)
                        {
                            SaveDataManager.Instance.set_daily_active_status(1);
                        }
                    }
                    else
                    {
                        SceneSingleton<POP_UP_generic>.Instance.notifications(Text_Data.NOTIFICATIONS_online_level_locked_01, Text_Data.NOTIFICATIONS_online_level_locked_02, Notification_type.LOAD_MAIN_MENU, 1, DAILY_challenges.Instance.check_for_specials());
                    }







                }
            }



            // This block and the root-layer blocks never both run in one click, because each
            // requires the current and target layers to match. At layer 2, any wedge leads back to
            // menu 1.
            if (Create_Main_Menu.current_menu_zoom_layer == 2 && Create_Main_Menu.target_menu_zoom_layer == 2)
            {
                //REVERTING TO ROOT MENU
                print("going out");
                Transition_Manager.Instance.transition_started(1, 1);

                if (Create_Main_Menu.menu_type == 1)
                {
                    Create_Main_Menu.active_camera = 1;
                }

                if (this_wedge_index == 1)
                {
                    currency_alpha.Instance.hide_currency_likes();
                }
                if (this_wedge_index == 2)
                {
                    currency_alpha.Instance.hide_currency_likes();
                }


                if (this_wedge_index == 6)
                {


                    // Restores the menu drone volume that the create and daily paths switched to
                    // the game level.
                    AUDIO_master_volume_controller.Instance.change_background_vol(AUDIO_master_volume_controller.background_drone_volume_menu);

                }


            }
        }
    }
}
