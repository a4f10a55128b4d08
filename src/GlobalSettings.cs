using UnityEngine;

/// <summary>
/// Unity does not serialize static fields, so the non-const statics here start from these
/// initializers and runtime changes are not saved.
/// </summary>
public class GlobalSettings : MonoBehaviour
{
    /// <summary>
    /// Example: 5.76 s at speed 1, 2.88 s at speed 2; MUSIC_PLAYBACK_SPEED must stay nonzero.
    /// </summary>
    public static float CURRENT_LOOP_LENGTH
    {
        get { return NORMAL_LOOP_LENGTH / MUSIC_PLAYBACK_SPEED; }
    }

    /// <summary>
    /// If true this will enable dev settings such as grid panning
    /// This needs to be cross validated to ensure it's disabled when the game is released.
    /// </summary>
    public static bool TESTING_ACTIVE = false;

    public static bool ADS_ACTIVE = true;


    public static bool DOWNLOADING_ACTIVE = false;

    public static int NUMBER_LEVELS_PER_PLAY_WORLD = 15;

    #region CONSTANTS
    /// <summary>
    /// MAX_LAYERS derives from this: 26 + 1 = 27.
    /// </summary>
    public const int MAX_LAYERS_IN_DATA = 26;

    /// <summary>
    /// Allows for the playable field to have a set amount of layers around it
    /// These layers will be used to mark off the outer edges of the Worldspace
    /// </summary>
    public const int MAX_LAYERS = MAX_LAYERS_IN_DATA + 1;

    /// <summary>
    /// How many total layers we'll use
    /// </summary>
    public const int TOTAL_LAYERS_IN_USE = 24;

    /// <summary>
    /// Layer at which to cap 32 segments
    /// </summary>
    public const int LAYER_RESOLUTION_CUTOFF = 20;

    /// <summary>
    /// With 64 higher-layer segments, high_res_multiplier is 64 / 32 = 2.
    /// </summary>
    public const int SEGMENTS_IN_LOWER_LAYER = 32;
    public const int SEGMENTS_IN_HIGHER_LAYER = 64;

    /// <summary>
    /// Higher layer cells per lower layer cell, and the angle of one higher layer cell
    /// </summary>
    public const int high_res_multiplier = SEGMENTS_IN_HIGHER_LAYER / SEGMENTS_IN_LOWER_LAYER;
    /// <summary>
    /// 360 / 64 = 5.625 degrees per higher-layer cell, so one lower-layer cell spans 11.25 degrees.
    /// </summary>
    public const float rotation_per_segment = 360.0f / SEGMENTS_IN_HIGHER_LAYER;

    /// <summary>
    /// Controls how far a layer is away from each other, smaller the number then closer the layers
    /// </summary>
    public const float LAYER_THICKNESS = 0.75f;

    /// <summary>
    /// This is a constant as the platform requires a fixed player height, 
    /// if changed this will work
    /// </summary>
    /// 
    public const float PLAYER_HEIGHT = 0.48f;

    public const float PLAYER_WIDTH = 0.48f;

    /// <summary>
    /// This is the constant value of gravity for the game, controls the lowest hit, the highest hit is worked backwards from this
    /// </summary>
    public const float DEFAULT_GRAVITY = -14.8f;

    /// <summary>
    /// Key used when saving the w level database
    /// </summary>
    public const string WORLD_SAVE_DATA_KEY = "LEVEL_SAVE_DATA";

    public const int PLAYER_LEVEL_SLOTS = 12;

    #region MUSIC
    /// <summary>
    /// CURRENT_LOOP_LENGTH recomputes on every read, so changing this takes effect at once.
    /// </summary>
    public static float MUSIC_PLAYBACK_SPEED = 1f;

    #region CONSTANT_VALUES
    /// <summary>
    /// The standard loop length at 1x time scale. Smaller than this will slow down loop time, larger than this will increase loop time.
    /// </summary>
    public const float NORMAL_LOOP_LENGTH = 5.76f;

    /// <summary>
    /// Beats per minute of the game
    /// </summary>
    public const int BPM = 80;

    /// <summary>
    /// How many beats are in a single loop
    /// </summary>
    public const int BEATS_PER_LOOP = 7;

    /// <summary>
    /// How much earlier the pad pulse should be before the expansion, changed due to game feedback
    /// </summary>
    public const int PAD_PULSE_BAR_OFFSET_IN_SEGMENTS = 6;

    /// <summary>
    /// How many segments form a single loop
    /// </summary>
    public const int PAD_PULSE_LOOP_SEGMENTS = 16;

    /// <summary>
    /// How many segments the music track has, one per 11.25 degrees of the ring
    /// </summary>
    public const int NUMBER_OF_SEGMENTS_IN_TRACK = 32;

    #endregion
    #endregion
    #endregion

    /// <summary>
    /// Evaluated once, when the class is first initialized: true in the Windows and macOS editors
    /// and in debug builds on Android and iOS, false on every other platform and in release builds.
    /// </summary>
    public static bool IS_ADMIN = (Application.platform == RuntimePlatform.WindowsEditor
                                            || Application.platform == RuntimePlatform.OSXEditor
                                            || (Application.platform == RuntimePlatform.Android && Debug.isDebugBuild)
                                            || (Application.platform == RuntimePlatform.IPhonePlayer && Debug.isDebugBuild)
                                            );

    #region LEVEL_EDITOR
    public const int MAXIMUM_COINS_LEVEL_EDITOR = 20;
    public const int MAXIMUM_CHARACTERS = 12;
    #region SAVE_KEYS
    /// <summary>
    /// These strings are keys for stored data; renaming any of them leaves data saved under the old
    /// key unreachable.
    /// </summary>
    public const string LEVEL_EDITOR_EDITED_LEVEL_KEY = "LAST_EDITED_LEVEL";
    public const string LEVEL_EDITOR_EDITED_WORLD_KEY = "LAST_EDITED_WORLD";

    /// <summary>
    /// Used for determining if Melo 1 is active
    /// </summary>
    public const string MELODY_ONE_ENABLED_SAVE_KEY = "MELODY_ONE_ENABLED";
    /// <summary>
    /// Used for determining if Melo 2 is active
    /// </summary>
    public const string MELODY_TWO_ENABLED_SAVE_KEY = "MELODY_TWO_ENABLED";

    /// <summary>
    /// Used for determining if Kick Drum is active
    /// </summary>
    public const string KICK_DRUM_ENABLED_SAVE_KEY = "KICK_DRUM_ENABLED";
    /// <summary>
    /// Used for determining if Snare is active
    /// </summary>
    public const string SNARE_ENABLED_SAVE_KEY = "SNARE_ENABLED";
    /// <summary>
    /// Used for determining if Hi Hat is active
    /// </summary>
    public const string HI_HAT_ENABLED_SAVE_KEY = "HI_HAT_ENABLED";
    #region COIN_SOUND
    /// <summary>
    /// this is the key used to store the coin sfx in the level, no coin sfx is the default
    /// </summary>
    public const string COIN_SFX_ENABLED_SAVE_KEY = "COIN_SFX_ENABLED";
    #endregion
    #region USER_GENERATED_LEVELS
    /// <summary>
    /// this is the key used to store the global variable which converts the saved worlds in a player prefabs index to a specific 'guid'
    /// this will be used to determine what level a user will load
    /// </summary>
    public const string LEVEL_EDITOR_INDEX_TO_FILENAME_KEY = "SAVED_LEVELS";
    /// <summary>
    /// this is the key used to store all user generated worlds into the save data
    /// </summary>
    public const string USER_GENERATED_LEVEL_SAVE_KEY = "USER_GENERATED_LEVELS";
    #endregion
    #region ONLINE_LEVELS
    /// <summary>
    /// this is the key used to store all temporary worlds in save data (downloaded levels)
    /// </summary>
    public const string ONLINE_LEVEL_KEY = "ONLINE_LEVEL_KEY";
    /// <summary>
    /// one temp online level will be in any player level at any time, this is the key used for storing that levels "guid"
    /// </summary>
    public const string ONLINE_LEVEL_UPLOAD_ID = "ONLINE_LEVEL_UPLOAD_ID";
    /// <summary>
    /// Stores the last level's name that was downloaded, for displaying when the user moves to the next level
    /// </summary>
    public const string ONLINE_LEVEL_NAME = "ONLINE_LEVEL_NAME";

    /// <summary>
    /// Also a stored-data key; the same renaming rule applies.
    /// </summary>
    public const string ONLINE_LEVEL_PLAYER_NAME = "ONLINE_LEVEL_PLAYER_NAME";

    public const string ONLINE_LEVEL_RATING = "ONLINE_LEVEL_RATING";

    /// <summary>
    /// this is the key used to store downloaded levels so that the player cannot get 500 cash by doing what we're currently doing
    /// </summary>
    public const string ONLINE_LEVELS_COMPLETED_DATA_KEY = "ONLINE_LEVELS_COMPLETED";
    /// <summary>
    /// Used for converting between the two different types of worlds within the level editor
    /// </summary>
    public const string LEVEL_EDITOR_TEMP_SAVE = "LEVEL_EDITOR_TEMP_SAVE";



    #endregion
    #region DEBUG_SAVE_KEYS
    /// <summary>
    /// Location of world data, used for bootstrapping, easier location finding
    /// </summary>
    public const string WORLD_DATA_DIRECTORY = "Assets/Data/World/Unassigned Data/";
    /// <summary>
    /// Built from its own literal rather than WORLD_DATA_DIRECTORY, giving
    /// "Assets/Data/World/Unassigned Data/DAILY_ALL", so moving that folder means editing these
    /// paths too.
    /// </summary>
    public const string WORLD_DATA_DIRECTORY_DAILY = "Assets/Data/World/Unassigned Data/" + "DAILY_ALL";
    public const string WORLD_DATA_DIRECTORY_RESERVE = "Assets/Data/World/Unassigned Data/" + "World 11 - RESERVE";
    /// <summary>
    /// The trailing space is part of the prefix; whatever is appended follows it directly.
    /// </summary>
    public const string WORLD_AUDIO_PACK_DIRECTORY = "World Audio Banks/World Track Bank ";
    public const string TEST_LEVEL_LOCATION = "Assets/Resources/";
    #endregion
    #endregion
    #endregion

    public static int MAX_NUMBER_SKIP_LEVEL_ADS = 1;

    #region FINAL_REWARDS
    public static int main_array_length = 1500;
    #endregion


    /// <summary>
    /// These targets are static, not const, so they can be changed at runtime. The _secs values are
    /// seconds: 3600 is one hour, 18000 five hours.
    /// </summary>
    public static int easy_jumps_target = 1200, easy_coins_target = 3000, easy_play_time_total_secs_target = 3600;

    public static int medium_taps_over_target = 100
        , medium_perfect_taps_target = 20, medium_perfect_time_target = 20
        , medium_likes_target = 10, medium_player_deaths_target = 100, medium_likes_given_target = 100, medium_reward_ads_target = 10, medium_play_time_total_secs_target = 18000, medium_solutions_watched_target = 5;

    public static int hard_perfect_taps_target = 100, hard_perfect_time_target = 100, hard_taps_over_target = 500, hard_number_levels_uploaded = 100, hard_number_blocks_to_draw = 100000, hard_number_likes_converted_target = 100, hard_player_deaths_target = 10000, hard_uploaded_levels_shared_target = 50;

    /// <summary>
    /// expert_play_time_total_secs_target is 360000 seconds, or 100 hours.
    /// </summary>
    public static int expert_jumps_target = 100000, expert_coins_target = 100000, expert_likes_target = 1000, expert_likes_given_target = 2000, expert_score_shared_target = 50, expert_perfect_worlds_target = 5,
        expert_play_time_total_secs_target = 360000;

    public static float extra_time_to_allow_for_minor_issues = 0.1f;
}
