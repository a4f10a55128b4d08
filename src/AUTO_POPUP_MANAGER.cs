/*
 * Decides which single popup, if any, to show at set moments: level start, the end of the win
 * menu, returning to a submenu, and between levels. Each scenario method sets
 * current_auto_popup_type to its number, then runs its checks in priority order. The first check
 * that returns true stops the chain and leaves the type set. If none fires, the type goes back to
 * 0. check_to_show_another_auto_popup reads that type to run the same scenario again from its
 * first check. Start seeds the prompt thresholds into PlayerPrefs once and mirrors them into
 * SaveDataManager static fields, which the checks compare against play statistics.
 */
using UnityEngine;
using TMPro;
using DentedPixel;
using GameSparks.Api.Requests;
using UnityEngine.Purchasing;

public class AUTO_POPUP_MANAGER : SceneSingleton<AUTO_POPUP_MANAGER>
{
    /// <summary>
    /// Index of the last world offered by the unlock popup. It starts at 0 and lets
    /// check_to_show_unlock_world_popup avoid offering the same world twice in a row.
    /// </summary>
    int previous_affordable_world;

    // some popups - tutorial variables
    public static int current_auto_popup_type = 0; // subball script will check this updates to see if it needs to create a popup once returned to main menu
    /// <summary>
    /// Defaults used only when a threshold is first stored. After Start the values in PlayerPrefs
    /// and SaveDataManager are the ones compared, so changing these affects only players with no
    /// saved key.
    /// </summary>
    private int try_explore_level_threshold = 25;
    private int try_create_level_threshold = 40;
    private int try_perfects_level_threshold = 8;
    private int rate_game_threshold_seconds = 900; // 15 minutes

    // these numbers must be ascending order
    private int solution_prompt_paid_1 = 8;
    private int solution_prompt_paid_2 = 40;
    private int solution_prompt_paid_3 = 150;
    /// <summary>
    /// The three free-solution tries pair with the rejection count: the first prompt needs zero
    /// rejections, the second at most one, the third at most two.
    /// </summary>
    private int solution_prompt_FREE_1 = 3;
    private int solution_prompt_FREE_2 = 9;
    private int solution_prompt_FREE_3 = 20;
    private int solution_prompt_FREE_1_world = 2;
    private int solution_prompt_FREE_1_level = 6;
    private int solution_prompt_FREE_2_world = 2;
    private int solution_prompt_FREE_2_level = 12;
    private int solution_prompt_FREE_3_world = 3;
    private int solution_prompt_FREE_3_level = 3;
    /// <summary>
    /// Try counts at which the skip-level offer appears. The first also needs fewer than 80 levels
    /// completed.
    /// </summary>
    private int solution_prompt_skip_1 = 30;
    private int solution_prompt_skip_2 = 100;

    /// <summary>
    /// Used as the try count for online levels in place of the saved times_started.
    /// reset_online_retries sets it back to 0.
    /// </summary>
    public static int current_online_level_retries;

    /// <summary>
    /// Static and not written to PlayerPrefs here, so it counts rejections only while the app runs.
    /// It decides which free-solution prompts can still fire.
    /// </summary>
    public static int TEMP_num_solutions_popups_rejected;

    void Start()
    {
        // A key is written only when missing, so a threshold that earlier prompts have already
        // moved is not reset on each launch.
        if (!PlayerPrefs.HasKey("tutorial_number_levels_until_explore_prompt")) PlayerPrefs.SetInt("tutorial_number_levels_until_explore_prompt", try_explore_level_threshold);
        SaveDataManager.TUTORIAL_number_levels_until_explore_prompt = PlayerPrefs.GetInt("tutorial_number_levels_until_explore_prompt");
        if (!PlayerPrefs.HasKey("tutorial_number_levels_until_create_prompt")) PlayerPrefs.SetInt("tutorial_number_levels_until_create_prompt", try_create_level_threshold);
        SaveDataManager.TUTORIAL_number_levels_until_create_prompt = PlayerPrefs.GetInt("tutorial_number_levels_until_create_prompt");
        if (!PlayerPrefs.HasKey("tutorial_number_levels_until_perfects_prompt")) PlayerPrefs.SetInt("tutorial_number_levels_until_perfects_prompt", try_perfects_level_threshold);
        SaveDataManager.TUTORIAL_number_levels_until_perfects_prompt = PlayerPrefs.GetInt("tutorial_number_levels_until_perfects_prompt");
        if (!PlayerPrefs.HasKey("num_secs_until_rate_prompt")) PlayerPrefs.SetInt("num_secs_until_rate_prompt", rate_game_threshold_seconds);
        SaveDataManager.NUM_secs_until_rate_game_prompt = PlayerPrefs.GetInt("num_secs_until_rate_prompt");
    }

    /// <summary>
    /// Only types 1 to 5 and 9 are dispatched. A value of 0, meaning nothing pending, and any other
    /// value do nothing.
    /// </summary>
    public void check_to_show_another_auto_popup()
    {
        if(current_auto_popup_type == 1)
        {
            auto_popup_start_of_level();
        }
        if(current_auto_popup_type == 2)
        {
            auto_popup_pause_menu();
        }
        if(current_auto_popup_type == 3)
        {
            auto_popup_win_menu_start();
        }
        if(current_auto_popup_type == 4)
        {
            auto_popup_win_menu_end();
        }
        if(current_auto_popup_type == 5)
        {
            auto_popup_return_to_sub_menu();
        }
        if (current_auto_popup_type == 9)
        {
            auto_popup_between_levels();
        }
    }

    // -----------------------SCENAIROS----------------------------------
    public void auto_popup_start_of_level()
    {
        current_auto_popup_type = 1;
        // In daily challenge mode the solution and skip offers are never checked and the type
        // returns to 0.
        if(!DAILY_challenges.daily_challenge_gamemode)
        {
            // Order matters here. The free check returns true whenever the level qualifies for a
            // free solution, even on tries where no popup opens. So the skip and paid checks run
            // only when the level does not qualify.
            if (check_to_show_view_FREE_solution_popup()) return;
            if (check_to_show_skip_level_popup()) return;
            if (check_to_show_view_PAID_solution_popup()) return;
        }

        current_auto_popup_type = 0;
    }

    public void auto_popup_pause_menu()
    {
        current_auto_popup_type = 2;

        current_auto_popup_type = 0;
    }

    public void auto_popup_win_menu_start()
    {
        current_auto_popup_type = 3;

        current_auto_popup_type = 0;
    }

    public void auto_popup_win_menu_end()
    {

        // The type is set only inside this block, so while the taps-solution tutorial or a daily
        // challenge is active the type is left unchanged.
        if(!TUTORIALS.tutorial_taps_solution_active && !DAILY_challenges.daily_challenge_gamemode)
        {
            current_auto_popup_type = 4;

            if (check_to_show_rate_game_popup()) return;
            if (check_to_show_get_perfects_popup()) return;
            if (check_to_show_achievements_popup()) return;

            current_auto_popup_type = 0;
        }
    }

    public void auto_popup_return_to_sub_menu()
    {
        // While Transition_Manager.auto_nav is set the checks are skipped and the type is left
        // unchanged.
        if (!Transition_Manager.auto_nav)
        {
            current_auto_popup_type = 5;

            if (check_to_show_explore_intro()) return;
            if (check_to_show_create_intro()) return;
            if (check_to_show_new_likes_popup()) return;
            if (check_to_show_achievements_popup()) return;

            current_auto_popup_type = 0;
        }
    }

    public void auto_popup_between_levels()
    {
        current_auto_popup_type = 9;
        if (check_to_show_world_complete_popup()) return; // needs to be before unlock next world as may have other worlds affordable
        if (check_to_show_unlock_world_popup()) return;
        if (check_to_show_go_to_explore()) return;
        if (check_to_show_go_to_create()) return;
        // Reached only when no check fired, so a popup shown here means this call does not start
        // the next level.
        Win_Menu_Manager_2.Instance.OnNextLevelPressed();
        current_auto_popup_type = 0;
    }
    public void reset_online_retries()
    {
        current_online_level_retries = 0;
    }
    // #######################################################
    // #################### VIEW SOLUTIONS ####################
    // #######################################################
    private bool check_to_show_view_FREE_solution_popup()
    {
            bool btaps_solution_seen = false;
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE) btaps_solution_seen = ResourcesSingleton<SaveDataManager>.Instance.GetEntryFromWorldAndLevel(ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex, ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex).tapsSolution;

            IndividualSaveDataEntry level_data = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();
            

            // Qualifies only offline, with a solution available, before any solution has been
            // unlocked, and while the taps goal is unfinished and its solution unseen.
            if (Solution_Manager.solution_available && GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE && SaveDataManager.STATS_num_solutions_unlocked == 0 && !level_data.tapsComplete && !btaps_solution_seen)
            {
                // Example: with one earlier rejection, start 3 is skipped but starts 9 and 20
                // still prompt. With three rejections none do.
                if ((TEMP_num_solutions_popups_rejected == 0 && level_data.times_started == solution_prompt_FREE_1) || (TEMP_num_solutions_popups_rejected <= 1 && level_data.times_started == solution_prompt_FREE_2) || (TEMP_num_solutions_popups_rejected <= 2 && level_data.times_started == solution_prompt_FREE_3))
                {
                    POP_UP_generic.Instance.questions(string.Empty, Text_Data.QUESTION_unlock_solution_TAPS, 6, 1);
                }

                // Returns true even when times_started matches none of the prompt counts, which
                // ends the start-of-level chain.
                return true;
            }
            else
            {
                return false;
            }
    }

    private bool check_to_show_view_PAID_solution_popup()
    {
        bool btaps_solution_seen = false;
        bool btime_solution_seen = false;
        // Offline, the seen flags and completion come from the saved entry for the current world
        // and level. Online, the seen flags come from SaveDataManager's lists and completion stays
        // false.
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE) btaps_solution_seen = ResourcesSingleton<SaveDataManager>.Instance.GetEntryFromWorldAndLevel(ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex, ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex).tapsSolution;
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE) btaps_solution_seen = ResourcesSingleton<SaveDataManager>.Instance.check_tap_solution_list();
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE) btime_solution_seen = ResourcesSingleton<SaveDataManager>.Instance.GetEntryFromWorldAndLevel(ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex, ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex).timeSolution;
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE) btime_solution_seen = ResourcesSingleton<SaveDataManager>.Instance.check_time_solution_list();

        int num_tries = 0;
        bool taps_complete = false;
        bool time_complete = false;
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            IndividualSaveDataEntry level_data = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();
            num_tries = level_data.times_started;
            taps_complete = level_data.tapsComplete;
            time_complete = level_data.timeComplete;

        }
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE) num_tries = current_online_level_retries;

        // Paid offers need at least one unlocked solution, while the free offer needs zero, so the
        // two never apply to the same player state.
        if (Solution_Manager.solution_available && SaveDataManager.STATS_num_solutions_unlocked > 0)
        {
            // && binds tighter than ||, so this reads: 8 tries with under 50 levels completed, 40
            // tries with under 100 completed, or 150 tries regardless. For example, 8 tries with
            // 60 levels completed shows nothing.
            if (num_tries == solution_prompt_paid_1 && SaveDataManager.STATS_num_levels_completed < 50 || (num_tries == solution_prompt_paid_2 && SaveDataManager.STATS_num_levels_completed < 100 || num_tries == solution_prompt_paid_3))
            {
                // The taps solution is offered first. The time solution is offered only when the
                // taps one is complete or already seen.
                if (!taps_complete && !btaps_solution_seen)
                {
                    POP_UP_generic.Instance.create_confirm_purchase_popup(10, 1, 0, RemoteVariables.SOLUTIONS_COST, 0, this.transform.position.x, this.transform.position.y);
                    return true;
                }
                if (!time_complete && !btime_solution_seen)
                {
                    POP_UP_generic.Instance.create_confirm_purchase_popup(10, 2, 0, RemoteVariables.SOLUTIONS_COST, 0, this.transform.position.x, this.transform.position.y);
                    return true;
                }
            }
        }

        return false;
    }

    private bool check_to_show_skip_level_popup()
    {
        int num_tries = 0;
        // In an offline daily challenge the count stays 0, which matches neither skip threshold.
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE && !DAILY_challenges.daily_challenge_gamemode)
        {
            IndividualSaveDataEntry level_data = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();
            num_tries = level_data.times_started;
        }
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE) num_tries = current_online_level_retries;

        // Same precedence as the paid check: 30 tries with under 80 levels completed, or 100 tries
        // at any point.
        if (num_tries == solution_prompt_skip_1 && SaveDataManager.STATS_num_levels_completed < 80 || num_tries == solution_prompt_skip_2)
        {
            POP_UP_generic.Instance.skip_level_popup(Text_Data.QUESTION_skip_level, string.Empty, 3, 0);
            return true;
        }

        return false;
    }

    // #######################################################
    // #################### WORLD COMPLETE####################
    // #######################################################
    private bool check_to_show_world_complete_popup() // this needs to be checked after current world complete is updated before unlock next world popup check
    {
        // The chain stops whenever the current world reports completed. This method creates no
        // popup itself.
        return ResourcesSingleton<SaveDataManager>.Instance.check_world_completed(ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex);
    }

    // #######################################################
    // #################### GET PERFECTS ####################
    // #######################################################
    private bool check_to_show_get_perfects_popup()
    {
        // Applies once completed levels pass the stored threshold and until 100 levels are
        // completed.
        if (SaveDataManager.STATS_num_levels_completed < 100 && SaveDataManager.STATS_num_levels_completed > SaveDataManager.TUTORIAL_number_levels_until_perfects_prompt) // num of levels required should be 0 if they have legit played a few
        {
            IndividualSaveDataEntry level_data = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();
            // Fires when the level just won is missing either the taps or the time goal. When both
            // are done, the win chain moves on to achievements.
            if (!level_data.tapsComplete || !level_data.timeComplete)
            {
                ResourcesSingleton<SaveDataManager>.Instance.update_number_levels_until_perfect_prompt();
                // 50 is kept only when the mode is neither offline nor online. Otherwise the
                // remote reward for that mode replaces it.
                int coins_reward = 50;
                if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE) coins_reward = RemoteVariables.FIRST_WIN_COIN_REWARD;
                if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE) coins_reward = RemoteVariables.FIRST_WIN_COIN_REWARD_ONLINE;
                string details = string.Format(Text_Data.NOTIFICATIONS_complete_taps_or_time_for, coins_reward);
                POP_UP_generic.Instance.notifications(string.Empty, details, 3, 1, 0);
                return true;
            }
            else
            {
                return false;
            }
        }

        return false;
    }

    // #######################################################
    // #################### ACHIEVEMENTS UNLOCKED ####################
    // #######################################################
    private bool check_to_show_achievements_popup()
    {
        // The result of ACHIEVEMENTS.check_achievements decides whether the chain stops.
        return ACHIEVEMENTS.Instance.check_achievements();
    }


    // #######################################################
    // #################### RATE GAME ####################
    // #######################################################
    private bool check_to_show_rate_game_popup()
    {
        // Compares total play time in seconds against the stored threshold, 900 seconds by
        // default. The threshold is updated after the popup opens.
        if (SaveDataManager.STATS_time_played_in_total > SaveDataManager.NUM_secs_until_rate_game_prompt)
        {
            // INDICATE THIS PROMPT HAS BEEN SEEN
            POP_UP_generic.Instance.questions(Text_Data.QUESTION_rate_game_details, Text_Data.QUESTION_rate_game_details, 1, 1);
            ResourcesSingleton<SaveDataManager>.Instance.update_secs_until_rate_game_prompt();
            return true;
        }
        else
        {
            return false;
        }
    }

    // #######################################################
    // #################### UNLOCK WORLD ####################
    // #######################################################
    private bool check_to_show_unlock_world_popup()
    {
        int current_coins = ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected();

        // Scans worlds 0 to 8 in order and acts on the first affordable, still-locked world. Coins
        // must be strictly greater than the cost, so having exactly the cost is not enough.
        for (int i = 0; i < 9; i++)
        {
            if (current_coins > RemoteVariables.UNLOCK_WORLD_COSTS[i] && PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[i]) == 0)
            {
                // If that world was the one offered last time, the offer is withdrawn and false is
                // returned without checking later worlds. Because the field starts at 0, an
                // affordable locked world 0 is treated as already offered.
                if (i == previous_affordable_world)
                {
                    // canel the popup as still loading after just seeing it
                    TUTORIALS.show_new_available_world = 0; // cancel visual element
                    return false;
                }
                else
                {
                    // The index goes to TUTORIALS for its visual marker and is remembered so the
                    // next check does not repeat the offer.
                    TUTORIALS.show_new_available_world = i;
                    previous_affordable_world = i;
                    POP_UP_generic.Instance.questions(Text_Data.QUESTION_unlock_world_1, Text_Data.QUESTION_unlock_world_2, 3, 1);
                    return true;
                }
            }
        }

        return false;
    }

    // #######################################################
    // #################### GO TO EXPLORE####################
    // #######################################################
    private bool check_to_show_go_to_explore()
    {
        // Offered to players with fewer than three online levels completed, once completed levels
        // exceed the stored threshold (25 by default). The threshold is updated before the popup
        // shows.
        if (SaveDataManager.STATS_num_online_levels_completed < 3 && SaveDataManager.STATS_num_levels_completed > SaveDataManager.TUTORIAL_number_levels_until_explore_prompt) // num of levels required should be 0 if they have legit played a few
        {
            ResourcesSingleton<SaveDataManager>.Instance.update_number_levels_until_explore_prompt();
            POP_UP_generic.Instance.questions(Text_Data.MENU_main_subtitle_[1], Text_Data.QUESTION_play_user_generated_levels, 4, 1);
            return true;
        }
        else
        {
            return false;
        }
    }

    // #######################################################
    // #################### GO TO CREATE ####################
    // #######################################################
    private bool check_to_show_go_to_create()
    {
        // Offered to players with at most one uploaded level, once completed levels exceed the
        // stored threshold (40 by default).
        if (SaveDataManager.STATS_total_uploaded_levels <= 1 && SaveDataManager.STATS_num_levels_completed > SaveDataManager.TUTORIAL_number_levels_until_create_prompt) // num of levels required should be 0 if they have legit played a few
        {
            ResourcesSingleton<SaveDataManager>.Instance.update_number_levels_until_create_prompt();

            POP_UP_generic.Instance.questions(Text_Data.MENU_main_subtitle_[6], Text_Data.QUESTION_create_your_own_level, 5, 1);
            return true;
        }
        else
        {
            return false;
        }
        
    }

    // ###########################################################
    // #################### NEW LIKES SINCE LAST CHECK ####################
    // ###########################################################
    private bool check_to_show_new_likes_popup()
        {
            int num_new_likes = ResourcesSingleton<SaveDataManager>.Instance.check_if_new_likes_since_last_check();
            if (num_new_likes > 0)
            {
                // The number of new likes is passed through to the notification.
                POP_UP_generic.Instance.notifications(Text_Data.NOTIFICATIONS_you_have_new_likes, Text_Data.NOTIFICATIONS_go_to_shop_to_convert, 6, 1, num_new_likes);
                return true;
            }

            return false;
    }

    // ###########################################################
    // #################### EXPLORE LEVELS INTRO ####################
    // ###########################################################
    private bool check_to_show_explore_intro()
    {

        if (Rotate_main_menus.current_main_menu_index == 1 && SaveDataManager.TUTORIAL_num_explore_butt_pressed <= 1) // this is <= 1 to account for tutorial setup at also counting as pressed
        {
            POP_UP_generic.Instance.notifications(Text_Data.MENU_main_subtitle_[1], Text_Data.NOTIFICATIONS_play_user_levels, 1, 1, 0);
            return true;
        }
        else
        {
            return false;
        }
    }

    // ###########################################################
    // #################### CREATE LEVELS INTRO ####################
    // ###########################################################
    private bool check_to_show_create_intro()
    {
        // Returns true whenever the create main pages are open, even when neither popup below
        // applies. In that state the likes and achievements checks are never reached.
        if (Rotate_main_menus.current_main_menu_index == 6 && Create_Main_Menu.current_menu_zoom_layer == 2) // ONLY WHEN IN THE MAIN PAGES
        {
            // Up to one press gets the full intro. From two to four presses, with the create
            // tutorial unfinished, the player is asked to start it. At five or more presses, or
            // once the tutorial is done, nothing is shown.
            if (SaveDataManager.TUTORIAL_num_create_butt_pressed <= 1)
            {
                // full intro such as tutorial
                POP_UP_generic.Instance.notifications(Text_Data.MENU_main_subtitle_[6], Text_Data.NOTIFICATIONS_create_share_levels, 2, 1, 0);
            }
            else if (SaveDataManager.TUTORIAL_create_completed == 0 && SaveDataManager.TUTORIAL_num_create_butt_pressed < 5)
            {
                POP_UP_generic.Instance.questions(string.Empty, Text_Data.QUESTION_create_tutorial, 7, 1);
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    // #######################################################
    // #################### NEW BEST ONLINE TIME FOR THAT LEVEL ####################
    // #######################################################
    private bool check_to_show_new_best_online_popup()
    {
        return false;
    }
}
