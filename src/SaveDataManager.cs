/*
 * Stores player progress and a large set of counters for a Unity game in PlayerPrefs. Per-level
 * offline progress lives in one ProgressSaveEntry, which is serialized to JSON under
 * LEVEL_SAVE_DATA. Unlock flags, stats, tutorial counters, ad state and daily-challenge state each
 * sit under their own PlayerPrefs key and are mirrored in public static fields. Awake must run
 * first: it creates any missing key with a default, loads the keys into the statics and
 * deserializes the level progress. Most counter methods re-read their key, change it and write it
 * back, while level, coin and online-result methods change worldSaveData and call Save to write
 * the JSON and flush.
 */
using Common;
using GameSparks.Api.Requests;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Other code reaches this instance through ResourcesSingleton&lt;SaveDataManager&gt;.Instance, and
/// several methods here also call through that accessor. The instance fields below hold the current
/// selection, while the statics are shared by all callers.
/// </summary>
public class SaveDataManager : ResourcesSingleton<SaveDataManager>
{
    //***********************************
    [SerializeField] private ProgressSaveEntry worldSaveData;

    /// <summary>
    /// Inspector-set definitions for the regular worlds. Their count sets how many world groups
    /// InitializeData builds. Their unlock thresholds drive GetWorldUnlocked, and level assets for
    /// world indices 0 and up are read from here.
    /// </summary>
    [SerializeField] private WorldLevelDefinitions[] worldData;

    /// <summary>
    /// Daily challenge levels. GetFileForLevel reads only element 0 for world index -2, while
    /// GetDailyLevelData indexes this array by current_daily_world.
    /// </summary>
    [SerializeField] private WorldLevelDefinitions[] dailyWorldData;

    /// <summary>
    /// Reserve levels, reached through GetFileForLevel with world index -3, which reads only
    /// element 0.
    /// </summary>
    [SerializeField] private WorldLevelDefinitions[] reserveWorldData;

    public string onlineLevelId = null;

    ///PLAYER STATS

    public int currentLvlIndex = -1;
    /// <summary>
    /// Together with currentLvlIndex, this selects the level that SaveOfflineLevel, the
    /// current-level getters and save_offline_solutions_unlocked read and write. Both start at -1,
    /// so they must be set before any of those calls or the array lookups throw.
    /// </summary>
    public int currentWorldIndex = -1;
    /// <summary>
    /// The daily selection fields are loaded from the daily_current_* keys in Awake and changed by
    /// set_daily_world_and_level. GetDailyLevelData uses the world and level values to pick the
    /// asset.
    /// </summary>
    public int current_daily_level = -1;
    public int current_daily_world = -1;
    public int current_daily_challenge_option = -1;

    /// <summary>
    /// Identifier of the online level in play. The solution-list methods and
    /// save_online_level_completed_first_time store or look up this value, so it must be set before
    /// they run.
    /// </summary>
    public string current_online_id = "empty";

    //Tutorial while creating values
    public static int TUTORIAL_create_completed = 0;

    //***********************************************************************
    //NUMBER OF TIMES EITHER THE ONLINE OR OFFLINE SOLITAIRE LEVEL IS COMPLETED
    public static int STATS_num_levels_completed = 0;

    //*************
    //ONLINE LEVELS
    public static int STATS_num_online_levels_completed = 0;

    /// <summary>
    /// Many of these STATS_ counters are loaded in Awake and kept in step by a matching *_add_one
    /// method that re-reads the key, changes it and writes it back. Some are kept under keys
    /// beginning with tutorial_; this one, for instance, is kept under
    /// tutorial_num_share_butt_pressed.
    /// </summary>
    public static int STATS_num_share_butt_pressed = 0;

    public static int STATS_num_worlds_unlocked = 0;

    public static int STATS_num_segments_drawn = 0;

    //************************
    //NUMBER OF TIMES LIKE BUTTON PRESSED
    public static int STATS_num_like_butt_pressed = 0;

    /// <summary>
    /// STATS_num_jumps_in_current_level has no key of its own. num_jumps_total zeroes it after
    /// adding a level's jumps to the stored total.
    /// </summary>
    public static int STATS_num_jumps_total = 0;
    public static int STATS_num_jumps_in_current_level = 0;
    public static int STATS_num_coins_collected_total = 0;
    public static int STATS_num_lvls_over_100_taps = 0;
    public static int STATS_num_lvls_over_500_taps = 0;
    public static int STATS_num_perfect_taps = 0;
    public static int STATS_num_perfect_time = 0;

    public static int STATS_num_better_perfect_taps = 0;
    public static int STATS_num_better_perfect_time = 0;

    /// <summary>
    /// STATS_new_likes is derived, not stored: it is total_likes minus likes_at_last_collection,
    /// recomputed in Awake and in the likes methods. For example, 57 total likes with 50 already
    /// collected gives 7.
    /// </summary>
    public static int STATS_new_likes = 0;
    public static int STATS_total_likes_from_uploads = 0;
    public static int STATS_total_uploaded_levels = 0;
    public static int STATS_likes_at_last_check = 0;
    public static int STATS_num_levels_with_100_likes = 0;
    public static int STATS_num_likes_converted = 0;
    public static int STATS_total_level_plays = 0;
    public static int STATS_num_worlds_completed = 0;
    public static int STATS_num_player_died = 0;
    public static int STATS_num_likes_given = 0;
    public static int STATS_num_special_platforms_unlocked = 0;
    public static int STATS_num_backgrounds_unlocked = 0;
    public static int STATS_num_levels_online_completed = 0;
    public static int STATS_num_rate_button_pressed = 0;
    public static int STATS_num_uploaded_levels_shared = 0;
    public static int STATS_num_ads_watched = 0;
    public static int STATS_num_coin_packs_purchased = 0;
    public static int STATS_num_player_fell_off_screen = 0;
    /// <summary>
    /// The three perfect-world counters have no PlayerPrefs key. Their *_add_one methods only raise
    /// these statics, so they start from 0 on each launch.
    /// </summary>
    public static int STATS_num_worlds_completed_perfect_taps = 0;
    public static int STATS_num_worlds_completed_perfect_time = 0;
    public static int STATS_num_worlds_completed_perfect_time_AND_taps = 0;

    public static int STATS_num_solutions_unlocked = 0;
    public static int STATS_num_solutions_popups_rejected = 0;
    public static int STATS_num_explore_popups_rejected = 0;
    public static int STATS_num_create_popups_rejected = 0;
    public static int STATS_num_friends_added = 0;

    //DAILY
    public static int STATS_num_dailys_in_a_row = 0;
    /// <summary>
    /// set_dailys_in_a_row raises both daily counters. reset_dailys_in_a_row zeroes only the
    /// streak, while the TOTAL counter keeps growing until reset_dailys_in_a_row_TOTAL clears it.
    /// </summary>
    public static int STATS_num_dailys_in_a_row_TOTAL = 0;

    //***************************************************************************
    //STATS START --------------------------------------------------
    //TIME AND TIME PLAYED
    public static int STATS_level_on_new_page = 0;
    public static int STATS_level_on_best_page = 0;
    public static int STATS_time_played_in_total = 0;

    /// <summary>
    /// Ad state loaded in Awake. The remaining count comes from ads_remaining, seeded with
    /// GlobalSettings.MAX_NUMBER_SKIP_LEVEL_ADS on first run, and the skip-ad wait comes from
    /// time_remaining_until_skip_ad.
    /// </summary>
    public static int ADS_remaining_this_sesion = 0;
    public static int ADS_time_until_next_skip_ad = 0;
    public static int ADS_real_time_ad_reset_secs = 0;

    /// <summary>
    /// These 0/1 flags mirror the daily_active and daily_complete keys. set_daily_active_status and
    /// daily_challenge_complete write the key and the static together so they stay equal.
    /// </summary>
    public static int DAILY_challenge_active;
    public static int DAILY_challenge_complete;

    /// <summary>
    /// Both hold DateTime.ToBinary values parsed from the date_completed and last_daily_reset
    /// strings. The day-count methods turn them back into dates with DateTime.FromBinary.
    /// </summary>
    public static long DAILY_last_time_completed;
    public static long DAILY_last_time_reset;
    
    public static int STATS_time_played_in_current_level = 0;

    //TUTORIAL VARIABLES
    public static int TUTORIAL_number_levels_until_explore_prompt = 0;
    public static int TUTORIAL_number_levels_until_create_prompt = 0;
    public static int TUTORIAL_number_levels_until_perfects_prompt = 0;
    public static int NUM_secs_until_rate_game_prompt = 0;

    public static int TUTORIAL_num_explore_butt_pressed = 0;
    public static int TUTORIAL_num_create_butt_pressed = 0;
    public static int TUTORIAL_num_music_butt_pressed = 0;

    //TUTORIAL STATS
    public static int TUTORIAL_num_editor_play_butt_pressed = 0;
    public static int TUTORIAL_num_pencil_butt_pressed = 0;

    public static int TUTORIAL_num_coin_pallette_butt_pressed = 0;
    public static int TUTORIAL_num_coin_segments_drawn = 0;
    public static int TUTORIAL_num_since_last_get_perfects_prompt = 0;
    //***************************************************8
    // STATIC EDITOR SETTINGS
    public static int taps_target_current = 0;
    public static float time_target_current = 0;

    //THESE ARE THE SAVE NAMES!!! change PROGRESSIVELY IF GOING TO USE THEM!
    public static string[] worlds_unlocked =
        new string[] { "world1", "world2", "world3", "world4", "world5", "world6", "world7", "world8", "world9", "world10" };
    private string world_2_unlocked;
    /// <summary>
    /// These arrays hold PlayerPrefs key names indexed by position. unlock_world_saved_data(0)
    /// writes world1, which Awake does on every launch, and unlock_world_online_saved_data(1)
    /// writes best. An index past the end of an array throws.
    /// </summary>
    public static string[] worlds_online_unlocked = new string[] { "trending", "best" };

    /// <summary>
    /// One completion key per world, each 0 until check_world_completed sets it to 1. The world
    /// argument of that method indexes this array.
    /// </summary>
    public static string[] worlds_completed =
        new string[] { "world1_comp", "world2_comp", "world3_comp", "world4_comp", "world5_comp", "world6_comp", "world7_comp", "world8_comp", "world9_comp", "world10_comp" };
    public static string[] backgrounds_unlocked = new string[]
    {"background1","background2","background3", "background4", "background5", "background6", "background7", "background8", "background9", "background10", "background11", "background12", "background13", "background14"
    , "background15", "background16", "background17", "background18", "background19", "background20", "background21", "background22", "background23", "background24", "background25", "background26", "background27", "background28", "background29"
    , "background30", "background31", "background32", "background33", "background34", "background35", "background36", "background37", "background38", "background39"};

    public static string[] audio_packs_unlocked = new string[]
    {"audio1","audio2","audio3", "audio4", "audio5", "audio6", "audio7", "audio8", "baudio9", "audio10", "audio11", "audio12"};

    /// <summary>
    /// Awake seeds palette1 to palette4 as 1 and palette5 to palette12 as 0, so the first four
    /// palettes start unlocked. unlock_editor_palette(i) writes palette{i+1}; for example, index 4
    /// writes palette5.
    /// </summary>
    public static string[] palette_unlocked = new string[]
    {"palette1","palette2","palette3", "palette4", "palette5", "palette6", "palette7", "palette8", "palette9", "palette10", "palette11", "palette12" };

    /// <summary>
    /// Awake seeds canvas1 as 1 and the other two as 0. unlock_editor_canvas_size(0) writes
    /// canvas1.
    /// </summary>
    public static string[] canvas_unlocked = new string[]
    {"canvas1","canvas2","canvas3" };

    /// <summary>
    /// Each achievement tier has twelve keys, indices 0 to 11 for the unlock_achieve_* methods.
    /// Awake does not seed them, so reading one that was never written returns the PlayerPrefs
    /// default.
    /// </summary>
    public static string[] achievements_easy_unlocked = new string[]
    {"ach_easy_01","ach_easy_02","ach_easy_03", "ach_easy_04", "ach_easy_05", "ach_easy_06", "ach_easy_07", "ach_easy_08", "ach_easy_09", "ach_easy_10", "ach_easy_11", "ach_easy_12"};

    public static string[] achievements_med_unlocked = new string[]
    {"ach_med_01","ach_med_02","ach_med_03", "ach_med_04", "ach_med_05", "ach_med_06", "ach_med_07", "ach_med_08", "ach_med_09", "ach_med_10", "ach_med_11", "ach_med_12" };

    public static string[] achievements_hard_unlocked = new string[]
    {"ach_hard_01","ach_hard_02","ach_hard_03", "ach_hard_04", "ach_hard_05", "ach_hard_06", "ach_hard_07", "ach_hard_08", "ach_hard_09", "ach_hard_10", "ach_hard_11", "ach_hard_12"};

    public static string[] achievements_expert_unlocked = new string[]
    {"ach_expert_01","ach_expert_02","ach_expert_03", "ach_expert_04", "ach_expert_05", "ach_expert_06", "ach_expert_07", "ach_expert_08", "ach_expert_09", "ach_expert_10", "ach_expert_11", "ach_expert_12"};
    
    /// <summary>
    /// online_levels_played and online_levels_played_details are parallel lists. Detail i is stored
    /// under online_played_details_i and belongs to id i. save_online_level_completed_first_time
    /// appends to both together, and Awake rebuilds the details by walking the id list, so the two
    /// lists must keep the same order and length.
    /// </summary>
    public static List<string> online_levels_played = new List<string>();
    public static List<Online_level_data_class> online_levels_played_details = new List<Online_level_data_class>();
    /// <summary>
    /// Lists of online level ids whose taps or time solution has been unlocked. Each is stored as a
    /// string array through PlayerPrefsX.
    /// </summary>
    public static List<string> online_taps_solutions_unlocked = new List<string>();
    public static List<string> online_time_solutions_unlocked = new List<string>();
    /// <summary>
    /// Names of uploaded levels, appended by save_uploaded_level_names and stored as a whole list
    /// under lvl_names_uploaded.
    /// </summary>
    public static List<string> level_names_uploaded = new List<string>();

    /// <summary>
    /// Ten friend-name keys, seeded as empty strings in Awake and read or written by
    /// get_friend_name and set_friend_name.
    /// </summary>
    public static string[] friends = new string[]
    { "friend_01", "friend_02", "friend_03", "friend_04", "friend_05", "friend_06", "friend_07", "friend_08", "friend_09", "friend_10" };

    /// <summary>
    /// Eleven slot keys that Awake does not seed. set_friend_slot writes 1 or 0, and
    /// check_friend_slot_active treats a key that was never written as inactive, because GetInt
    /// then returns 0.
    /// </summary>
    public static string[] friend_slot_active = new string[]
    { "friend_slot_01", "friend_slot_02", "friend_slot_03", "friend_slot_04", "friend_slot_05"
        , "friend_slot_06", "friend_slot_07", "friend_slot_08", "friend_slot_09", "friend_slot_10", "friend_slot_11"};

    /// <summary>
    /// Starts at 1, but Awake replaces it with the setup_quality_setting key, which is seeded with
    /// 4 on first run.
    /// </summary>
    public static int SETUP_quality_setting = 1;

    /// <summary>
    /// Key names kept in fields. total_likes and likes_at_last_collection feed STATS_new_likes, and
    /// save_total_level_plays writes total_my_level_plays.
    /// </summary>
    public static string total_likes = "total_likes";
    public static string likes_at_last_collection = "likes_at_last_collection";
    public static string total_my_level_plays = "total_my_level_plays";

    /// <summary>
    /// When ticked in the Inspector, Awake calls PlayerPrefs.DeleteAll before anything else, so
    /// every launch starts from an empty save.
    /// </summary>
    [SerializeField] private bool deletePreviousData;

    //integers that work to see if ads are activated!
    public static int ads_showing = 0;
    /// <summary>
    /// first_time_played mirrors its key, which is seeded with 0. first_time_connected_to_GS
    /// becomes true only when the stored key is 1.
    /// </summary>
    public static int first_time_played = 0;
    public static bool first_time_connected_to_GS = false;



    /// <summary>
    /// Runs when Unity creates the instance and brings the session to a known state. Every key the
    /// class later reads is seeded if absent, and then the statics are loaded. Most blocks write a
    /// default when the key is absent and then read it under HasKey, which is true by then, so each
    /// static ends up holding either the stored value or the default.
    /// </summary>
    private void Awake()
    {
        if (deletePreviousData)
        {
            PlayerPrefs.DeleteAll();
        }
        // Writes world1 = 1 on every launch, so the first world is unlocked even after
        // deletePreviousData has wiped the store.
        unlock_world_saved_data(0);
        // When nothing is stored, a fresh ProgressSaveEntry is built and serialized into this same
        // string, so the FromJson call near the end handles first run and reload alike. Only
        // memory changes at this point; LEVEL_SAVE_DATA is written by the next Save.
        string stringified = PlayerPrefs.GetString("LEVEL_SAVE_DATA", string.Empty);

        if (string.IsNullOrEmpty(stringified))
        {
            InitializeData();
            stringified = JsonUtility.ToJson(worldSaveData);
        }

        if (PlayerPrefs.HasKey("online_taps_solutions"))
        {
           // PlayerPrefsX keeps a whole array under one key. Each list is replaced by the stored
           // array when its key exists and otherwise keeps its current contents.
           string[] saved_array = PlayerPrefsX.GetStringArray("online_taps_solutions");
            online_taps_solutions_unlocked = saved_array.ToList<string>();
        }
        if (PlayerPrefs.HasKey("online_time_solutions"))
        {
            string[] saved_array = PlayerPrefsX.GetStringArray("online_time_solutions");
            online_time_solutions_unlocked = saved_array.ToList<string>();
        }
        if (PlayerPrefs.HasKey("online_lvls_played"))
        {
            string[] saved_array = PlayerPrefsX.GetStringArray("online_lvls_played");
            online_levels_played = saved_array.ToList<string>();
        }
        if (PlayerPrefs.HasKey("lvl_names_uploaded"))
        {
            string[] saved_array = PlayerPrefsX.GetStringArray("lvl_names_uploaded");
            level_names_uploaded = saved_array.ToList<string>();
        }

        // Rebuilds the detail objects by position: for each i from 0 to Count - 1 it reads
        // online_played_details_i. With three played ids, the keys _0, _1 and _2 are read.
        for (int i = 0; i < online_levels_played.Count; i++)
        {
            online_levels_played_details.Add
                (JsonUtility.FromJson<Online_level_data_class>(PlayerPrefs.GetString("online_played_details_" + i)));
        }

        //Identifier which is 1 when ads are turned on, 0 when they're turned off!
        if (!PlayerPrefs.HasKey("ads_showing"))
        {
            PlayerPrefs.SetInt("ads_showing", 1);
        }

        //set up how many remain, set this to the max val - whatever the remote num per sesh val is!
        if (!PlayerPrefs.HasKey("ads_remaining"))
        {
            // Seeded only on first run, so the remaining count carries across sessions until
            // reduce_number_ads_remaining changes it.
            PlayerPrefs.SetInt("ads_remaining", GlobalSettings.MAX_NUMBER_SKIP_LEVEL_ADS);
        }
        if (PlayerPrefs.HasKey("ads_remaining"))
        {

            ADS_remaining_this_sesion = PlayerPrefs.GetInt("ads_remaining");
        }
        

        //set up  time until skip appears
        if (!PlayerPrefs.HasKey("time_remaining_until_skip_ad"))
        {
            PlayerPrefs.SetInt("time_remaining_until_skip_ad", 0);
        }
        if (PlayerPrefs.HasKey("time_remaining_until_skip_ad"))
        {
            ADS_time_until_next_skip_ad = PlayerPrefs.GetInt("time_remaining_until_skip_ad");
        }

        //start off the tracking of skip ad reset time, if the time is not saved, save the time to start!
        if (!PlayerPrefs.HasKey("time_skip_ads_reset")) 
        {

            // The skip-ad stamp is a DateTime.ToBinary value stored as a string.
            // get_time_since_skip_ads_ran_out parses it back into a date.
            PlayerPrefs.SetString("time_skip_ads_reset", System.DateTime.Now.ToBinary().ToString());
        }

        //DAILY!!!****************************************

        //if it has never been played then the daily should be available!
        if (!PlayerPrefs.HasKey("daily_active"))
        {
            PlayerPrefs.SetInt("daily_active", 0);
        }
        if (PlayerPrefs.HasKey("daily_active"))
        {

            DAILY_challenge_active = PlayerPrefs.GetInt("daily_active");
        }

        //if the daily has never been played than the daily isnt complete!
        if (!PlayerPrefs.HasKey("daily_complete"))
        {
            PlayerPrefs.SetInt("daily_complete", 0);
        }
        if (PlayerPrefs.HasKey("daily_complete"))
        {

            DAILY_challenge_complete = PlayerPrefs.GetInt("daily_complete");
        }

        //set the random world generated, this is created at the timeof reset whereas daily active, daily complete is created anytime the daily is not reset!
        //this is reset with daily current completeion time so on refresh the daily world changes.
        if (!PlayerPrefs.HasKey("daily_current_world"))
        {
            PlayerPrefs.SetInt("daily_current_world", 0);
        }
        if (PlayerPrefs.HasKey("daily_current_world")){

             current_daily_world = PlayerPrefs.GetInt("daily_current_world");
        }

        if (!PlayerPrefs.HasKey("daily_current_level"))
        {
            PlayerPrefs.SetInt("daily_current_level", 0);
        }
        if (PlayerPrefs.HasKey("daily_current_level"))
        {

            current_daily_level = PlayerPrefs.GetInt("daily_current_level");
        }

        if (!PlayerPrefs.HasKey("daily_current_challenge_option"))
        {
            PlayerPrefs.SetInt("daily_current_challenge_option", 0);
        }
        if (PlayerPrefs.HasKey("daily_current_challenge_option"))
        {

            current_daily_challenge_option = PlayerPrefs.GetInt("daily_current_challenge_option");
        }

        //bool to allow for alterations to process only after we've tried to connect to GS
        if (!PlayerPrefs.HasKey("first_time_connected_to_GS"))
        {
            PlayerPrefs.SetInt("first_time_connected_to_GS", 0);
        }
        if (PlayerPrefs.HasKey("first_time_connected_to_GS"))
        {
            // A stored value other than 0 or 1 leaves the field at its declared value of false.
            if (PlayerPrefs.GetInt("first_time_connected_to_GS") == 0)
            {
                first_time_connected_to_GS = false;
            }
            if (PlayerPrefs.GetInt("first_time_connected_to_GS") == 1)
            {
                first_time_connected_to_GS = true;
            }
          
        }
       
        if (!PlayerPrefs.HasKey("time_daily_reset"))
        {
            PlayerPrefs.SetString("time_daily_reset", System.DateTime.Now.ToBinary().ToString());
        }


        //bool
        if (!PlayerPrefs.HasKey("world2"))
        {
            // The keys world2 to world9 start locked at 0, since world1 was set to 1 at the top of
            // Awake. The online keys trending and best also start at 0.
            PlayerPrefs.SetInt("world2", 0);
        }
        if (!PlayerPrefs.HasKey("world3"))
        {
            PlayerPrefs.SetInt("world3", 0);
        }
        if (!PlayerPrefs.HasKey("world4"))
        {
            PlayerPrefs.SetInt("world4", 0);
        }
        if (!PlayerPrefs.HasKey("world5"))
        {
            PlayerPrefs.SetInt("world5", 0);
        }
        if (!PlayerPrefs.HasKey("world6"))
        {
            PlayerPrefs.SetInt("world6", 0);
        }
        if (!PlayerPrefs.HasKey("world7"))
        {
            PlayerPrefs.SetInt("world7", 0);
        }
        if (!PlayerPrefs.HasKey("world8"))
        {
            PlayerPrefs.SetInt("world8", 0);
        }

        if (!PlayerPrefs.HasKey("world9"))
        {
            PlayerPrefs.SetInt("world9", 0);
        }
           //bool
           if (!PlayerPrefs.HasKey("trending"))
        {
            PlayerPrefs.SetInt("trending", 0);
        }

        //bool
        if (!PlayerPrefs.HasKey("best"))
        {
            PlayerPrefs.SetInt("best", 0);
        }

        //bool
        if (!PlayerPrefs.HasKey("back1"))
        {
            // Only back1 starts unlocked; back2 to back21 start at 0.
            PlayerPrefs.SetInt("back1", 1);
        }
        //bool
        if (!PlayerPrefs.HasKey("back2"))
        {
            PlayerPrefs.SetInt("back2", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back3"))
        {
            PlayerPrefs.SetInt("back3", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back4"))
        {
            PlayerPrefs.SetInt("back4", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back5"))
        {
            PlayerPrefs.SetInt("back5", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back6"))
        {
            PlayerPrefs.SetInt("back6", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back7"))
        {
            PlayerPrefs.SetInt("back7", 0);
        }

        //bool
        if (!PlayerPrefs.HasKey("back8"))
        {

            PlayerPrefs.SetInt("back8", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back9"))
        {
            PlayerPrefs.SetInt("back9", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back10"))
        {
            PlayerPrefs.SetInt("back10", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back11"))
        {

            PlayerPrefs.SetInt("back11", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back12"))
        {
            PlayerPrefs.SetInt("back12", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back13"))
        {
            PlayerPrefs.SetInt("back13", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back14"))
        {
            PlayerPrefs.SetInt("back14", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back15"))
        {
            PlayerPrefs.SetInt("back15", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back16"))
        {
            PlayerPrefs.SetInt("back16", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back17"))
        {
            
            PlayerPrefs.SetInt("back17", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back18"))
        {

            PlayerPrefs.SetInt("back18", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back19"))
        {
            PlayerPrefs.SetInt("back19", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back20"))
        {
            PlayerPrefs.SetInt("back20", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("back21"))
        {
            PlayerPrefs.SetInt("back21", 0);
        }

                //bool
        if (!PlayerPrefs.HasKey("palette1"))
        {
            PlayerPrefs.SetInt("palette1", 1);
        }
        //bool
        if (!PlayerPrefs.HasKey("palette2"))
        {
            PlayerPrefs.SetInt("palette2", 1);
        }
        //bool
        if (!PlayerPrefs.HasKey("palette3"))
        {
            PlayerPrefs.SetInt("palette3", 1);
        }
        //bool
        if (!PlayerPrefs.HasKey("palette4"))
        {
            PlayerPrefs.SetInt("palette4", 1);
        }
        //bool
        if (!PlayerPrefs.HasKey("palette5"))
        {
            PlayerPrefs.SetInt("palette5", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("palette6"))
        {
            PlayerPrefs.SetInt("palette6", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("palette7"))
        {
            PlayerPrefs.SetInt("palette7", 0);
        }

        //bool
        if (!PlayerPrefs.HasKey("palette8"))
        {

            PlayerPrefs.SetInt("palette8", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("palette9"))
        {
            PlayerPrefs.SetInt("palette9", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("palette10"))
        {
            PlayerPrefs.SetInt("palette10", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("palette11"))
        {

            PlayerPrefs.SetInt("palette11", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("palette12"))
        {
            PlayerPrefs.SetInt("palette12", 0);
        }

            //bool
        if (!PlayerPrefs.HasKey("audio1"))
        {
            // audio1 is the only sound pack seeded as unlocked.
            PlayerPrefs.SetInt("audio1", 1);
        }
        //bool
        if (!PlayerPrefs.HasKey("audio2"))
        {
            PlayerPrefs.SetInt("audio2", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("audio3"))
        {
            PlayerPrefs.SetInt("audio3", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("audio4"))
        {
            PlayerPrefs.SetInt("audio4", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("audio5"))
        {
            PlayerPrefs.SetInt("audio5", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("audio6"))
        {
            PlayerPrefs.SetInt("audio6", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("audio7"))
        {
            PlayerPrefs.SetInt("audio7", 0);
        }

        //bool
        if (!PlayerPrefs.HasKey("audio8"))
        {
           
            PlayerPrefs.SetInt("audio8", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("audio9"))
        {
            PlayerPrefs.SetInt("audio9", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("audio10"))
        {
            PlayerPrefs.SetInt("audio10", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("audio11"))
        {

            PlayerPrefs.SetInt("audio11", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("audio12"))
        {
            PlayerPrefs.SetInt("audio12", 0);
        }

        //bool
        if (!PlayerPrefs.HasKey("canvas1"))
        {
            // canvas1 starts unlocked; the larger canvases start at 0.
            PlayerPrefs.SetInt("canvas1", 1);
        }
        //bool
        if (!PlayerPrefs.HasKey("canvas2"))
        {
            PlayerPrefs.SetInt("canvas2", 0);
        }
        //bool
        if (!PlayerPrefs.HasKey("canvas3"))
        {
            PlayerPrefs.SetInt("canvas3", 0);
        }

        //integer
        if (!PlayerPrefs.HasKey("total_likes"))
        {
            // Likes bookkeeping. total_likes is the total passed to save_total_number_of_likes,
            // likes_at_last_collection marks how much of it has been converted or spent, and the
            // difference between them is STATS_new_likes.
            PlayerPrefs.SetInt("total_likes", 0);
        }

        //integer
        if (!PlayerPrefs.HasKey("likes_at_last_collection"))
        {
            PlayerPrefs.SetInt("likes_at_last_collection", 0);
        }

        //integer
        if (!PlayerPrefs.HasKey("total_uploads"))
        {
            PlayerPrefs.SetInt("total_uploads", 0);
        }

        //integer
        if (!PlayerPrefs.HasKey("likes_at_last_check"))
        {
            PlayerPrefs.SetInt("likes_at_last_check", 0);
        }
        //load saved stat likes at last check
        if (PlayerPrefs.HasKey("likes_at_last_check"))
        {
            // Seed-then-read: after the default is written, HasKey is true, so the static always
            // gets a value from the store here.
            STATS_likes_at_last_check = PlayerPrefs.GetInt("likes_at_last_check");
        }

        //INIT NEW STAT SAVES///////////////////////////////////
        if (!PlayerPrefs.HasKey("stats_time_played_total"))
        {
            // This block, up to the END marker, only creates absent keys, using 0 for all of them
            // except the quality setting. The values are loaded later in the RETRIEVE section, so
            // a new stat key needs a seed here, a read there and a writer method.
            PlayerPrefs.SetInt("stats_time_played_total", 0);
        }
        if (!PlayerPrefs.HasKey("stats_level_on_best_page"))
        {
            PlayerPrefs.SetInt("stats_level_on_best_page", 0);
        }
        if (!PlayerPrefs.HasKey("stats_level_on_new_page"))
        {
            PlayerPrefs.SetInt("stats_level_on_new_page", 0);
        }
        if (!PlayerPrefs.HasKey("stats_num_player_fell_off_screen"))
        {
            PlayerPrefs.SetInt("stats_num_player_fell_off_screen", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_coin_packs_purchased"))
        {
            PlayerPrefs.SetInt("stats_num_coin_packs_purchased", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_ads_watched"))
        {
            PlayerPrefs.SetInt("stats_num_ads_watched", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_levels_uploaded_shared"))
        {
            PlayerPrefs.SetInt("stats_num_levels_uploaded_shared", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_rate_button_pressed"))
        {
            PlayerPrefs.SetInt("stats_num_rate_button_pressed", 0);
        }
        if (!PlayerPrefs.HasKey("stats_num_online_levels_completed"))
        {
            PlayerPrefs.SetInt("stats_num_online_levels_completed", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_backgrounds_unlocked"))
        {
            PlayerPrefs.SetInt("stats_num_backgrounds_unlocked", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_specials_unlocked"))
        {
            PlayerPrefs.SetInt("stats_num_specials_unlocked", 0);
        }
        if (!PlayerPrefs.HasKey("stats_num_likes_given"))
        {
            PlayerPrefs.SetInt("stats_num_likes_given", 0);
        }
        if (!PlayerPrefs.HasKey("stats_num_player_died"))
        {
            PlayerPrefs.SetInt("stats_num_player_died", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_worlds_completed"))
        {
            PlayerPrefs.SetInt("stats_num_worlds_completed", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_likes_converted"))
        {
            PlayerPrefs.SetInt("stats_num_likes_converted", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_levels_100_likes"))
        {
            PlayerPrefs.SetInt("stats_num_levels_100_likes", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_better_perfect_time"))
        {
            PlayerPrefs.SetInt("stats_num_better_perfect_time", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_better_perfect_taps"))
        {
            PlayerPrefs.SetInt("stats_num_better_perfect_taps", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_perfect_time"))
        {
            PlayerPrefs.SetInt("stats_num_perfect_time", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_perfect_taps"))
        {
            PlayerPrefs.SetInt("stats_num_perfect_taps", 0);
        }
        if (!PlayerPrefs.HasKey("stats_num_lvls_over_500_taps"))
        {
            PlayerPrefs.SetInt("stats_num_lvls_over_500_taps", 0);
        }
        if (!PlayerPrefs.HasKey("stats_num_lvls_over_100_taps"))
        {
            PlayerPrefs.SetInt("stats_num_lvls_over_100_taps", 0);
        }
        if (!PlayerPrefs.HasKey("stats_num_coins_total"))
        {
            PlayerPrefs.SetInt("stats_num_coins_total", 0);
        }
        if (!PlayerPrefs.HasKey("stats_num_jumps_total"))
        {
            PlayerPrefs.SetInt("stats_num_jumps_total", 0);
        }
        // The count of completed levels is kept under tutorial_num_levels_played, and Awake loads
        // it into STATS_num_levels_completed.
        if (!PlayerPrefs.HasKey("tutorial_num_levels_played"))
        {
            PlayerPrefs.SetInt("tutorial_num_levels_played", 0);
        }

        if (!PlayerPrefs.HasKey("tutorial_num_explore_butt_pressed"))
        {
            PlayerPrefs.SetInt("tutorial_num_explore_butt_pressed", 0);
        }
        if (!PlayerPrefs.HasKey("tutorial_num_create_butt_pressed"))
        {
            PlayerPrefs.SetInt("tutorial_num_create_butt_pressed", 0);
        }
        if (!PlayerPrefs.HasKey("tutorial_num_music_butt_pressed"))
        {
            PlayerPrefs.SetInt("tutorial_num_music_butt_pressed", 0);
        }
        if (!PlayerPrefs.HasKey("tutorial_num_share_butt_pressed"))
        {
            PlayerPrefs.SetInt("tutorial_num_share_butt_pressed", 0);
        }

        if (!PlayerPrefs.HasKey("tutorial_num_worlds_unlocked"))
        {
            PlayerPrefs.SetInt("tutorial_num_worlds_unlocked", 0);
        }
        if (!PlayerPrefs.HasKey("tutorial_num_segments_drawn"))
        {
            PlayerPrefs.SetInt("tutorial_num_segments_drawn", 0);
        }
        if (!PlayerPrefs.HasKey("tutorial_num_editor_play_butt_pressed"))
        {
            PlayerPrefs.SetInt("tutorial_num_editor_play_butt_pressed", 0);
        }

        if (!PlayerPrefs.HasKey("tutorial_num_pencil_butt_pressed"))
        {
            PlayerPrefs.SetInt("tutorial_num_pencil_butt_pressed", 0);
        }

        if (!PlayerPrefs.HasKey("tutorial_num_coin_pallette_butt_pressed"))
        {
            PlayerPrefs.SetInt("tutorial_num_coin_pallette_butt_pressed", 0);
        }

        if (!PlayerPrefs.HasKey("tutorial_num_coin_segments_drawn"))
        {
            PlayerPrefs.SetInt("tutorial_num_coin_segments_drawn", 0);
        }

        if (!PlayerPrefs.HasKey("tutorial_num_like_butt_pressed"))
        {
            PlayerPrefs.SetInt("tutorial_num_like_butt_pressed", 0);
        }

        if (!PlayerPrefs.HasKey("tutorial_CREATE_route"))
        {
            PlayerPrefs.SetInt("tutorial_CREATE_route", 0);
        }
        if (!PlayerPrefs.HasKey("tutorial_number_since_last_retry"))
        {
            PlayerPrefs.SetInt("tutorial_number_since_last_retry", 0);
        }


        if (!PlayerPrefs.HasKey("stats_num_friends_added"))
        {
            PlayerPrefs.SetInt("stats_num_friends_added", 0);
        }


        if (!PlayerPrefs.HasKey("stats_num_dailys_in_a_row"))
        {
            PlayerPrefs.SetInt("stats_num_dailys_in_a_row", 0);
        }

        if (!PlayerPrefs.HasKey("stats_num_dailys_in_a_row_total"))
        {
            PlayerPrefs.SetInt("stats_num_dailys_in_a_row_total", 0);
        }

        if (!PlayerPrefs.HasKey("setup_quality_setting"))
        {
            // On first run the quality setting defaults to 4. The field's own default of 1 is
            // replaced when this key is read back further down.
            PlayerPrefs.SetInt("setup_quality_setting", 4);
        }
        if (!PlayerPrefs.HasKey("total_my_level_plays"))
        {
            PlayerPrefs.SetInt("total_my_level_plays", 0);
        }
        //INIT NEW STAT SAVES END///////////////////////////////////

        //datetime for first var and last stored daily var
        System.DateTime firstInit = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 1);

        //check whether the daily has been configured phase 1
        if (!PlayerPrefs.HasKey("date_completed"))
        {
            // firstInit is today at 00:00:01 local time, and it seeds both daily stamps on first
            // run. Day counts therefore start from the beginning of today: launched at 15:00, the
            // gap is about 15 hours, so TimeSpan.Days is 0.
            PlayerPrefs.SetString("date_completed", firstInit.ToBinary().ToString());
        }
        if (!PlayerPrefs.HasKey("last_daily_reset"))
        {
            PlayerPrefs.SetString("last_daily_reset", firstInit.ToBinary().ToString());
        }
        //friends string save init

            if (!PlayerPrefs.HasKey("friend_01"))
        {
            // Friend names start as empty strings, so get_friend_name returns an empty string for
            // a slot that was never named.
            PlayerPrefs.SetString("friend_01", string.Empty);
        }
      
        if (!PlayerPrefs.HasKey("friend_02"))
        {
            PlayerPrefs.SetString("friend_02", string.Empty);
        }

        if (!PlayerPrefs.HasKey("friend_03"))
        {
            PlayerPrefs.SetString("friend_03", string.Empty);
        }

        if (!PlayerPrefs.HasKey("friend_04"))
        {
            PlayerPrefs.SetString("friend_04", string.Empty);
        }

        if (!PlayerPrefs.HasKey("friend_05"))
        {
            PlayerPrefs.SetString("friend_05", string.Empty);
        }

        if (!PlayerPrefs.HasKey("friend_06"))
        {
            PlayerPrefs.SetString("friend_06", string.Empty);
        }

        if (!PlayerPrefs.HasKey("friend_07"))
        {
            PlayerPrefs.SetString("friend_07", string.Empty);
        }

        if (!PlayerPrefs.HasKey("friend_08"))
        {
            PlayerPrefs.SetString("friend_08", string.Empty);
        }

        if (!PlayerPrefs.HasKey("friend_09"))
        {
            PlayerPrefs.SetString("friend_09", string.Empty);
        }

        if (!PlayerPrefs.HasKey("friend_10"))
        {
            PlayerPrefs.SetString("friend_10", string.Empty);
        }

        //RETRIEVE ALL SAVED STAT DATA
        if (PlayerPrefs.HasKey("stats_time_played_total"))
        {
            // RETRIEVE section. Each read is guarded by HasKey, so a key that was never written
            // leaves its static at the declared value.
            STATS_time_played_in_total = PlayerPrefs.GetInt("stats_time_played_total");
        }
        if (PlayerPrefs.HasKey("stats_level_on_best_page"))
        {
            STATS_level_on_best_page = PlayerPrefs.GetInt("stats_level_on_best_page");
        }
        if (PlayerPrefs.HasKey("stats_level_on_new_page"))
        {
            STATS_level_on_new_page = PlayerPrefs.GetInt("stats_level_on_new_page");
        }
        // tutorial_create_complete is not seeded above. It is read here if present, and read again
        // without a guard at the end of Awake.
        if (PlayerPrefs.HasKey("tutorial_create_complete"))
        {
            TUTORIAL_create_completed = PlayerPrefs.GetInt("tutorial_create_complete");
        }
        if (PlayerPrefs.HasKey("total_my_level_plays"))
        {
            STATS_total_level_plays = PlayerPrefs.GetInt("total_my_level_plays");
        }
      
        if (PlayerPrefs.HasKey("stats_num_player_fell_off_screen"))
        {
            STATS_num_player_fell_off_screen = PlayerPrefs.GetInt("stats_num_player_fell_off_screen");
        }

        if (PlayerPrefs.HasKey("stats_num_coin_packs_purchased"))
        {
            STATS_num_coin_packs_purchased = PlayerPrefs.GetInt("stats_num_coin_packs_purchased");
        }

        if (PlayerPrefs.HasKey("stats_num_ads_watched"))
        {
            STATS_num_ads_watched = PlayerPrefs.GetInt("stats_num_ads_watched");
        }
        if (PlayerPrefs.HasKey("stats_num_solutions_unlocked"))
        {
            STATS_num_solutions_unlocked = PlayerPrefs.GetInt("stats_num_solutions_unlocked");
        }
        if (PlayerPrefs.HasKey("stats_num_solutions_popups_rejected"))
        {
            STATS_num_solutions_popups_rejected = PlayerPrefs.GetInt("stats_num_solutions_popups_rejected");
        }
        if (PlayerPrefs.HasKey("stats_num_explore_popups_rejected"))
        {
            STATS_num_explore_popups_rejected = PlayerPrefs.GetInt("stats_num_explore_popups_rejected");
        }
        if (PlayerPrefs.HasKey("stats_num_create_popups_rejected"))
        {
            STATS_num_create_popups_rejected = PlayerPrefs.GetInt("stats_num_create_popups_rejected");
        }
        if (PlayerPrefs.HasKey("stats_num_friends_added"))
        {
            STATS_num_friends_added = PlayerPrefs.GetInt("stats_num_friends_added");
        }
        if (PlayerPrefs.HasKey("stats_num_levels_uploaded_shared"))
        {
            STATS_num_uploaded_levels_shared = PlayerPrefs.GetInt("stats_num_levels_uploaded_shared");
        }
        if (PlayerPrefs.HasKey("stats_num_rate_button_pressed"))
        {
            STATS_num_rate_button_pressed = PlayerPrefs.GetInt("stats_num_rate_button_pressed");
        }
        if (PlayerPrefs.HasKey("stats_num_online_levels_completed"))
        {
            STATS_num_levels_online_completed = PlayerPrefs.GetInt("stats_num_online_levels_completed");
        }

        if (PlayerPrefs.HasKey("stats_num_backgrounds_unlocked"))
        {
            STATS_num_backgrounds_unlocked = PlayerPrefs.GetInt("stats_num_backgrounds_unlocked");
        }

        if (PlayerPrefs.HasKey("stats_num_specials_unlocked"))
        {
            STATS_num_special_platforms_unlocked = PlayerPrefs.GetInt("stats_num_specials_unlocked");
        }
        if (PlayerPrefs.HasKey("stats_num_likes_given"))
        {
            STATS_num_likes_given = PlayerPrefs.GetInt("stats_num_likes_given");
        }
        if (PlayerPrefs.HasKey("stats_num_player_died"))
        {
            STATS_num_player_died = PlayerPrefs.GetInt("stats_num_player_died");
        }

        if (PlayerPrefs.HasKey("stats_num_worlds_completed"))
        {
            STATS_num_worlds_completed = PlayerPrefs.GetInt("stats_num_worlds_completed");
        }

        if (PlayerPrefs.HasKey("stats_num_likes_converted"))
        {
            STATS_num_likes_converted = PlayerPrefs.GetInt("stats_num_likes_converted");
        }

        if (PlayerPrefs.HasKey("stats_num_levels_100_likes"))
        {
            STATS_num_levels_with_100_likes = PlayerPrefs.GetInt("stats_num_levels_100_likes");
        }

        if (PlayerPrefs.HasKey("stats_num_better_perfect_time"))
        {
            STATS_num_better_perfect_time = PlayerPrefs.GetInt("stats_num_better_perfect_time");
        }

        if (PlayerPrefs.HasKey("stats_num_better_perfect_taps"))
        {
            STATS_num_better_perfect_taps = PlayerPrefs.GetInt("stats_num_better_perfect_taps");
        }

        if (PlayerPrefs.HasKey("stats_num_perfect_time"))
        {
            STATS_num_perfect_time = PlayerPrefs.GetInt("stats_num_perfect_time");
        }

        if (PlayerPrefs.HasKey("stats_num_perfect_taps"))
        {
            STATS_num_perfect_taps = PlayerPrefs.GetInt("stats_num_perfect_taps");
        }
        if (PlayerPrefs.HasKey("stats_num_lvls_over_500_taps"))
        {
            STATS_num_lvls_over_500_taps = PlayerPrefs.GetInt("stats_num_lvls_over_500_taps");
        }
        if (PlayerPrefs.HasKey("stats_num_lvls_over_100_taps"))
        {
            STATS_num_lvls_over_100_taps = PlayerPrefs.GetInt("stats_num_lvls_over_100_taps");
        }
        if (PlayerPrefs.HasKey("stats_num_coins_total"))
        {
            STATS_num_coins_collected_total = PlayerPrefs.GetInt("stats_num_coins_total");
        }
        if (PlayerPrefs.HasKey("stats_num_jumps_total"))
        {
            STATS_num_jumps_total = PlayerPrefs.GetInt("stats_num_jumps_total");
        }
        if (PlayerPrefs.HasKey("tutorial_num_levels_played"))
        {
            STATS_num_levels_completed = PlayerPrefs.GetInt("tutorial_num_levels_played");
        }
        // Two separate online counters exist. This one is kept under
        // tutorial_num_online_levels_completed, while STATS_num_levels_online_completed has its
        // own key, stats_num_online_levels_completed.
        if (PlayerPrefs.HasKey("tutorial_num_online_levels_completed"))
        {
            STATS_num_online_levels_completed = PlayerPrefs.GetInt("tutorial_num_online_levels_completed");
        }
        if (PlayerPrefs.HasKey("stats_num_dailys_in_a_row"))
        {
            STATS_num_dailys_in_a_row = PlayerPrefs.GetInt("stats_num_dailys_in_a_row");
        }

        if (PlayerPrefs.HasKey("stats_num_dailys_in_a_row_total"))
        {
            STATS_num_dailys_in_a_row_TOTAL = PlayerPrefs.GetInt("stats_num_dailys_in_a_row_total");
        }


        if (PlayerPrefs.HasKey("tutorial_num_explore_butt_pressed"))
        {
            TUTORIAL_num_explore_butt_pressed = PlayerPrefs.GetInt("tutorial_num_explore_butt_pressed");
        }

        // The prompt thresholds and the rate-prompt seconds are not seeded above, so they stay 0
        // until written. The update_* methods triple whatever value is stored.
        if (PlayerPrefs.HasKey("tutorial_number_levels_until_explore_prompt"))
        {
            TUTORIAL_number_levels_until_explore_prompt = PlayerPrefs.GetInt("tutorial_number_levels_until_explore_prompt");
        }
        if (PlayerPrefs.HasKey("tutorial_number_levels_until_create_prompt"))
        {
            TUTORIAL_number_levels_until_create_prompt = PlayerPrefs.GetInt("tutorial_number_levels_until_create_prompt");
        }
        if (PlayerPrefs.HasKey("tutorial_number_levels_until_perfects_prompt"))
        {
            TUTORIAL_number_levels_until_perfects_prompt = PlayerPrefs.GetInt("tutorial_number_levels_until_perfects_prompt");
        }
        if (PlayerPrefs.HasKey("num_secs_until_rate_prompt"))
        {
            NUM_secs_until_rate_game_prompt = PlayerPrefs.GetInt("num_secs_until_rate_prompt");
        }
        if (PlayerPrefs.HasKey("tutorial_num_create_butt_pressed"))
        {
            TUTORIAL_num_create_butt_pressed = PlayerPrefs.GetInt("tutorial_num_create_butt_pressed");
        }
        if (PlayerPrefs.HasKey("tutorial_num_music_butt_pressed"))
        {
            TUTORIAL_num_music_butt_pressed = PlayerPrefs.GetInt("tutorial_num_music_butt_pressed");
        }
        if (PlayerPrefs.HasKey("tutorial_num_share_butt_pressed"))
        {
            STATS_num_share_butt_pressed = PlayerPrefs.GetInt("tutorial_num_share_butt_pressed");
        }

        if (PlayerPrefs.HasKey("tutorial_num_worlds_unlocked"))
        {
            STATS_num_worlds_unlocked = PlayerPrefs.GetInt("tutorial_num_worlds_unlocked");
        }
        if (PlayerPrefs.HasKey("tutorial_num_segments_drawn"))
        {
            STATS_num_segments_drawn = PlayerPrefs.GetInt("tutorial_num_segments_drawn");
        }
        if (PlayerPrefs.HasKey("tutorial_num_editor_play_butt_pressed"))
        {
            TUTORIAL_num_editor_play_butt_pressed = PlayerPrefs.GetInt("tutorial_num_editor_play_butt_pressed");
        }

        if (PlayerPrefs.HasKey("tutorial_num_pencil_butt_pressed"))
        {
            TUTORIAL_num_pencil_butt_pressed = PlayerPrefs.GetInt("tutorial_num_pencil_butt_pressed");
        }

        if (PlayerPrefs.HasKey("tutorial_num_coin_pallette_butt_pressed"))
        {
            TUTORIAL_num_coin_pallette_butt_pressed = PlayerPrefs.GetInt("tutorial_num_coin_pallette_butt_pressed");
        }

        if (PlayerPrefs.HasKey("tutorial_num_coin_segments_drawn"))
        {
            TUTORIAL_num_coin_segments_drawn = PlayerPrefs.GetInt("tutorial_num_coin_segments_drawn");
        }

        if (PlayerPrefs.HasKey("tutorial_num_like_butt_pressed"))
        {
            STATS_num_like_butt_pressed = PlayerPrefs.GetInt("tutorial_num_like_butt_pressed");
        }

        if (PlayerPrefs.HasKey("tutorial_number_since_last_retry"))
        {
            TUTORIAL_num_since_last_get_perfects_prompt = PlayerPrefs.GetInt("tutorial_number_since_last_retry");
        }
        if (PlayerPrefs.HasKey("setup_quality_setting"))
        {
            SETUP_quality_setting = PlayerPrefs.GetInt("setup_quality_setting");
        }


        if (PlayerPrefs.HasKey("ads_showing"))
        {
            ads_showing = PlayerPrefs.GetInt("ads_showing");

        }

        //integer
        if (!PlayerPrefs.HasKey("first_time_played"))
        {
            PlayerPrefs.SetInt("first_time_played", 0);
        }
        if (PlayerPrefs.HasKey("first_time_played"))
        {
            first_time_played = PlayerPrefs.GetInt("first_time_played");
        }

       
      
        //Get values for todays daily
        if (PlayerPrefs.HasKey("date_completed"))
        {

            // Parses the stored ToBinary string with Convert.ToInt64, which throws on text that is
            // not a whole number.
            DAILY_last_time_completed = System.Convert.ToInt64(PlayerPrefs.GetString("date_completed"));
        }
        //Get values for todays daily reset date
        if (PlayerPrefs.HasKey("last_daily_reset"))
        {
            
            DAILY_last_time_reset = System.Convert.ToInt64(PlayerPrefs.GetString("last_daily_reset"));
        }

        // Deserializes the string chosen at the top of Awake, either the stored save or the fresh
        // structure from InitializeData, and replaces worldSaveData with the result.
        worldSaveData = (ProgressSaveEntry)(JsonUtility.FromJson(stringified, typeof(ProgressSaveEntry)));
    
        // Derived from two keys seeded above. On first run both are 0, so new likes start at 0.
        STATS_new_likes = PlayerPrefs.GetInt(total_likes) - PlayerPrefs.GetInt(likes_at_last_collection);
        STATS_total_likes_from_uploads = PlayerPrefs.GetInt(total_likes);
        STATS_total_uploaded_levels = PlayerPrefs.GetInt("total_uploads");

        // GetInt returns 0 for a key that has never been written, so the create tutorial counts as
        // not done until tutorial_create_complete stores 1.
        TUTORIAL_create_completed = PlayerPrefs.GetInt("tutorial_create_complete");
    }

    /// <summary>
    /// Prepare to close the game. Called by unity on normal exit
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();

        // All temporary saves we don't want to keep over sessions should go here
        PlayerPrefs.DeleteKey("LEVEL_EDITOR_TEMP_SAVE");
        // Removes the level editor's temporary save so it does not carry into the next session. It
        // then flushes every pending PlayerPrefs write, including counters whose methods never
        // call Save.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// When something goes wrong, or the player writes a new save file, we just create a new instance to put the items in
    /// </summary>
    public void InitializeData()
    {
        // Builds one group per world and one blank entry per level definition, so
        // offlineSaveData[w].individuals[l] lines up with worldData[w].levelDefinitions[l]. Two
        // worlds with 15 and 12 levels give two groups of 15 and 12 entries. Awake calls this only
        // when no save string exists, so a stored save keeps the world and level counts it was
        // built with.
        worldSaveData = new ProgressSaveEntry();
        worldSaveData.offlineSaveData = new GroupSaveDataEntry[GetNumberOfWorlds()];
        for (int i = 0; i < worldData.Length; i++)
        {
            GroupSaveDataEntry group = new GroupSaveDataEntry();

            IndividualSaveDataEntry[] individuals = new IndividualSaveDataEntry[worldData[i].levelDefinitions.Length];
            for (int j = 0; j < individuals.Length; j++)
            {
                individuals[j] = new IndividualSaveDataEntry();
            }

            group.individuals = individuals;

            worldSaveData.offlineSaveData[i] = group;
        }
    }

    /// <summary>
    /// Save out a new file
    /// </summary>
    private void Save()
    {
        // Serializes the whole progress object, stores it and calls PlayerPrefs.Save, which also
        // flushes any other keys changed since the last flush.
        string stringified = JsonUtility.ToJson(worldSaveData);
        PlayerPrefs.SetString("LEVEL_SAVE_DATA", stringified);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// A manner for getting the raw data for a world group
    /// </summary>
    /// <param name="worldIndex"></param>
    /// <returns> A group of all bits of information for that world </returns>
    public GroupSaveDataEntry GetWorldDataFromIndex(int worldIndex)
    {
        // Indexes the saved groups directly, so worldIndex must lie within offlineSaveData.
        return worldSaveData.offlineSaveData[worldIndex];
    }

    /// <summary>
    /// Returns the number of worlds having any data
    /// </summary>
    /// <returns></returns>
    public int GetNumberOfWorlds()
    {
        // The count comes from the Inspector definitions, not from the saved data.
        return worldData.Length;
    }

    /// <summary>
    /// Returns the number of levels in a world, so we can generate a UI to more easily populate them
    /// </summary>
    /// <param name="worldIndex"></param>
    /// <returns></returns>
    public int GetNumberOfLevelsInWorld(int worldIndex)
    {
        // The level count comes from the definitions; GetProgressInWorld instead counts saved
        // entries.
        return worldData[worldIndex].levelDefinitions.Length;
    }

    /// <summary>
    /// Getting the progress in a specific level
    /// </summary>
    /// <param name="worldIndex"></param>
    /// <param name="levelIndex"></param>
    /// <returns></returns>
    public IndividualSaveDataEntry GetEntryFromWorldAndLevel(int worldIndex, int levelIndex)
    {
        // Direct double index into the saved layout; both indices must be in range or the lookup
        // throws.
        return worldSaveData.offlineSaveData[worldIndex].individuals[levelIndex];
    }

    /// <summary>
    /// Returns if a world is unlocked based on number of levels completed
    /// </summary>
    /// <param name="worldIndex"></param>
    /// <returns></returns>
    public bool GetWorldUnlocked(int worldIndex)
    {
        // Unlocking counts completed levels across all worlds, not only the previous world. With
        // 20 levels completed in total, a world needing 15 is unlocked and one needing 30 is not.
        return GetLevelsCompleted() >= worldData[worldIndex].levelProgressNeededForUnlock;
    }

    /// <summary>
    /// Instead of lockIfWorldsUnlocked, just call lockImage.enabled = !GetWorldUnlocked(lockProgress);
    /// Sets out the number of needed available stars to complete a world to be unlocked?
    /// </summary>
    /// <param name="worldIndex"></param>
    /// <param name="starsRequired"></param>
    /// <returns></returns>
    public bool GetWorldUnlocked(int worldIndex, out int starsRequired)
    {
        // starsRequired is filled before the check, so callers get the threshold whether or not
        // the world is open.
        starsRequired = worldData[worldIndex].levelProgressNeededForUnlock;
        return GetWorldUnlocked(worldIndex);
    }

    /// <summary>
    /// Need this so we can show the swiping 
    /// </summary>
    /// <returns></returns>
    public int GetFurthestWorldUnlocked()
    {
        // Scans in order and stops at the first locked world, so a later world with a lower
        // threshold is not reached. With worlds 0 and 1 open and world 2 locked, it returns 1. If
        // world 0 is locked it returns -1, and if none are locked it returns Length - 1.
        for (int i = 0; i < worldData.Length; i++)
        {
            if (!GetWorldUnlocked(i))
            {
                return i - 1;
            }
        }
        return worldData.Length - 1;
    }

    /// <summary>
    /// Detects the level progress for a world. Checks completeness
    /// </summary>
    /// <param name="worldIndex"></param>
    /// <param name="levelsCompleted"></param>
    /// <param name="totalLevelsAvailable"></param>
    public void GetProgressInWorld(int worldIndex, out int levelsCompleted, out int totalLevelsAvailable)
    {
        // Counts the entries whose completed flag is set; the total is the number of saved
        // entries. With 15 entries, 6 of them completed, the outputs are 6 and 15.
        GroupSaveDataEntry gde = worldSaveData.offlineSaveData[worldIndex];
        levelsCompleted = 0;
        totalLevelsAvailable = gde.individuals.Length;

        for (int i = 0; i < gde.individuals.Length; i++)
        {
            if (gde.individuals[i].completed)
            {
                levelsCompleted += 1;
            }
        }
    }

    /// <summary>
    /// Counts the levels in a world whose taps objective is complete
    /// </summary>
    /// <param name="worldIndex"></param>
    /// <param name="levelsWithTapObjectiveCompleted"></param>
    /// <param name="levelCount"></param>
    public void GetTapObjectiveComplete(int worldIndex, out int levelsWithTapObjectiveCompleted, out int levelCount)
    {
        // Same scan as GetProgressInWorld, but over tapsComplete, which SaveOfflineLevel sets the
        // first time a result meets the taps target.
        GroupSaveDataEntry gde = worldSaveData.offlineSaveData[worldIndex];
        levelsWithTapObjectiveCompleted = 0;
        levelCount = gde.individuals.Length;

        for (int i = 0; i < gde.individuals.Length; i++)
        {
            if (gde.individuals[i].tapsComplete)
            {
                levelsWithTapObjectiveCompleted += 1;
            }
        }
    }



    /// <summary>
    /// Counts the levels in a world whose time objective is complete
    /// </summary>
    /// <param name="worldIndex"></param>
    /// <param name="levelsWithTimeObjectiveCompleted"></param>
    /// <param name="levelCount"></param>
    public void GetTimeObjectiveComplete(int worldIndex, out int levelsWithTimeObjectiveCompleted, out int levelCount)
    {
        // Same scan over timeComplete, which SaveOfflineLevel sets the first time a result meets
        // the time target.
        GroupSaveDataEntry gde = worldSaveData.offlineSaveData[worldIndex];
        levelsWithTimeObjectiveCompleted = 0;
        levelCount = gde.individuals.Length;

        for (int i = 0; i < gde.individuals.Length; i++)
        {
            if (gde.individuals[i].timeComplete)
            {
                levelsWithTimeObjectiveCompleted += 1;
            }
        }
    }

    //***************************
    #region SOLO LEVELS
    //***************************

    public TextAsset GetFileForLevel(int worldIndex, int levelIndex)
    {
        // The world index encodes the source. Indices 0 and up are regular worlds, -1 is online
        // (no bundled asset, so null), -2 is the first daily world and -3 the first reserve world.
        // Any other negative index returns null.
        if (worldIndex >= 0) //normal worlds are ints 0 or greater.
        {
            return worldData[worldIndex].levelDefinitions[levelIndex].levelAsset;
        }
        if (worldIndex == -1)
        {
            return null; //online world, no level def.
        }
        if (worldIndex == -2)
        {
            return dailyWorldData[0].levelDefinitions[levelIndex].levelAsset; //daily world is -2
        }
        if (worldIndex == -3)
        {
            return reserveWorldData[0].levelDefinitions[levelIndex].levelAsset; //reserve world is -3
        }

        return null;
    }

    /// <summary>
    /// Counts the completed levels over all worlds
    /// </summary>
    /// <returns></returns>
    public int GetLevelsCompleted()
    {
        // Walks every saved group and entry, so the cost grows with the total number of levels.
        // GetWorldUnlocked calls this on each check.
        int completed = 0;
        for (int i = 0; i < worldSaveData.offlineSaveData.Length; i++)
        {
            for (int j = 0; j < worldSaveData.offlineSaveData[i].individuals.Length; j++)
            {
                if (worldSaveData.offlineSaveData[i].individuals[j].completed)
                {
                    completed += 1;
                }
            }
        }
        return completed;
    }

    public int GetCurrencyCollected()
    {
        return worldSaveData.currencyCollected;
    }

    /// <summary>
    /// Spends from one of two balances. With likes_are_currency false, the cost comes off the coin
    /// balance. With it true, the coins are untouched and update_number_new_likes moves the
    /// collected-likes mark forward by the cost. Save runs in both cases.
    /// </summary>
    public void Remove_Cost_Of_IAP(int cost, bool likes_are_currency)
    {
        if (!likes_are_currency)
        {
            worldSaveData.currencyCollected -= cost;
        }
        else
        {
            update_number_new_likes(cost);
        }
        Save();
        print("WORKDED________----------------- = " + cost);
    }

    /// <summary>
    /// For worlds 0 to 8, marks levels 0 through levels_to_complete[j] inclusive as completed; for
    /// example, 13 marks levels 0 to 13, which is fourteen levels. Only in-memory entries change,
    /// so the marks persist only when a later Save runs. A world with fewer saved entries than the
    /// listed index throws.
    /// </summary>
    public void complete_levels_for_demo()
    {

        IndividualSaveDataEntry temp;

        int[] levels_to_complete = new int[9];
        levels_to_complete[0] = 13;
        levels_to_complete[1] = 14;
        levels_to_complete[2] = 0;
        levels_to_complete[3] = 13;
        levels_to_complete[4] = 11;
        levels_to_complete[5] = 12;
        levels_to_complete[6] = 14;
        levels_to_complete[7] = 13;
        levels_to_complete[8] = 12;


        for (int j = 0; j <= 8; j++)

        {
            for (int i = 0; i <= levels_to_complete[j]; i++)
            {

                temp = worldSaveData.offlineSaveData[j].individuals[i];
                temp.completed = true;
            }
            print("WORLD UNLOCKED = " + j);
        }

    }

    /// <summary>
    /// Saves the result of the current offline level and pays out its rewards
    /// </summary>
    /// <param name="taps"></param>
    /// <param name="time"></param>
    /// <param name="coinsCollected"></param>
    public void SaveOfflineLevel(int taps, float time, int coinsCollected)
    {
        // Works on the entry at currentWorldIndex and currentLvlIndex, which must be set first.
        // Whether the objectives are met comes from the level definition, while the entry's stored
        // flags decide which rewards are still unpaid.
        IndividualSaveDataEntry worldAndLevel = worldSaveData.offlineSaveData[currentWorldIndex].individuals[currentLvlIndex];

        bool tapsComplete = worldData[currentWorldIndex].levelDefinitions[currentLvlIndex].GetTapsComplete(taps);
        bool timeComplete = worldData[currentWorldIndex].levelDefinitions[currentLvlIndex].GetTimeComplete(time);

        taps_target_current = worldData[currentWorldIndex].levelDefinitions[currentLvlIndex].taps_target;
        time_target_current = worldData[currentWorldIndex].levelDefinitions[currentLvlIndex].time_target;

        // completed is tested here before it is set further down, which is what separates a first
        // win from a replay. On a first win the records take this run's values and
        // FIRST_WIN_COIN_REWARD is paid. On a replay each record can only fall: with 30 taps
        // stored, a 25-tap run stores 25, while a 35-tap run leaves 30.
        if (worldAndLevel.completed)
        {

            if (time < worldAndLevel.timeRecord)
            {
                worldAndLevel.timeRecord = time;
            }

            if (taps < worldAndLevel.tapsRecord)
            {
                worldAndLevel.tapsRecord = taps;
            }
        }
        else
        {
            worldAndLevel.timeRecord = time;
            worldAndLevel.tapsRecord = taps;

            worldSaveData.currencyCollected += RemoteVariables.FIRST_WIN_COIN_REWARD;
            update_total_coins_collected(RemoteVariables.FIRST_WIN_COIN_REWARD);
        }

        // Objective rewards are paid once per level. The bonus is added only when the stored flag
        // is false and this run meets the target, and the flag is then set so later runs skip it.
        // A run that meets taps but not time pays only TAPS_WIN_COIN_REWARD.
        if (!worldAndLevel.tapsComplete && tapsComplete)
        {
            worldAndLevel.tapsComplete = tapsComplete;
            worldSaveData.currencyCollected += RemoteVariables.TAPS_WIN_COIN_REWARD;
            update_total_coins_collected(RemoteVariables.TAPS_WIN_COIN_REWARD);
            print("THIS BIT");
        }
        if (!worldAndLevel.timeComplete && timeComplete)
        {
            worldAndLevel.timeComplete = timeComplete;
            worldSaveData.currencyCollected += RemoteVariables.TIME_WIN_COIN_REWARD;
            update_total_coins_collected(RemoteVariables.TIME_WIN_COIN_REWARD);
        }

        // Set after the reward checks. times_completed then counts every saved result, whether or
        // not it is a first win.
        worldAndLevel.completed = true;

        //num times completed (resets)
        worldAndLevel.times_completed += 1;

        //always add the new collected coins, not always a win
        worldSaveData.currencyCollected += coinsCollected;
        // Coins picked up in the level are added on every call. Every coin gain also raises the
        // lifetime total through update_total_coins_collected, and Save then writes the progress
        // JSON.
        update_total_coins_collected(coinsCollected);
        Save();
    }

    public void num_times_levels_started_add_one()
    {
        // Starts are counted only in offline mode, the mode whose levels have an entry at the
        // current indices. Save runs in every mode.
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            IndividualSaveDataEntry worldAndLevel = worldSaveData.offlineSaveData[currentWorldIndex].individuals[currentLvlIndex];
            worldAndLevel.times_started += 1;
        }
        Save();
    }

    /// <summary>
    /// Returns the entry for the current selection, and both indices must be valid.
    /// check_world_completed reads through this method.
    /// </summary>
    public IndividualSaveDataEntry GetDataForCurrentLevel()
    {
        return worldSaveData.offlineSaveData[currentWorldIndex].individuals[currentLvlIndex];
    }

    public int GetTapsRecordForCurrentLevel()
    {
        return worldSaveData.offlineSaveData[currentWorldIndex].individuals[currentLvlIndex].tapsRecord;
    }

    public float GetTimeRecordForCurrentLevel()
    {
        return worldSaveData.offlineSaveData[currentWorldIndex].individuals[currentLvlIndex].timeRecord;
    }

    /// <summary>
    /// Gets the level data for the asset
    /// </summary>
    /// <returns></returns>
    public TextAsset GetLevelData()
    {
        // Reads only the regular worlds, unlike GetFileForLevel, which also handles the daily,
        // reserve and online indices.
        return worldData[currentWorldIndex].levelDefinitions[currentLvlIndex].levelAsset;
    }

    public TextAsset GetDailyLevelData()
    {
        // Uses the daily indices loaded in Awake or set by set_daily_world_and_level.
        return dailyWorldData[current_daily_world].levelDefinitions[current_daily_level].levelAsset;

    }

    #endregion

    //***************************
    //USER GENERATED LEVELS
    //**************************


    #region USER GENERATED LEVELS
    //***************************

    public void SaveUserLevelToSlot(int slotNumber, IndividualUserGeneratedLevelEntry entry)
    {
        // Each user level is its own JSON string under USER_GENERATED_LEVELS followed by the slot
        // number; slot 3, for example, is USER_GENERATED_LEVELS3. Writing to a slot replaces
        // whatever was there.
        string stringified = JsonUtility.ToJson(entry);
        PlayerPrefs.SetString("USER_GENERATED_LEVELS" + slotNumber, stringified);
        PlayerPrefs.Save();
    }

    public IndividualUserGeneratedLevelEntry LoadUserLevelFromSlot(int slotNumber)
    {
        // Returns null when the slot was never saved, so callers must handle an empty slot.
        IndividualUserGeneratedLevelEntry returnEntry = null;
        if (PlayerPrefs.HasKey("USER_GENERATED_LEVELS" + slotNumber))
        {
            returnEntry = JsonUtility.FromJson<IndividualUserGeneratedLevelEntry>(PlayerPrefs.GetString("USER_GENERATED_LEVELS" + slotNumber));
        }
        return returnEntry;
    }

    #endregion





    /// <summary>
    /// Generic coin add, called by IAP
    /// </summary>
    /// <param name="coin"></param>
    public void AddCoins(int coin)
    {
        // Adds to the spendable balance and the lifetime total, plays the buy sound through the
        // scene's AUDIO_UI_play_controller and then saves. convert_likes_to_coins also pays out
        // through this method.
        worldSaveData.currencyCollected += coin;
        update_total_coins_collected(coin);

        //play the buy sound effect from the main menu, when this function is called
        SceneSingleton<AUDIO_UI_play_controller>.Instance.play_buy_money_sound(coin);
        Save();
    }

    //**************************************************************
    public void unlock_world_saved_data(int world)
    {
        // Each unlock method writes 1 to the key at the given position in its array. None of them
        // calls PlayerPrefs.Save, so the value is flushed by a later Save or by OnDestroy.
        PlayerPrefs.SetInt(worlds_unlocked[world], 1);
    }

    public void unlock_world_online_saved_data(int world)
    {
        PlayerPrefs.SetInt(worlds_online_unlocked[world], 1);
        print("should unlock online world = " + world);
    }

    public void unlock_editor_background(int background_index)
    {
        PlayerPrefs.SetInt(backgrounds_unlocked[background_index], 1);
    }

    public void unlock_editor_palette(int palette_index)
    {
        PlayerPrefs.SetInt(palette_unlocked[palette_index], 1);
    }

    public void unlock_audio_pack(int audio_pack_index)
    {
        PlayerPrefs.SetInt(audio_packs_unlocked[audio_pack_index], 1);
    }
    public void unlock_editor_canvas_size(int canvas_index)
    {
        PlayerPrefs.SetInt(canvas_unlocked[canvas_index], 1);
    }

    public void unlock_achieve_easy(int achieve_index)
    {
        PlayerPrefs.SetInt(achievements_easy_unlocked[achieve_index], 1);

    }

    public void unlock_achieve_med(int achieve_index)
    {
        PlayerPrefs.SetInt(achievements_med_unlocked[achieve_index], 1);
    }

    public void unlock_achieve_hard(int achieve_index)
    {
        PlayerPrefs.SetInt(achievements_hard_unlocked[achieve_index], 1);
    }

    public void unlock_achieve_expert(int achieve_index)
    {
        PlayerPrefs.SetInt(achievements_expert_unlocked[achieve_index], 1);
    }

    public void save_total_level_plays(int total_plays)
    {
        //SEND THE TOTAL LEVEL PLAYS TO THE STATIC INT
        PlayerPrefs.SetInt(total_my_level_plays, total_plays);

        // Read back right after the write, so the static matches what is stored.
        STATS_total_level_plays = PlayerPrefs.GetInt(total_my_level_plays);
    }



    public void set_friend_name(int index, string creator_name)
    {
        // friends[index] selects the key: index 0 is friend_01, and an index past 9 throws.
        PlayerPrefs.SetString(friends[index], creator_name);
        print("index = " + index + ": creator name = " + creator_name);

    }

    public string get_friend_name(int index)
    {
        string return_name = PlayerPrefs.GetString(friends[index]);
        return return_name;
    }

    public void set_friend_slot(int index, bool active)
    {
        if (active)
        {
            // Writes 1 for active and 0 for inactive, matching the == 1 test in
            // check_friend_slot_active.
            PlayerPrefs.SetInt(friend_slot_active[index], 1);
        }
        if (!active)
        {
            PlayerPrefs.SetInt(friend_slot_active[index], 0);
        }
    }

    public bool check_friend_slot_active(int index)
    {
        bool value = false;

        if (PlayerPrefs.GetInt(friend_slot_active[index]) == 1)
        {
            value = true;
        }

        return value;

    }


    public void num_uploaded_levels_add_one()
    {

        // Re-reads the stored count before adding one, so the static picks up any value written
        // elsewhere, for example by save_total_number_of_likes.
        STATS_total_uploaded_levels = PlayerPrefs.GetInt("total_uploads");
        STATS_total_uploaded_levels++;
        PlayerPrefs.SetInt("total_uploads", STATS_total_uploaded_levels);
    }

    public void save_total_number_of_likes(int total_num_likes, int total_number_uploaded_levels)
    {
        // Stores the given totals and refreshes three statics. New likes are recomputed against
        // the collected mark, so 80 total with 70 collected gives 10.
        PlayerPrefs.SetInt(total_likes, total_num_likes);
        PlayerPrefs.SetInt("total_uploads", total_number_uploaded_levels);
        STATS_total_uploaded_levels = PlayerPrefs.GetInt("total_uploads");
        STATS_total_likes_from_uploads = PlayerPrefs.GetInt(total_likes);
        STATS_new_likes = PlayerPrefs.GetInt(total_likes) - PlayerPrefs.GetInt(likes_at_last_collection); ;

    }

    public void convert_likes_to_coins()
    {
        // With 57 total and a mark of 50, there are 7 new likes. Those 7 are added to the
        // converted stat and paid as 7 × CONVERT_MULTIPLIER coins through AddCoins, and the mark
        // then moves to 57. The next call converts 0 unless total_likes has grown, and the coin
        // and likes displays are refreshed through their scene singletons.
        int likes_at_last_col = PlayerPrefs.GetInt(likes_at_last_collection);
        int total_likes_current = PlayerPrefs.GetInt(total_likes);

        STATS_new_likes = total_likes_current - likes_at_last_col;
        update_num_likes_coverted(STATS_new_likes);

        AddCoins(STATS_new_likes * RemoteVariables.CONVERT_MULTIPLIER);
        STATS_total_likes_from_uploads = total_likes_current;
        //every time this is called we should restore the new likes back to 0 and save obvs
        PlayerPrefs.SetInt(likes_at_last_collection, total_likes_current);
        SceneSingleton<CoinCollectedUI>.Instance.refresh_coins();
        STATS_new_likes = 0;
        SceneSingleton<Likes_UI>.Instance.refresh_new_likes();
    }

    public void update_number_new_likes(int likes_to_deduct)
    {
        // Moves the collected mark forward by the cost so those likes stop counting as new. With
        // 57 total, a mark of 50 and a cost of 5, the mark becomes 55 and new likes become 2. A
        // cost larger than the new likes makes the value negative.
        int likes_at_last_col = PlayerPrefs.GetInt(likes_at_last_collection);
        int total_likes_current = PlayerPrefs.GetInt(total_likes);

        PlayerPrefs.SetInt(likes_at_last_collection, likes_at_last_col + likes_to_deduct);

        STATS_new_likes = total_likes_current - (likes_at_last_col + likes_to_deduct);
        SceneSingleton<Likes_UI>.Instance.refresh_new_likes();
    }

    public int check_if_new_likes_since_last_check()
    {

        // Returns how far STATS_new_likes has moved since the last call, then stores the current
        // value as the new baseline. A stored 3 and a current 7 give 4, and a second call right
        // after gives 0. After a conversion drops new likes to 0 against a baseline of 7, the
        // result is -7.
        STATS_likes_at_last_check = PlayerPrefs.GetInt("likes_at_last_check");
        int new_likes_since_last_check = STATS_new_likes - STATS_likes_at_last_check;

        STATS_likes_at_last_check = STATS_new_likes;

        PlayerPrefs.SetInt("likes_at_last_check", STATS_likes_at_last_check);

        return new_likes_since_last_check;
    }

    public void deactivate_ads()
    {
        // Stores 0 so ads stay off in later sessions, since Awake seeds 1 only when the key is
        // absent.
        ads_showing = 0;
        PlayerPrefs.SetInt("ads_showing", ads_showing);
    }

    public void reduce_number_ads_remaining()
    {
        // Re-reads, decrements and stores. There is no lower bound here, so 0 becomes -1.
        ADS_remaining_this_sesion = PlayerPrefs.GetInt("ads_remaining");
        ADS_remaining_this_sesion--;
        PlayerPrefs.SetInt("ads_remaining", ADS_remaining_this_sesion);
    }

    public void update_time_until_next_skip_ad()
    {
      
    }

    public void save_time_skip_ads_set()
    {
        // Overwrites the stamp that get_time_since_skip_ads_ran_out measures from.
        long temp_time_binary_skip_ad = System.DateTime.Now.ToBinary();
        PlayerPrefs.SetString("time_skip_ads_reset", temp_time_binary_skip_ad.ToString());
    }

    public int get_time_since_skip_ads_ran_out()
    {
        // Seconds since the stamp written by save_time_skip_ads_set or seeded in Awake, rounded to
        // the nearest second; a stamp 90.6 seconds old gives 91.
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("time_skip_ads_reset"));
        System.DateTime oldDate = System.DateTime.FromBinary(temp);
        System.DateTime newDate = System.DateTime.Now;

        System.TimeSpan difference_time = newDate.Subtract(oldDate);

        int time_diff_seconds = Mathf.RoundToInt((float)difference_time.TotalSeconds);

        return time_diff_seconds;
    }

  

    public void daily_challenge_complete(int state)
    {
        // Stores the state. When the state is 1, set_dailys_in_a_row raises both streak counters
        // and stamps today as the completion date.
        PlayerPrefs.SetInt("daily_complete", state);
        DAILY_challenge_complete = state;
        if (state == 1)
        {
            ResourcesSingleton<SaveDataManager>.Instance.set_dailys_in_a_row();
        }
    }

    public void set_daily_active_status(int state)
    {
        PlayerPrefs.SetInt("daily_active", state);
        DAILY_challenge_active = state;
    }

    public void set_dailys_in_a_row()
    {

        // Both counters are re-read from their keys before being raised, then today is stamped as
        // the completion date.
        STATS_num_dailys_in_a_row = PlayerPrefs.GetInt("stats_num_dailys_in_a_row");
        STATS_num_dailys_in_a_row++;
        PlayerPrefs.SetInt("stats_num_dailys_in_a_row", STATS_num_dailys_in_a_row);

        STATS_num_dailys_in_a_row_TOTAL = PlayerPrefs.GetInt("stats_num_dailys_in_a_row_total");
        STATS_num_dailys_in_a_row_TOTAL++;
        PlayerPrefs.SetInt("stats_num_dailys_in_a_row_total", STATS_num_dailys_in_a_row_TOTAL);

        set_daily_last_completed_to_today();
    }

    public void reset_dailys_in_a_row()
    {
        STATS_num_dailys_in_a_row = PlayerPrefs.GetInt("stats_num_dailys_in_a_row");
        // Only the in-a-row streak drops to zero here; the total is kept. Today is stamped so the
        // day counts restart from now.
        STATS_num_dailys_in_a_row = 0;
        PlayerPrefs.SetInt("stats_num_dailys_in_a_row", STATS_num_dailys_in_a_row);


        set_daily_last_completed_to_today();
    }

    public void reset_dailys_in_a_row_TOTAL()
    {
        // Clears only the TOTAL counter; the streak and the completion date are left as they are.
        STATS_num_dailys_in_a_row_TOTAL = PlayerPrefs.GetInt("stats_num_dailys_in_a_row_total");
        STATS_num_dailys_in_a_row_TOTAL = 0;
        PlayerPrefs.SetInt("stats_num_dailys_in_a_row_total", STATS_num_dailys_in_a_row_TOTAL);

    }

    private void set_daily_last_completed_to_today()
    {

        // Stamps today at 00:00:01 rather than the current time, so day counts run from the start
        // of the day. The static is then re-read from the stored string so the two agree.
        System.DateTime currentDate = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 1);
        PlayerPrefs.SetString("date_completed", currentDate.ToBinary().ToString());
        DAILY_last_time_completed = System.Convert.ToInt64(PlayerPrefs.GetString("date_completed"));
    }

    public int get_days_since_last_completed()
    {
        // TimeSpan.Days drops partial days. With a stamp from yesterday at 00:00:01 and the time
        // now 10:00 today, the gap is 1 day 9:59:59, so the result is 1. With today's stamp and
        // the time now 23:00, the result is 0.
        System.DateTime oldDate = System.DateTime.FromBinary(DAILY_last_time_completed);
        System.DateTime newDate = System.DateTime.Now;

        int daysSinceCompleted = (newDate - oldDate).Days;

        return daysSinceCompleted;

    }

    public void set_daily_world_and_level( int world, int level, int challenge_option)
    {
        // Changes only the in-memory daily selection; the daily_current_* keys that Awake loads
        // are not written here.
        current_daily_world = world;
        current_daily_level = level;
        current_daily_challenge_option = challenge_option;
    }


    public int get_days_since_last_reset()
    {
        //retrieve last reset date and convert from a binary into a daytime
        System.DateTime oldDate = System.DateTime.FromBinary(DAILY_last_time_reset);
        //set the current daytime
        System.DateTime newDate = System.DateTime.Now;

        //subtract the differences in time to get a timespan that has a days component
        System.TimeSpan difference_time = newDate.Subtract(oldDate);

        // When a day or more has passed since the last reset, the reset stamp moves to today at
        // 00:00:01, but the returned value is the gap measured before the move. A stamp three days
        // old checked at 09:00 returns 3, and a second call the same day returns 0.
        if (difference_time.Days >= 1)
        {
            System.DateTime currentDate = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 1);
            PlayerPrefs.SetString("last_daily_reset", currentDate.ToBinary().ToString());
            DAILY_last_time_reset = System.Convert.ToInt64(PlayerPrefs.GetString("last_daily_reset"));
        }

        return difference_time.Days;

    }

    public Online_level_data_class get_online_level_data(int current_online_level)
    {

        // Indexes the details list, whose positions match online_levels_played.
        return online_levels_played_details[current_online_level];

    }

    public void check_if_time_or_taps_improved(int level_index, int taps_target, float time_target, int current_taps, float current_time, int coinsCollected)
    {

        // Best scores only go down. With a best of 12 taps, a 10-tap run stores 10 and a 14-tap
        // run changes nothing.
        if (current_taps < online_levels_played_details[level_index].taps_best_score)
        {
            online_levels_played_details[level_index].taps_best_score = current_taps;
        }
        if (current_time < online_levels_played_details[level_index].time_best_score)
        {
            online_levels_played_details[level_index].time_best_score = current_time;
        }
        // The objective is judged on the stored best, so an earlier better run can meet it even
        // when this run did not. The flag is set only when LevelGenerator.current_taps_target is
        // not 0. The online bonus needs that too, and the level must not be the player's own.
        // While the target is 0 the flag stays false, so this branch is entered again on later
        // runs without paying.
        if (online_levels_played_details[level_index].taps_best_score <= taps_target & !online_levels_played_details[level_index].taps_complete)
        {

            if (LevelGenerator.current_taps_target != 0)
            {
                online_levels_played_details[level_index].taps_complete = true;
            }
            if (!Explore_Manager.my_level && LevelGenerator.current_taps_target != 0)
            {
                
                worldSaveData.currencyCollected += RemoteVariables.TAPS_WIN_COIN_REWARD_ONLINE;
                update_total_coins_collected(RemoteVariables.TAPS_WIN_COIN_REWARD_ONLINE);
            }


        }
        // The time objective follows the same rules as the taps objective and is also gated on
        // current_taps_target.
        if (online_levels_played_details[level_index].time_best_score <= time_target & !online_levels_played_details[level_index].time_complete)
        {

            if (LevelGenerator.current_taps_target != 0)
            {
                online_levels_played_details[level_index].time_complete = true;
            }
            if (!Explore_Manager.my_level && LevelGenerator.current_taps_target != 0)
            {
                worldSaveData.currencyCollected += RemoteVariables.TIME_WIN_COIN_REWARD_ONLINE;
                update_total_coins_collected(RemoteVariables.TIME_WIN_COIN_REWARD_ONLINE);
            }


        }

        // Rewrites the detail record under its position key, the same key Awake reads, so
        // level_index must match the position in online_levels_played.
        string stringified_edit = JsonUtility.ToJson(online_levels_played_details[level_index]);
        PlayerPrefs.SetString("online_played_details_" + level_index, stringified_edit);

        //add money if explore level, importantly, dont add money if it's an online level because it has already been collected once!
        if (!Explore_Manager.my_level)
        {
            worldSaveData.currencyCollected += coinsCollected;
            update_total_coins_collected(coinsCollected);
        }

        Save();
    }

    public void save_uploaded_level_names(string lv_name)
    {
        // Appends without checking for duplicates, then stores the whole list. Save then flushes
        // it together with the progress JSON.
        level_names_uploaded.Add(lv_name);

        print("LV NAME = " + lv_name);

        string[] names = level_names_uploaded.ToArray();
        PlayerPrefsX.SetStringArray("lvl_names_uploaded", names);
        Save();
    }

     
    public void add_online_taps_solutions_unlocked_to_list()
    {
        // Appends current_online_id, so that field must be set first. A repeated id is stored
        // twice, but check_tap_solution_list only tests membership, so its result does not change.
        online_taps_solutions_unlocked.Add(current_online_id);

        string[] saved = online_taps_solutions_unlocked.ToArray();
        PlayerPrefsX.SetStringArray("online_taps_solutions", saved);
        Save();
        print("online taps = " + PlayerPrefs.GetString("online_taps_solutions"));
    }

    public void add_online_time_solutions_unlocked_to_list()
    {
        online_time_solutions_unlocked.Add(current_online_id);
        string[] saved = online_time_solutions_unlocked.ToArray();
        PlayerPrefsX.SetStringArray("online_time_solutions", saved);
        Save();
        print("current_online_id = " + current_online_id);
    }
    
    public bool check_tap_solution_list()
    {
        // Looks up current_online_id in the list loaded in Awake or extended during this session.
        return online_taps_solutions_unlocked.Contains(current_online_id);
    }

    public bool check_time_solution_list()
    {
        return online_time_solutions_unlocked.Contains(current_online_id);
    }

    public void save_offline_solutions_unlocked(int type)
    {
        // Type 1 marks the taps solution and type 2 the time solution on the current offline
        // level. Any other value changes nothing, but Save still runs.
        if (type == 1) //taps
        {
            ResourcesSingleton<SaveDataManager>.Instance.GetEntryFromWorldAndLevel(ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex, ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex).tapsSolution = true;
        }
        if (type == 2) //time
        {
            ResourcesSingleton<SaveDataManager>.Instance.GetEntryFromWorldAndLevel(ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex, ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex).timeSolution = true;
        }
        Save();
        
    }

    public void save_online_level_completed_first_time(bool taps, bool time, int best_taps, float best_time)
    {
        //add level names to list
        online_levels_played.Add(current_online_id);

        //SAVE LEVEL NAMES AS A LIST SAVE
        string[] saved = online_levels_played.ToArray();
        // The id and its detail object are appended together, so the new detail's index is Count -
        // 1 and it is stored under that position key for Awake to find.
        PlayerPrefsX.SetStringArray("online_lvls_played", saved);

        //create a new list containing  new information classes

        online_levels_played_details.Add(new Online_level_data_class(current_online_id, taps, time, best_taps, best_time));

        //save the stringed version of it
        string stringified = JsonUtility.ToJson(online_levels_played_details[online_levels_played_details.Count - 1]);
        PlayerPrefs.SetString("online_played_details_" + (online_levels_played_details.Count - 1), stringified);

        //add money if explore level, importantly, dont add money if it's an online level because it has already been collected once!
        if (!Explore_Manager.my_level)
        {
            worldSaveData.currencyCollected += RemoteVariables.FIRST_WIN_COIN_REWARD_ONLINE;
            update_total_coins_collected(RemoteVariables.FIRST_WIN_COIN_REWARD_ONLINE);
        }

        Save();
    }

    //update totals method^^^^^^^^^^^
    private void update_total_coins_collected(int coins_to_add)
    {
        // Lifetime tally of coins earned, separate from the spendable balance in worldSaveData, so
        // spending never lowers it. It adds to the static without re-reading the key and relies on
        // Awake having loaded it.
        STATS_num_coins_collected_total += coins_to_add;
        PlayerPrefs.SetInt("stats_num_coins_total", STATS_num_coins_collected_total);

    }

    public void update_time_played_in_total(float time_current_level)
    {
        //convert float to an int
        int time_int = Mathf.RoundToInt(time_current_level);



        //pull last update from int storage
        STATS_time_played_in_total = PlayerPrefs.GetInt("stats_time_played_total");

        // The float is rounded before being added. Mathf.RoundToInt sends halves to the even
        // neighbour, so 12.5 adds 12 and 13.5 adds 14.
        STATS_time_played_in_total = STATS_time_played_in_total + time_int;


        PlayerPrefs.SetInt("stats_time_played_total", STATS_time_played_in_total);

    }

    public void tutorial_create_complete()
    {
        // Stores 1 in both places so the read at the end of Awake sees it on the next launch.
        TUTORIAL_create_completed = 1;
        PlayerPrefs.SetInt("tutorial_create_complete", 1);
    }

    public void level_on_new_page()
    {
        // Sets a one-way flag to 1; no method here clears it.
        STATS_level_on_new_page = 1;
        PlayerPrefs.SetInt("stats_level_on_new_page", STATS_level_on_new_page);
    }

    public void level_on_best_page()
    {
        STATS_level_on_best_page = 1;
        PlayerPrefs.SetInt("stats_level_on_best_page", STATS_level_on_best_page);
    }

    public IndividualSaveDataEntry get_data_for_any_world_or_level(int world, int level)
    {
        // The same lookup as GetEntryFromWorldAndLevel, for any world and level.
        return worldSaveData.offlineSaveData[world].individuals[level];
        
    }

    public void num_worlds_completed_perfect_time_AND_taps_add_one()
    {
        // Raises only the static; there is no key to store it in.
        STATS_num_worlds_completed_perfect_time_AND_taps++;
    }

    public void num_worlds_completed_perfect_taps_add_one()
    {
        STATS_num_worlds_completed_perfect_taps++;
    }

    public void num_worlds_completed_perfect_time_add_one()
    {
        STATS_num_worlds_completed_perfect_time++;
    }

    public void num_player_fell_off_screen_add_one()
    {
        // Re-read, increment, write back. The count stays right even if the key changed elsewhere,
        // and it is flushed at the next PlayerPrefs.Save.
        STATS_num_player_fell_off_screen = PlayerPrefs.GetInt("stats_num_player_fell_off_screen");
        STATS_num_player_fell_off_screen++;
        PlayerPrefs.SetInt("stats_num_player_fell_off_screen", STATS_num_player_fell_off_screen);
    }

    public void num_coin_packs_purchsed_add_one()
    {
        STATS_num_coin_packs_purchased = PlayerPrefs.GetInt("stats_num_coin_packs_purchased");
        STATS_num_coin_packs_purchased++;
        PlayerPrefs.SetInt("stats_num_coin_packs_purchased", STATS_num_coin_packs_purchased);
    }

    public void num_ads_watched_add_one()
    {
        STATS_num_ads_watched = PlayerPrefs.GetInt("stats_num_ads_watched");
        STATS_num_ads_watched++;
        PlayerPrefs.SetInt("stats_num_ads_watched", STATS_num_ads_watched);
    }

    public void num_solutions_unlocked_add_one()
    {
        STATS_num_solutions_unlocked = PlayerPrefs.GetInt("stats_num_solutions_unlocked");
        STATS_num_solutions_unlocked++;
        PlayerPrefs.SetInt("stats_num_solutions_unlocked", STATS_num_solutions_unlocked);
    }

    public void num_friends_added_add_one()
    {
        STATS_num_friends_added = PlayerPrefs.GetInt("stats_num_friends_added");
        STATS_num_friends_added++;
        PlayerPrefs.SetInt("stats_num_friends_added", STATS_num_friends_added);
    }

    public void num_solutions_popups_rejected_add_one()
    {
        // Raises a counter on AUTO_POPUP_MANAGER rather than STATS_num_solutions_popups_rejected
        // or its key.
        AUTO_POPUP_MANAGER.TEMP_num_solutions_popups_rejected++;
        
    }

    public void num_explore_popups_rejected_add_one()
    {
        STATS_num_explore_popups_rejected = PlayerPrefs.GetInt("stats_num_explore_popups_rejected");
        STATS_num_explore_popups_rejected++;
        PlayerPrefs.SetInt("stats_num_explore_popups_rejected", STATS_num_explore_popups_rejected);
    }

    public void num_create_popups_rejected_add_one()
    {
        STATS_num_create_popups_rejected = PlayerPrefs.GetInt("stats_num_create_popups_rejected");
        STATS_num_create_popups_rejected++;
        PlayerPrefs.SetInt("stats_num_create_popups_rejected", STATS_num_create_popups_rejected);
    }

    public void levels_uploaded_shared_add_one()
    {
        STATS_num_uploaded_levels_shared = PlayerPrefs.GetInt("stats_num_levels_uploaded_shared");
        STATS_num_uploaded_levels_shared++;
        PlayerPrefs.SetInt("stats_num_levels_uploaded_shared", STATS_num_uploaded_levels_shared);
    }

    public void rate_button_pressed_add_one()
    {
        STATS_num_rate_button_pressed = PlayerPrefs.GetInt("stats_num_rate_button_pressed");
        STATS_num_rate_button_pressed++;
        PlayerPrefs.SetInt("stats_num_rate_button_pressed", STATS_num_rate_button_pressed);
    }

    public void explore_level_completed_add_one()
    {
        STATS_num_levels_online_completed = PlayerPrefs.GetInt("stats_num_online_levels_completed");
        STATS_num_levels_online_completed++;
        PlayerPrefs.SetInt("stats_num_online_levels_completed", STATS_num_levels_online_completed);
    }

    public void background_unlocked_add_one()
    {
        STATS_num_backgrounds_unlocked = PlayerPrefs.GetInt("stats_num_backgrounds_unlocked");
        STATS_num_backgrounds_unlocked++;
        PlayerPrefs.SetInt("stats_num_backgrounds_unlocked", STATS_num_backgrounds_unlocked);
    }

    public void special_platforms_unlocked_add_one()
    {
        STATS_num_special_platforms_unlocked = PlayerPrefs.GetInt("stats_num_specials_unlocked");
        STATS_num_special_platforms_unlocked++;
        PlayerPrefs.SetInt("stats_num_specials_unlocked", STATS_num_special_platforms_unlocked);
    }

    public void likes_given_add_one(int direction)
    {
        STATS_num_likes_given = PlayerPrefs.GetInt("stats_num_likes_given");
        // direction is added as given, so a negative value lowers the count.
        STATS_num_likes_given += direction;
        PlayerPrefs.SetInt("stats_num_likes_given", STATS_num_likes_given);
    }

    public void player_died_add_one()
    {
        STATS_num_player_died = PlayerPrefs.GetInt("stats_num_player_died");
        STATS_num_player_died++;
        PlayerPrefs.SetInt("stats_num_player_died", STATS_num_player_died);
    }

    public bool check_world_completed(int world)
    {
        // The completed test uses the current level's entry, while the world argument only chooses
        // which completion key to test and set. All four conditions must hold: offline mode,
        // current level is the last one (NUMBER_LEVELS_PER_PLAY_WORLD - 1), key still 0, level
        // completed. It then raises the stat, shows the notification and returns true, and a
        // repeat call for that world returns false.
        IndividualSaveDataEntry worldAndLevel = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();

        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE &&
            ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex == GlobalSettings.NUMBER_LEVELS_PER_PLAY_WORLD - 1 &&
           PlayerPrefs.GetInt(worlds_completed[world]) == 0 && worldAndLevel.completed)
        {
            PlayerPrefs.SetInt(worlds_completed[world], 1);

            //update stat
            STATS_num_worlds_completed = PlayerPrefs.GetInt("stats_num_worlds_completed");
            STATS_num_worlds_completed++;
            PlayerPrefs.SetInt("stats_num_worlds_completed", STATS_num_worlds_completed);
            SceneSingleton<POP_UP_generic>.Instance.notifications(Text_Data.NOTIFICATIONS_world_complete, Text_Data.NOTIFICATIONS_world_complete_double_points, 4, 1, 0);

            return true;
        }

        return false;
    }

    private void update_num_likes_coverted(int likes_to_add)
    {
        // Running total of likes turned into coins, raised by the amount each conversion uses.
        STATS_num_likes_converted = PlayerPrefs.GetInt("stats_num_likes_converted");
        STATS_num_likes_converted += likes_to_add;
        PlayerPrefs.SetInt("stats_num_likes_converted", STATS_num_likes_converted);
    }

    public void num_likes_per_level(int likes)
    {
        // Counts a level at 100 likes or more. It raises the static without re-reading the key
        // first.
        if (likes >= 100)
        {
            STATS_num_levels_with_100_likes++;

            PlayerPrefs.SetInt("stats_num_levels_100_likes", STATS_num_levels_with_100_likes);
        }
    }

    public void num_perfect_taps_add_one(int current_taps, int perfect_taps)
    {
        // With a target of 10, a 10-tap run counts as perfect only, a 9-tap run counts as both
        // perfect and better, and an 11-tap run counts as neither.
        if (current_taps <= perfect_taps)
        {
            STATS_num_perfect_taps = PlayerPrefs.GetInt("stats_num_perfect_taps");
            STATS_num_perfect_taps++;
            PlayerPrefs.SetInt("stats_num_perfect_taps", STATS_num_perfect_taps);
        }
        if (current_taps < perfect_taps)
        {
            STATS_num_better_perfect_taps = PlayerPrefs.GetInt("stats_num_better_perfect_taps");
            STATS_num_better_perfect_taps++;
            PlayerPrefs.SetInt("stats_num_better_perfect_taps", STATS_num_better_perfect_taps);
        }
    }

    public void num_perfect_time_add_one(float current_time, float perfect_time)
    {
        // The same rules as for taps, applied to float times: equal to the target counts as
        // perfect, below it counts as both.
        if (current_time <= perfect_time)
        {
            STATS_num_perfect_time = PlayerPrefs.GetInt("stats_num_perfect_time");
            STATS_num_perfect_time++;
            PlayerPrefs.SetInt("stats_num_perfect_time", STATS_num_perfect_time);
        }
        if (current_time < perfect_time)
        {
            STATS_num_better_perfect_time = PlayerPrefs.GetInt("stats_num_better_perfect_time");
            STATS_num_better_perfect_time++;
            PlayerPrefs.SetInt("stats_num_better_perfect_time", STATS_num_better_perfect_time);
        }
    }

    public void num_taps_current(int taps)
    {
        // Both thresholds come from GlobalSettings, and a count at or above both raises both
        // counters.
        if (taps >= GlobalSettings.medium_taps_over_target)
        {
            STATS_num_lvls_over_100_taps = PlayerPrefs.GetInt("stats_num_lvls_over_100_taps");
            STATS_num_lvls_over_100_taps++;
            PlayerPrefs.SetInt("stats_num_lvls_over_100_taps", STATS_num_lvls_over_100_taps);
        }

        if (taps >= GlobalSettings.hard_taps_over_target)
        {
            STATS_num_lvls_over_500_taps = PlayerPrefs.GetInt("stats_num_lvls_over_500_taps");
            STATS_num_lvls_over_500_taps++;
            PlayerPrefs.SetInt("stats_num_lvls_over_500_taps", STATS_num_lvls_over_500_taps);
        }
    }

    public void num_levels_completed_add_one()
    {
        // Uses tutorial_num_levels_played, the key Awake loads into STATS_num_levels_completed,
        // and then raises the since-last-prompt counter as well.
        STATS_num_levels_completed = PlayerPrefs.GetInt("tutorial_num_levels_played");
        STATS_num_levels_completed++;
        PlayerPrefs.SetInt("tutorial_num_levels_played", STATS_num_levels_completed);
        num_since_last_retry_prompt();
    }

    public void num_online_levels_completed_add_one()
    {
        // This key is not seeded in Awake. GetInt returns 0 when it is absent, so the first call
        // stores 1.
        STATS_num_online_levels_completed = PlayerPrefs.GetInt("tutorial_num_online_levels_completed");
        STATS_num_online_levels_completed++;
        PlayerPrefs.SetInt("tutorial_num_online_levels_completed", STATS_num_online_levels_completed);
        num_since_last_retry_prompt();
    }

    public void num_jumps_total(int jumps_this_level)
    {

        // Adds this level's jumps to the stored total, then zeroes the per-level counter ready for
        // the next level.
        STATS_num_jumps_total = PlayerPrefs.GetInt("stats_num_jumps_total");
        STATS_num_jumps_total += jumps_this_level;
        PlayerPrefs.SetInt("stats_num_jumps_total", STATS_num_jumps_total);
        STATS_num_jumps_in_current_level = 0;

    }

    public void num_since_last_retry_prompt()
    {
        // Both level-completion counters call this, and no method here resets it.
        TUTORIAL_num_since_last_get_perfects_prompt = PlayerPrefs.GetInt("tutorial_number_since_last_retry");
        TUTORIAL_num_since_last_get_perfects_prompt++;
        PlayerPrefs.SetInt("tutorial_number_since_last_retry", TUTORIAL_num_since_last_get_perfects_prompt);
    }

    public void num_explore_button_pressed_add_one()
    {
        TUTORIAL_num_explore_butt_pressed = PlayerPrefs.GetInt("tutorial_num_explore_butt_pressed");
        TUTORIAL_num_explore_butt_pressed++;
        PlayerPrefs.SetInt("tutorial_num_explore_butt_pressed", TUTORIAL_num_explore_butt_pressed);
        
    }

    public void update_number_levels_until_explore_prompt()
    {
        TUTORIAL_number_levels_until_explore_prompt = PlayerPrefs.GetInt("tutorial_number_levels_until_explore_prompt");
        // Triples the stored value, so 2 becomes 6 and then 18. The key is not seeded in Awake, so
        // an absent or zero value stays 0.
        TUTORIAL_number_levels_until_explore_prompt = 3 * TUTORIAL_number_levels_until_explore_prompt;
        PlayerPrefs.SetInt("tutorial_number_levels_until_explore_prompt", TUTORIAL_number_levels_until_explore_prompt);
    }

    public void update_number_levels_until_create_prompt()
    {
        TUTORIAL_number_levels_until_create_prompt = PlayerPrefs.GetInt("tutorial_number_levels_until_create_prompt");
        TUTORIAL_number_levels_until_create_prompt = 3 * TUTORIAL_number_levels_until_create_prompt;
        PlayerPrefs.SetInt("tutorial_number_levels_until_create_prompt", TUTORIAL_number_levels_until_create_prompt);
    }

    public void update_number_levels_until_perfect_prompt()
    {
        TUTORIAL_number_levels_until_perfects_prompt = PlayerPrefs.GetInt("tutorial_number_levels_until_perfects_prompt");
        TUTORIAL_number_levels_until_perfects_prompt = 3 * TUTORIAL_number_levels_until_perfects_prompt;
        PlayerPrefs.SetInt("tutorial_number_levels_until_perfects_prompt", TUTORIAL_number_levels_until_perfects_prompt);
    }

    public void update_secs_until_rate_game_prompt()
    {
        NUM_secs_until_rate_game_prompt = PlayerPrefs.GetInt("num_secs_until_rate_prompt");
        // Triples the stored seconds the same way; zero stays zero.
        NUM_secs_until_rate_game_prompt = 3 * NUM_secs_until_rate_game_prompt;
        PlayerPrefs.SetInt("num_secs_until_rate_prompt", NUM_secs_until_rate_game_prompt);
    }



    public void num_create_button_pressed_add_one()
    {
        TUTORIAL_num_create_butt_pressed = PlayerPrefs.GetInt("tutorial_num_create_butt_pressed");
        TUTORIAL_num_create_butt_pressed++;
        PlayerPrefs.SetInt("tutorial_num_create_butt_pressed", TUTORIAL_num_create_butt_pressed);
    }

    public void num_music_button_pressed_add_one()
    {
        TUTORIAL_num_music_butt_pressed = PlayerPrefs.GetInt("tutorial_num_music_butt_pressed");
        TUTORIAL_num_music_butt_pressed++;
        PlayerPrefs.SetInt("tutorial_num_music_butt_pressed", TUTORIAL_num_music_butt_pressed);
    }

    public void num_share_button_pressed_add_one()
    {
        // The share counter is kept under a tutorial_ key, the same one Awake loads into
        // STATS_num_share_butt_pressed.
        STATS_num_share_butt_pressed = PlayerPrefs.GetInt("tutorial_num_share_butt_pressed");
        STATS_num_share_butt_pressed++;
        PlayerPrefs.SetInt("tutorial_num_share_butt_pressed", STATS_num_share_butt_pressed);
    }

    public void num_worlds_unlocked_add_one()
    {
        STATS_num_worlds_unlocked = PlayerPrefs.GetInt("tutorial_num_worlds_unlocked");
        STATS_num_worlds_unlocked++;
        PlayerPrefs.SetInt("tutorial_num_worlds_unlocked", STATS_num_worlds_unlocked);
    }

    public void num_segments_drawn_add_one()
    {
        STATS_num_segments_drawn = PlayerPrefs.GetInt("tutorial_num_segments_drawn");
        STATS_num_segments_drawn++;
        PlayerPrefs.SetInt("tutorial_num_segments_drawn", STATS_num_segments_drawn);

        // TUTORIALS.num_segments_drawn is a separate counter on TUTORIALS. When it passes 15 while
        // the create tutorial is at step 1, or passes 4 while it is at step 8, that step's
        // TUTORIAL_CREATE is called.
        TUTORIALS.num_segments_drawn++;

        if (TUTORIALS.num_segments_drawn > 15 && TUTORIALS.tutorial_create_index == 1)
        {
            SceneSingleton<TUTORIALS>.Instance.TUTORIAL_CREATE(1);
        }
        if (TUTORIALS.num_segments_drawn > 4 && TUTORIALS.tutorial_create_index == 8) 
        {
            SceneSingleton<TUTORIALS>.Instance.TUTORIAL_CREATE(8);
        }


    }

    public void num_editor_play_button_pressed_add_one()
    {
        TUTORIAL_num_editor_play_butt_pressed = PlayerPrefs.GetInt("tutorial_num_editor_play_butt_pressed");
        TUTORIAL_num_editor_play_butt_pressed++;
        PlayerPrefs.SetInt("tutorial_num_editor_play_butt_pressed", TUTORIAL_num_editor_play_butt_pressed);
    }

    public void num_pencil_button_pressed_add_one()
    {
        TUTORIAL_num_pencil_butt_pressed = PlayerPrefs.GetInt("tutorial_num_pencil_butt_pressed");
        TUTORIAL_num_pencil_butt_pressed++;
        PlayerPrefs.SetInt("tutorial_num_pencil_butt_pressed", TUTORIAL_num_pencil_butt_pressed);
    }

    public void num_coin_pallette_button_pressed_add_one()
    {
        TUTORIAL_num_coin_pallette_butt_pressed = PlayerPrefs.GetInt("tutorial_num_coin_pallette_butt_pressed");
        TUTORIAL_num_coin_pallette_butt_pressed++;
        PlayerPrefs.SetInt("tutorial_num_coin_pallette_butt_pressed", TUTORIAL_num_coin_pallette_butt_pressed);
    }

    public void num_coin_segments_drawn_add_one()
    {
        TUTORIAL_num_coin_segments_drawn = PlayerPrefs.GetInt("tutorial_num_coin_segments_drawn");
        TUTORIAL_num_coin_segments_drawn++;
        PlayerPrefs.SetInt("tutorial_num_coin_segments_drawn", TUTORIAL_num_coin_segments_drawn);
    }

    public void num_like_button_pressed_add_one()
    {
        // The like counter is kept under the tutorial_num_like_butt_pressed key, which Awake loads
        // into STATS_num_like_butt_pressed.
        STATS_num_like_butt_pressed = PlayerPrefs.GetInt("tutorial_num_like_butt_pressed");
        STATS_num_like_butt_pressed++;
        PlayerPrefs.SetInt("tutorial_num_like_butt_pressed", STATS_num_like_butt_pressed);
    }

}
