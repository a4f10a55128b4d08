/*
 * Tracks four tiers of twelve achievements each (easy, medium, hard, expert) as parallel static
 * arrays of current progress and target values. set_up_achievement_info copies player statistics
 * from SaveDataManager and thresholds from GlobalSettings or literals into those arrays, once in
 * Start and again on every check. check_achievements first recounts the per-world
 * perfect-completion statistics and then refreshes the arrays. If no pop-up is on screen, it
 * unlocks at most one newly met achievement through create_pop_up, which records the unlock in
 * SaveDataManager and shows the achievement pop-up.
 */
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Slot i of each current array pairs with slot i of the matching target array, and an achievement
/// counts as met when current is greater than or equal to target. The arrays are static, so every
/// instance shares them. Each holds exactly 12 entries, matching the 0 to 11 index loop in
/// check_achievements.
/// </summary>
public class ACHIEVEMENTS : SceneSingleton<ACHIEVEMENTS>
{
    // Achievements    -       level         target
    public static int[] achievements_easy_current_ = new int[12];
    public static int[] achievements_easy_target_ = new int[12];

    public static int[] achievements_medium_current_ = new int[12];
    public static int[] achievements_medium_target_ = new int[12];

    public static int[] achievements_hard_current_ = new int[12];
    public static int[] achievements_hard_target_ = new int[12];

    public static int[] achievements_expert_current_ = new int[12];
    public static int[] achievements_expert_target_ = new int[12];




    /// <summary>
    /// Fills the arrays when the scene starts, so the public arrays hold saved progress rather than
    /// their initial zeros from the first frame on.
    /// </summary>
    void Start () {

        set_up_achievement_info();

    }

    /// <summary>
    /// Copies each statistic by value into the int arrays, so later changes to SaveDataManager
    /// statistics are not seen until this method runs again. Several statistics feed more than one
    /// tier with different thresholds: STATS_num_perfect_taps is slot 1 of easy (target 5), medium
    /// and hard, and STATS_time_played_in_total feeds easy 8, medium 7 and expert 8.
    /// </summary>
    void set_up_achievement_info()
    {
        
        // NORMAL -------------------------------------------------------
        // number of jumps total
        achievements_easy_current_[0] = SaveDataManager.STATS_num_jumps_total;
        achievements_easy_target_[0] = GlobalSettings.easy_jumps_target;
        // NUMBER OF TIMES PRESSED INDEX
        achievements_easy_current_[1] = SaveDataManager.STATS_num_perfect_taps;
        achievements_easy_target_[1] = 5;
         //NUMBER OF TIMES TIME INDEX
         achievements_easy_current_[2] = SaveDataManager.STATS_num_perfect_time;
        achievements_easy_target_[2] = 5;
        // total coins INDEX
        achievements_easy_current_[3] = SaveDataManager.STATS_num_coins_collected_total;
        achievements_easy_target_[3] = GlobalSettings.easy_coins_target;
        // number uploaded INDEX
        achievements_easy_current_[4] = SaveDataManager.STATS_total_uploaded_levels;
        achievements_easy_target_[4] = 1;
        // special unlocked INDEX
        achievements_easy_current_[5] = SaveDataManager.STATS_num_special_platforms_unlocked;
        achievements_easy_target_[5] = 1;
        // backs unlocked INDEX
        achievements_easy_current_[6] = SaveDataManager.STATS_num_backgrounds_unlocked;
        achievements_easy_target_[6] = 1;
        //online INDEX
        achievements_easy_current_[7] = SaveDataManager.STATS_num_levels_online_completed;
        achievements_easy_target_[7] = 1;
        // play time INDEX
        achievements_easy_current_[8] = SaveDataManager.STATS_time_played_in_total;
        achievements_easy_target_[8] = GlobalSettings.easy_play_time_total_secs_target;
        // rating button pressed
        achievements_easy_current_[9] = SaveDataManager.STATS_num_rate_button_pressed;
        achievements_easy_target_[9] = 1;
        // SCORE SHARED
        achievements_easy_current_[10] = SaveDataManager.STATS_num_uploaded_levels_shared;
        achievements_easy_target_[10] = 1;
        // share button pressed
        achievements_easy_current_[11] = SaveDataManager.STATS_num_share_butt_pressed;
        achievements_easy_target_[11] = 1;
        
        // MEDIUM -------------------------------------------------------------
        // PLAYED A LEVEL WITH # TAPS INDEX
        achievements_medium_current_[0] = SaveDataManager.STATS_num_lvls_over_100_taps;
        achievements_medium_target_[0] = 1;
        //total perfect taps INDEX
        achievements_medium_current_[1] = SaveDataManager.STATS_num_perfect_taps;
        achievements_medium_target_[1] = GlobalSettings.medium_perfect_taps_target;
        // total perfect times INDEX
        achievements_medium_current_[2] = SaveDataManager.STATS_num_perfect_time;
        achievements_medium_target_[2] = GlobalSettings.medium_perfect_time_target;
        // likes obtained INDEX
        achievements_medium_current_[3] = SaveDataManager.STATS_total_likes_from_uploads;
        achievements_medium_target_[3] = GlobalSettings.medium_likes_target;
        // PLAYED A LEVEL WHICH MOVED TO THE NEXT PAGE INDEX
        achievements_medium_current_[4] = SaveDataManager.STATS_level_on_new_page;
        achievements_medium_target_[4] = 1;
        // WORLDS COMPLTED TIME OR TAPS INDEX
        achievements_medium_current_[5] = SaveDataManager.STATS_num_worlds_completed;
        achievements_medium_target_[5] = 3;
        // number of deaths
        achievements_medium_current_[6] = SaveDataManager.STATS_num_player_died;
        achievements_medium_target_[6] = GlobalSettings.medium_player_deaths_target;
        //time played
        achievements_medium_current_[7] = SaveDataManager.STATS_time_played_in_total;
        achievements_medium_target_[7] = GlobalSettings.medium_play_time_total_secs_target;
        // likes given INDEX
        achievements_medium_current_[8] = SaveDataManager.STATS_num_likes_given;
        achievements_medium_target_[8] = GlobalSettings.medium_likes_given_target;
        // NUMBER OF SOLUTIONS INDEX
        achievements_medium_current_[9] = SaveDataManager.STATS_num_solutions_unlocked;
        achievements_medium_target_[9] = GlobalSettings.medium_solutions_watched_target;
        // ADD FREIND INDEX
        achievements_medium_current_[10] = SaveDataManager.STATS_num_friends_added;
        achievements_medium_target_[10] = 1;
        // FELL OFF SCREEN
        achievements_medium_current_[11] = SaveDataManager.STATS_num_player_fell_off_screen;
        achievements_medium_target_[11] = 1;

        // HARD -------------------------------------------------------------

        // PLAYED A LEVEL WITH # TAPS INDEX
        achievements_hard_current_[0] = SaveDataManager.STATS_num_lvls_over_500_taps;
        achievements_hard_target_[0] = 1;

        //total perfect taps INDEX
        achievements_hard_current_[1] = SaveDataManager.STATS_num_perfect_taps;
        achievements_hard_target_[1] = GlobalSettings.hard_perfect_taps_target;
        // total perfect times INDEX
        achievements_hard_current_[2] = SaveDataManager.STATS_num_perfect_time;
        achievements_hard_target_[2] = GlobalSettings.hard_perfect_taps_target;
        // WORLDS COMPLTED TIME OR TAPS INDEX
        achievements_hard_current_[3] = SaveDataManager.STATS_num_worlds_completed_perfect_taps;
        // Hard slots 3, 4 and 9 and expert slot 7 read the world counters that check_achievements
        // rebuilds just before calling this method.
        achievements_hard_target_[3] = 1;
        // WORLDS COMPLTED TIME OR TAPS INDEX
        achievements_hard_current_[4] = SaveDataManager.STATS_num_worlds_completed_perfect_time;
        achievements_hard_target_[4] = 1;
        // levels uploaded
        achievements_hard_current_[5] = SaveDataManager.STATS_total_uploaded_levels;
        achievements_hard_target_[5] = GlobalSettings.hard_number_levels_uploaded;
        // likes converted
        achievements_hard_current_[6] = SaveDataManager.STATS_num_likes_converted;
        achievements_hard_target_[6] = GlobalSettings.hard_number_likes_converted_target;
        // num blocks created INDEX 7
        achievements_hard_current_[7] = SaveDataManager.STATS_num_segments_drawn;
        achievements_hard_target_[7] = GlobalSettings.hard_number_blocks_to_draw;
        // num dialy quests in a row INDEX 8
        achievements_hard_current_[8] = SaveDataManager.STATS_num_dailys_in_a_row_TOTAL;
        achievements_hard_target_[8] = 20;
        // WORLDS COMPLTED TIME OR TAPS INDEX
        achievements_hard_current_[9] = SaveDataManager.STATS_num_worlds_completed_perfect_time_AND_taps;
        achievements_hard_target_[9] = 1;
        // DIED any count
        achievements_hard_current_[10] = SaveDataManager.STATS_num_player_died;
        achievements_hard_target_[10] = GlobalSettings.hard_player_deaths_target;
        // levels shared
        achievements_hard_current_[11] = SaveDataManager.STATS_num_uploaded_levels_shared;
        achievements_hard_target_[11] = GlobalSettings.hard_uploaded_levels_shared_target;

        // EXPERT -------------------------------------------------------


        achievements_expert_current_[0] = SaveDataManager.STATS_num_jumps_total;
        achievements_expert_target_[0] = GlobalSettings.expert_jumps_target;
        // NUMBER OF TIMES PRESSED INDEX
        achievements_expert_current_[1] = SaveDataManager.STATS_num_better_perfect_taps;
        // Expert slots 1 and 2 read the better-perfect statistics rather than the plain ones used
        // by easy slots 1 and 2, with the same literal target of 5.
        achievements_expert_target_[1] = 5;
        //NUMBER OF TIMES TIME INDEX
        achievements_expert_current_[2] = SaveDataManager.STATS_num_better_perfect_time;
        achievements_expert_target_[2] = 5;
        // total coins INDEX
        achievements_expert_current_[3] = SaveDataManager.STATS_num_coins_collected_total;
        achievements_expert_target_[3] = GlobalSettings.expert_coins_target;
        // likes obtained INDEX
        achievements_expert_current_[4] = SaveDataManager.STATS_total_likes_from_uploads;
        achievements_expert_target_[4] = GlobalSettings.expert_likes_target;
        // LEVEL WITH 100 LIKES?
        achievements_expert_current_[5] = SaveDataManager.STATS_num_levels_with_100_likes;
        achievements_expert_target_[5] = 1;
        // LEVEL ON BEST PAGE INDEX
        achievements_expert_current_[6] = SaveDataManager.STATS_level_on_best_page;
        achievements_expert_target_[6] = 1;
        // WORLDS COMPLTED TIME OR TAPS INDEX
        achievements_expert_current_[7] = SaveDataManager.STATS_num_worlds_completed_perfect_time_AND_taps;
        achievements_expert_target_[7] = GlobalSettings.expert_perfect_worlds_target;
        //time played
        achievements_expert_current_[8] = SaveDataManager.STATS_time_played_in_total;
        achievements_expert_target_[8] = GlobalSettings.expert_play_time_total_secs_target;
         // likes given INDEX
        achievements_expert_current_[9] = SaveDataManager.STATS_num_likes_given;
        achievements_expert_target_[9] = GlobalSettings.expert_likes_given_target;
        // SCORE SHARED
        achievements_expert_current_[10] = SaveDataManager.STATS_num_share_butt_pressed;
        achievements_expert_target_[10] = GlobalSettings.expert_score_shared_target;
        //SHARE
        achievements_expert_current_[11] = 0;
        achievements_expert_target_[11] = 1;

    }

    /// <summary>
    /// Returns true when it has just unlocked and announced an achievement, and false when nothing
    /// new was met or a pop-up was already showing. Because it returns on the first match, a player
    /// who meets several achievements at once sees them over several calls, one per call. They come
    /// in index order, with easy before medium, hard and expert at each index.
    /// </summary>
    public bool check_achievements()
    {
        // update jump counter
        ResourcesSingleton<SaveDataManager>.Instance.num_jumps_total(SaveDataManager.STATS_num_jumps_in_current_level);
        
        // The three world counters are zeroed and then rebuilt from every level's save entry, so
        // repeated calls recount instead of adding to the previous total.
        SaveDataManager.STATS_num_worlds_completed_perfect_time_AND_taps = 0;
        SaveDataManager.STATS_num_worlds_completed_perfect_taps = 0;
        SaveDataManager.STATS_num_worlds_completed_perfect_time = 0;

        // Walks 9 worlds of 12 levels each; the tap and time tallies restart at zero for every
        // world.
        for (int world_index=0;world_index< 9;world_index++)
        {
            int this_world_tap_count = 0;
            int this_world_time_count = 0;

            for(int level_index = 0; level_index <12; level_index++)
            {
                // we are comparing by world
                IndividualSaveDataEntry level_info = ResourcesSingleton<SaveDataManager>.Instance.get_data_for_any_world_or_level(world_index, level_index);
                // count of completed worlds
                if (level_info.tapsComplete == true)
                {
                    this_world_tap_count += 1;
                }
                if (level_info.timeComplete == true)
                {
                    this_world_time_count += 1;
                }
                // A tally can only reach 12 on the last level (level_index 11), so each add_one
                // call fires at most once per world even though the check sits inside the level
                // loop. Example: a world with all 12 taps complete and 11 times complete adds one
                // to the perfect-taps counter only.
                if (this_world_tap_count == 12)
                {
                    ResourcesSingleton<SaveDataManager>.Instance.num_worlds_completed_perfect_taps_add_one();
                }

                if (this_world_time_count == 12)
                {
                    ResourcesSingleton<SaveDataManager>.Instance.num_worlds_completed_perfect_time_add_one();
                }

                if (this_world_tap_count == 12 && this_world_time_count == 12)
                {
                    ResourcesSingleton<SaveDataManager>.Instance.num_worlds_completed_perfect_time_AND_taps_add_one();
                }

            }
        }
                

        // The refresh must follow the recount, otherwise the world-completion slots would compare
        // against the previous call's counts.
        set_up_achievement_info();

        // Skips unlocking entirely while a pop-up is already on screen, leaving the achievement to
        // be found on a later call.
        if (POP_UP_generic.first_pop_up_onscreen == 0)
        {
            for (int i = 0; i < 12; i++)
            {
           
                // PlayerPrefs.GetInt returns 0 for a key that was never set, so an achievement
                // with no stored flag is treated as still locked. Example: with easy target 1 at 5
                // and STATS_num_perfect_taps at 5, 5 >= 5 unlocks easy slot 1 if its flag is 0.
                if (PlayerPrefs.GetInt(SaveDataManager.achievements_easy_unlocked[i]) == 0 && achievements_easy_current_[i] >= achievements_easy_target_[i])
                {
                    create_pop_up(0,i);
                    return true;
                }

                if (PlayerPrefs.GetInt(SaveDataManager.achievements_med_unlocked[i]) == 0 && achievements_medium_current_[i] >= achievements_medium_target_[i])
                {
                    create_pop_up(1, i);
                    return true;
                }

                if (PlayerPrefs.GetInt(SaveDataManager.achievements_hard_unlocked[i]) == 0 && achievements_hard_current_[i] >= achievements_hard_target_[i])
                {
                    create_pop_up(2, i);
                    return true;
                }

                if (PlayerPrefs.GetInt(SaveDataManager.achievements_expert_unlocked[i]) == 0 && achievements_expert_current_[i] >= achievements_expert_target_[i])
                {
                    create_pop_up(3, i);
                    return true;
                }
            }
        }


        return false; // YOU DIDNT DO IT
    }

    /// <summary>
    /// difficulty selects the tier (0 easy, 1 medium, 2 hard, 3 expert) and this_index the slot
    /// within it. The unlock goes through SaveDataManager's tier-specific method before the pop-up
    /// is shown. A difficulty outside 0 to 3 would record nothing but still show the pop-up;
    /// check_achievements only passes 0 to 3.
    /// </summary>
    void create_pop_up(int difficulty, int this_index)
    {
        SceneSingleton<AUDIO_UI_play_controller>.Instance.play_win_challenge_sound();

        if (difficulty == 0)
        {
            ResourcesSingleton<SaveDataManager>.Instance.unlock_achieve_easy(this_index);
        }

        if (difficulty == 1)
        {
            ResourcesSingleton<SaveDataManager>.Instance.unlock_achieve_med(this_index);

        }

        if (difficulty == 2)
        {
            ResourcesSingleton<SaveDataManager>.Instance.unlock_achieve_hard(this_index);

        }

        if (difficulty == 3)
        {
            ResourcesSingleton<SaveDataManager>.Instance.unlock_achieve_expert(this_index);
        }


        SceneSingleton<POP_UP_generic>.Instance.create_achievement_popup(true,2,difficulty,this_index);
    }
}
