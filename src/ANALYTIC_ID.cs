/*
 * Enumerates analytics event identifiers, grouped by name prefix into play, daily, explore, pause,
 * menu, editor, unlock, tutorial, shop, ads, friends, text and solution events.
 */
using UnityEngine;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

public enum ANALYTIC_ID
{
    /// <summary>
    /// Values are implicit and ordered from zero here, so inserting or reordering members shifts
    /// every later number if these are stored as integers.
    /// </summary>
    OFFLINE_WORLD_SELECT_ENTERED,
    PLAY_level_started,
    PLAY_level_retryed,
    PLAY_level_exited,
    PLAY_level_shared,
    PLAY_player_died,
    PLAY_level_difficulty,
    /// <summary>
    /// Ten consecutive per-world completion events, world 01 through world 10, one member for each
    /// world.
    /// </summary>
    PLAY_level_completed_world_01,
    PLAY_level_completed_world_02,
    PLAY_level_completed_world_03,
    PLAY_level_completed_world_04,
    PLAY_level_completed_world_05,
    PLAY_level_completed_world_06,
    PLAY_level_completed_world_07,
    PLAY_level_completed_world_08,
    PLAY_level_completed_world_09,
    PLAY_level_completed_world_10,
    
    DAILY_level_completed,

    EXPLORE_level_started,
    EXPLORE_level_completed,
    EXPLORE_level_retryed,
    EXPLORE_level_shared,
    EXPLORE_rate_level,
    EXPLORE_player_died,
    EXPLORE_search_pressed,

    PAUSE_play_retryed,
    PAUSE_play_exit,

    MENU_type_entered,

    EDITOR_play,
    EDITOR_level_complete,
    EDITOR_save,
    EDITOR_load,
    EDITOR_options,
    EDITOR_pencil,
    EDITOR_eraser,
    EDITOR_upload,
    EDITOR_upload_confirm,
    EDITOR_share_image,
    EDITOR_player_died,

    UNLOCK_query,
    UNLOCK_confirm,
    UNLOCK_not_enough_coins,

    TUTORIALS_go_to_unlock_world,
    TUTORIALS_go_to_press_explore,
    TUTORIALS_go_to_press_create,

    SHOP_convert_coins,
    SHOP_BITS_PURCHASED,

    ADS_interstitial,
    ADS_reward_get_coins,
    ADS_reward_show_taps_solution,
    ADS_reward_show_time_solution,
    ADS_reward_skip_level,
    ADS_reward_double_world_coins,

    FRIENDS_added_friend,

    TEXT_language,

    SOLUTION_unlocked
}
