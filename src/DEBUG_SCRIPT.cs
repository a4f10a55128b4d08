/*
 * Drives an on-screen debug panel and a test trigger. Each frame, Update writes menu zoom layers,
 * the daily option, the first-connection flag and the tap timer into Text fields that must be
 * assigned in the inspector. do_this flips the first-connection flag in both PlayerPrefs and
 * SaveDataManager, shows a coin-reward notification, opens one extra pop-up chosen by
 * pop_up_number, and may advance the create tutorial. set_text lets other code put any message in
 * the sixth field.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
using GameSparks.Api.Requests;
using GameSparks.Core;

public class DEBUG_SCRIPT : SceneSingleton<DEBUG_SCRIPT> {
  [SerializeField] public Text debug_text_1;
  [SerializeField] public Text debug_text_2;
  [SerializeField] public Text debug_text_3;
  [SerializeField] public Text debug_text_4;
  [SerializeField] public Text debug_text_5;
  [SerializeField] public Text debug_text_6;
  [SerializeField] public Text debug_SOLUTIONS_TIMER_ONLY;
  [SerializeField] public GameObject winCoinText;
  public Canvas this_canvas;
  float timer;

  public static int debug_adder;
  public static double debug_int_1;
  public static float debug_int_2;
  public static string debug_string;
  public static bool debug_bool_1;
  float integer_01;
  IndividualSaveDataEntry entry;
  public int pop_up_number;
  string quality;

  void Start () {
    // Read once, as the current quality level index converted to text.
    quality = "" + QualitySettings.GetQualityLevel();
  }

  void Update () {
    if(Input.GetMouseButton(0)){
    }

    System.DateTime tbs = System.DateTime.Now;

    int hour = tbs.Hour;
    int min = tbs.Minute;
    int sec = tbs.Second;
    int countdown = (24-hour)*3600 + ((60)-min)*60 + ((60)-sec);

    // Adds 1 per Update, so it counts frames rather than seconds.
    timer += 1;

    debug_text_1.text = "MENU_LEVEL_GLOBAL_2 = " + Transition_Manager.MENU_LEVEL_GLOBAL_2;
    debug_text_2.text = "Create_Main_Menu.target_menu_zoom_layer = " + Create_Main_Menu.target_menu_zoom_layer;
    debug_text_3.text = "Create_Main_Menu.current_menu_zoom_layer " + Create_Main_Menu.current_menu_zoom_layer;
    debug_text_4.text = " DAILY OPTION = " + DAILY_challenges.test_num;
    debug_text_5.text = " first_time_connected_to_GS = " + SaveDataManager.first_time_connected_to_GS;
    debug_SOLUTIONS_TIMER_ONLY.text = "TIMER = " + PlayerController.screen_tap_timer;

  }

  public void do_this(){
    // GetInt returns 0 for a missing key, so the first call sets the flag to 1. Each later call
    // flips it, keeping PlayerPrefs and the static field in step.
    if(PlayerPrefs.GetInt("first_time_connected_to_GS") == 0){
      PlayerPrefs.SetInt("first_time_connected_to_GS", 1);
      SaveDataManager.first_time_connected_to_GS = true;
    } else {
      PlayerPrefs.SetInt("first_time_connected_to_GS", 0);
      SaveDataManager.first_time_connected_to_GS = false;
    }

    // 50 remains only when GAME_MODE is neither OFFLINE nor ONLINE. Otherwise the remote value for
    // that mode replaces it.
    int daily_reward = 50;
    if(GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE){
      daily_reward = RemoteVariables.FIRST_WIN_COIN_REWARD;
    }
    if(GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE){
      daily_reward = RemoteVariables.FIRST_WIN_COIN_REWARD_ONLINE;
    }
    string notf_text = string.Format(Text_Data.NOTIFICATIONS_complete_taps_or_time_for, daily_reward);
    SceneSingleton<POP_UP_generic>.Instance.notifications(string.Empty, notf_text, 3, 1, 0);

    // Opens at most one further pop-up. Values 1 to 9 open questions, 10 to 18 open notifications,
    // and 19 to 23 open dedicated pop-ups. 24, 25 and any other value add nothing.
    if(pop_up_number == 1){
      SceneSingleton<POP_UP_generic>.Instance.questions(Text_Data.QUESTION_rate_game_details, Text_Data.QUESTION_rate_game_details, 1, 1);
    }

    if(pop_up_number == 2){
      SceneSingleton<POP_UP_generic>.Instance.questions(Text_Data.QUESTION_remove_ads, Text_Data.QUESTION_remove_ads, 2, 1);
    }

    if(pop_up_number == 3){
      SceneSingleton<POP_UP_generic>.Instance.questions(Text_Data.QUESTION_unlock_world_1, Text_Data.QUESTION_unlock_world_2, 3, 1);
    }

    if(pop_up_number == 4){
      SceneSingleton<POP_UP_generic>.Instance.questions(Text_Data.MENU_main_subtitle_[1], Text_Data.QUESTION_play_user_generated_levels, 4, 1);
    }

    if(pop_up_number == 5){
      SceneSingleton<POP_UP_generic>.Instance.questions(Text_Data.MENU_main_subtitle_[6], Text_Data.QUESTION_create_your_own_level, 5, 1);
    }

    if(pop_up_number == 6){
      SceneSingleton<POP_UP_generic>.Instance.questions(String.Empty, Text_Data.QUESTION_unlock_solution_TAPS, 6, 1);
    }

    if(pop_up_number == 7){
      SceneSingleton<POP_UP_generic>.Instance.questions(String.Empty, Text_Data.QUESTION_create_tutorial, 7, 1);
    }

    if(pop_up_number == 8){
      SceneSingleton<POP_UP_generic>.Instance.questions(String.Empty, Text_Data.QUESTION_leave_tutorial, 8, 1);
    }

    if(pop_up_number == 9){
      SceneSingleton<POP_UP_generic>.Instance.questions(Text_Data.QUESTION_report_level, Text_Data.QUESTION_report_level_details, 11, 1);
    }

    if(pop_up_number == 10){
      SceneSingleton<POP_UP_generic>.Instance.notifications(String.Empty, Text_Data.SETUP_no_live_events, 0, 1, 0);
    }

    if(pop_up_number == 11){
      SceneSingleton<POP_UP_generic>.Instance.notifications(Text_Data.MENU_main_subtitle_[1], Text_Data.NOTIFICATIONS_play_user_levels, 1, 1, 0);
    }

    if(pop_up_number == 12){
      SceneSingleton<POP_UP_generic>.Instance.notifications(Text_Data.MENU_main_subtitle_[6], Text_Data.NOTIFICATIONS_create_share_levels, 2, 1, 0);
    }

    if(pop_up_number == 13){
      SceneSingleton<POP_UP_generic>.Instance.notifications(String.Empty, Text_Data.NOTIFICATIONS_complete_taps_or_time_for, 3, 1, 0);
    }

    if(pop_up_number == 14){
	      SceneSingleton<POP_UP_generic>.Instance.notifications(Text_Data.NOTIFICATIONS_world_complete, Text_Data.NOTIFICATIONS_world_complete_double_points, 4, 1, 0);
    }

    if(pop_up_number == 15){
	      SceneSingleton<POP_UP_generic>.Instance.notifications(Text_Data.NOTIFICATIONS_you_have_new_likes, Text_Data.NOTIFICATIONS_go_to_shop_to_convert, 6, 1, 100);
    }

    if(pop_up_number == 16){
	      SceneSingleton<POP_UP_generic>.Instance.notifications(Text_Data.NOTIFICATIONS_online_level_locked_01, Text_Data.NOTIFICATIONS_online_level_locked_02, 7, 1, 3);
    }

    if(pop_up_number == 17){
	      SceneSingleton<POP_UP_generic>.Instance.notifications(string.Empty, Text_Data.NOTIFICATIONS_level_report_success, 8, 1, 0);
    }

    if(pop_up_number == 18){
	      SceneSingleton<POP_UP_generic>.Instance.notifications(string.Empty, Text_Data.SHOP_convert_likes_to_coins_2, 9, 1, 0);
    }

    if(pop_up_number == 19){
	      SceneSingleton<POP_UP_generic>.Instance.skip_level_popup(Text_Data.QUESTION_skip_level, string.Empty, 3, 0);
    }

    if(pop_up_number == 20){
	      SceneSingleton<POP_UP_generic>.Instance.create_add_live_event_code_popup(1);
    }

    if(pop_up_number == 21){
	      SceneSingleton<POP_UP_generic>.Instance.create_add_live_event_code_popup(2);
    }

    if(pop_up_number == 22){
	      SceneSingleton<POP_UP_generic>.Instance.create_network_refesh_popup();
    }

    if(pop_up_number == 23){
        // Pop-up (Achievement, Well done. Goal Reached: | Reward:)
       SceneSingleton<POP_UP_generic>.Instance.create_achievement_popup(true, 2, 1, 1);
    }

    if(pop_up_number == 24){
    }

    if(pop_up_number == 25){
    }

    // Runs after the pop-ups regardless of pop_up_number, whenever the create tutorial is at step
    // 2.
    if(TUTORIALS.tutorial_create_index == 2){
      SceneSingleton<TUTORIALS>.Instance.TUTORIAL_CREATE(2);
    }
  }

  void On_times_started_ResponseReceived(){
  }

  /// <summary>
  /// The failure handler only writes the error text to the Unity log.
  /// </summary>
  void On_times_started_ResponseFailed(string error){
    Debug.Log(error);
  }

  /// <summary>
  /// debug_text_6 is written only here, never in Update.
  /// </summary>
  public void set_text(string text){
      debug_text_6.text = text;
  }

}
