/*
 * Loads one comma-separated translation table and copies its cells into static strings and string
 * arrays that the rest of the game reads for its UI text. On Start it picks a language column
 * offset from the device's system language, reports that language to analytics, splits the text
 * asset into the flat ALL_TEXT array, then fills each group of fields from fixed row numbers.
 * get_csv_position turns a row number into an index in that flat array using cells_per_row and
 * language_offset, so both must be set before any lookup. A few labels, the music names and the
 * credit names are fixed strings rather than table cells, so they read the same in every language.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;

/// <summary>
/// Every text field is static, so all scenes share the same values, and each stays null until an
/// instance's Start has assigned it.
/// </summary>
public class Text_Data : SceneSingleton<Text_Data>
{
    /// <summary>
    /// Each static string gets one table row in Start; the groups are declared by prefix, but the
    /// row a field reads is set only by the assignments in Start, not by its place in these
    /// declarations.
    /// </summary>
    public static string NOTIFICATIONS_achievements_complete, PLAY_paused, PLAY_complete, PLAY_tap, PLAY_taps, PLAY_time, PLAY_tap_target, PLAY_time_target, PLAY_solution, PLAY_world_complete, PLAY_final_level, PLAY_world_avalaible_2019;
    public static string PLAY_difficulty;
    public static string EXPLORE_add_level_or_creator, EXPLORE_searching, EXPLORE_no_results, EXPLORE_no_levels_uploaded, EXPLORE_too_many_results, EXPLORE_total_levels_uploaded, EXPLORE_total_level_plays, EXPLORE_new_likes, EXPLORE_total_likes, EXPLORE_level_quality, EXPLORE_level_quality_not_enough, EXPLORE_come_to_event, EXPLORE_event_mode, EXPLORE_live_event;
    public static string SETUP_audio_on_off, SETUP_contact, SETUP_rate_game, SETUP_facebook, SETUP_twitter, SETUP_instagram, SETUP_credits_details, SETUP_privacy, SETUP_add_upload_code, SETUP_no_live_events, SETUP_incorrect_code, SETUP_quit_android_game, SETUP_restore_purchases;
    public static string SHOP_purchases_remove_ads, SHOP_watch_ad, SHOP_new_likes, SHOP_convert_likes_to_coins_1, SHOP_convert_likes_to_coins_2;
    public static string EDITOR_level_name, EDITOR_new, EDITOR_load, EDITOR_save, EDITOR_add_level_name, EDITOR_add_user_name, EDITOR_add_user_name_details, EDITOR_select_background, EDITOR_select_canvas_size, EDITOR_canvas_small, EDITOR_canvas_medium, EDITOR_canvas_large, EDITOR_retry_to_improve, EDITOR_level_word, EDITOR_are_you_ready_to_upload, EDITOR_level_uploaded, EDITOR_add_different_level_name, EDITOR_add_different_user_name;
    public static string EDITOR_enter_text, EDITOR_rotate_left, EDITOR_rotate_right, EDITOR_tutorial;
    public static string EDITOR_pallette_default, EDITOR_pallette_eraser, EDITOR_pallette_coins;
    public static string FRIENDS_add_friend, FRIENDS_add_friend_name, FRIENDS_add_diff_friend_name, FRIENDS_too_many_levels;
    public static string POPUPS_unlock, POPUPS_no_internet, POPUPS_no_internet_details, POPUPS_no_internet_refresh, POPUPS_unlock_worlds_1_6, POPUPS_rate_game_details, POPUPS_remove_ads, POPUPS_upload, POPUPS_warning_exclamation;
    public static string MUSIC_select_music;
    public static string TUTORIALS_complete_taps_or_time_for, TUTORIALS_unlock_world, TUTORIALS_play_user_generated_levels, TUTORIALS_create_your_own_level, TUTORIALS_play_user_levels, TUTORIALS_create_share_levels;
    public static string SOLUTIONS_stuck, SOLUTIONS_taps, SOLUTIONS_time, SOLUTIONS_taps_and_time, SOLUTIONS_unlock_and_watch_solution, SOLUTIONS_unlock_and_watch_time, SOLUTIONS_unlock_and_watch_time_AND_taps, SOLUTIONS_tap_solution_complete, SOLUTIONS_time_solution_complete;
    public static string QUESTION_rate_game_details, QUESTION_remove_ads, QUESTION_unlock_world_1, QUESTION_unlock_world_2, QUESTION_play_user_generated_levels, QUESTION_create_your_own_level, QUESTION_unlock_solution_TAPS, QUESTION_unlock_solution_TIME, QUESTION_create_tutorial, QUESTION_leave_tutorial;
    public static string QUESTION_YES, QUESTION_NO, QUESTION_confirm, QUESTION_skip_level, QUESTION_see_skip_solution_taps, QUESTION_see_skip_solution_time, QUESTION_ok, QUESTION_privacy_details_1, QUESTION_privacy_details_2, QUESTION_privacy_details_3, QUESTION_report_level, QUESTION_report_level_details;
    public static string NOTIFICATIONS_complete_taps_or_time_for, NOTIFICATIONS_world_complete, NOTIFICATIONS_world_complete_double_points, NOTIFICATIONS_new_best_level, NOTIFICATIONS_play_user_levels, NOTIFICATIONS_create_share_levels, NOTIFICATIONS_you_have_new_likes, NOTIFICATIONS_go_to_shop_to_convert, NOTIFICATIONS_online_level_locked_01, NOTIFICATIONS_online_level_locked_02, NOTIFICATIONS_level_report_success, NOTIFICATIONS_optimising_video_settings;
    public static string DAILY_complete_in_01, DAILY_complete_in_02, DAILY_collect_bits_in_01, DAILY_collect_bits_in_02, DAILY_complete_in_exactly, DAILY_complete_in_more_than, DAILY_complete_screenshot_text, DAILY_new_challenge_tomorrow, DAILY_new;
    public static string SHARE_just_uploaded, SHARE_completed_offline, SHARE_completed_online, SHARE_image_created_by, SHARE_image_created_by_BEFORE_TEXT;
    /// <summary>
    /// Flat list of every cell in the table, in row order; get_csv_position computes indexes into
    /// it.
    /// </summary>
    string[] ALL_TEXT;
    /// <summary>
    /// Array lengths are the most entries Start can write. Several are longer than the loops that
    /// fill them, for example MENU_explore_title_ has 15 slots and gets 7, so the remaining slots
    /// stay null.
    /// </summary>
    public static string[] MENU_main_subtitle_ = new string[10], MENU_play_title_ = new string[10], MENU_play_subtitle_ = new string[10], MENU_explore_title_ = new string[15], MENU_explore_subtitle_ = new string[15], MENU_achievements_title_ = new string[4], MENU_setup_title_ = new string[3], MENU_shop_title_ = new string[8];
    public static string[] ACHIEVEMENTS_easy_title_ = new string[12], ACHIEVEMENTS_easy_details_ = new string[12], ACHIEVEMENTS_medium_title_ = new string[12], ACHIEVEMENTS_medium_details_ = new string[12], ACHIEVEMENTS_hard_title_ = new string[12], ACHIEVEMENTS_hard_details_ = new string[12], ACHIEVEMENTS_expert_title_ = new string[12], ACHIEVEMENTS_expert_details_ = new string[12];
    public static string[] PLAY_special_world_difficutly = new string[4];
    public static string[] EXPLORE_level_quality_word_ = new string[10];
    public static string[] EDITOR_select_background_group_ = new string[10];
    public static string[] MUSIC_genre_ = new string[10];
    public static string[] TUTORIALS_create_title_index_ = new string[20], TUTORIALS_create_details_index_ = new string[20], TUTORIALS_watch_taps_solution_ = new string[4];
    /// <summary>
    /// Holds the translation asset; get_translation_text reads its levelAsset, so this must be
    /// assigned before Start runs.
    /// </summary>
    public localisation_script text_file;
    /// <summary>
    /// Static so that get_csv_position and any other reader see the column chosen in Start; 1 is
    /// English, and 2 to 9 are the other supported languages.
    /// </summary>
    public static int language_offset = 0;
    /// <summary>
    /// cells_per_row is the number of array entries one table row takes up; start_row is a scratch
    /// row number that each block in Start overwrites before its lookups.
    /// </summary>
    int cells_per_row, start_row;

    /// <summary>
    /// Returns the asset held by text_file; it is null if that component has no asset assigned.
    /// </summary>
    public TextAsset get_translation_text()
    {
        return text_file.levelAsset;
    }

    /// <summary>
    /// With a null asset nothing happens and ALL_TEXT keeps its previous value, which is null on
    /// first use.
    /// </summary>
    public void Load_localisation_file()
    {
        TextAsset file;
        file = get_translation_text();
        if (file != null)
        {

            Load_from_csv_file(file.text);


        }
    }

    /// <summary>
    /// Splits on commas only, so quotes and line breaks get no special handling: a comma inside a
    /// cell adds an extra entry and shifts every later index, and line breaks stay inside the
    /// entries. Empty or null text leaves ALL_TEXT unchanged.
    /// </summary>
    void Load_from_csv_file(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            ALL_TEXT = text.Split(',');
        }
    }


    void Start()
    {
        // Must be set before the first get_csv_position call; with the default 0 every lookup
        // would ignore the row and return the same cell, the language column of row 0.
        cells_per_row = 19;

        // English is the fallback: any system language not matched below keeps offset 1 and the
        // name "english".
        string language_this = "english";
        language_offset = 1;

        // The checks are separate ifs, but Application.systemLanguage returns a single value, so
        // at most one of them matches. Each match sets both the column offset and the name sent to
        // analytics.
        if (Application.systemLanguage == SystemLanguage.French)
        {
            language_offset = 2;
            language_this = "French";
        }

        if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            language_offset = 3;
            language_this = "Spanish";
        }

        if (Application.systemLanguage == SystemLanguage.Italian)
        {
            language_offset = 4;
            language_this = "Italian";
        }

        if (Application.systemLanguage == SystemLanguage.German)
        {
            language_offset = 5;
            language_this = "German";
        }

        if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            language_offset = 6;
            language_this = "Chinese Simplified";
        }

        if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            language_offset = 7;
            language_this = "Chinese Traditional";
        }

        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            language_offset = 8;
            language_this = "Japanese";
        }

        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            language_offset = 9;
            language_this = "Korean";
        }



        // The language name goes to analytics before the table is loaded, so the event is sent
        // whatever the asset contains.
        Dictionary<string, string> analytic_data = new Dictionary<string, string>();
        analytic_data.Add("language_type", language_this);
        Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.TEXT_language, analytic_data);

        // Fills ALL_TEXT, which every lookup below depends on; an unassigned or empty asset leaves
        // it null, and the first ALL_TEXT index below then throws.
        Load_localisation_file();


        // Fixed labels, not read from the table, so they read the same in every language.
        SETUP_facebook = "facebook";
        SETUP_twitter = "twitter";
        SETUP_instagram = "instagram";



        // Fixed strings that do not come from the table; slot 3 of the four is left null.
        PLAY_special_world_difficutly[0] = "3/10";
        PLAY_special_world_difficutly[1] = "7/10";
        PLAY_special_world_difficutly[2] = "10/10";



        // One subtitle per menu segment, read from row 1 onward; Create_Main_Menu.number_segments
        // must not exceed 10, the array length, or the write goes out of range.
        for (int i = 0; i < Create_Main_Menu.number_segments; i++)
        {
            start_row = i + 1;
            MENU_main_subtitle_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

        // Play titles come from rows 15 to 24. For example, English title 2 reads row 17, index
        // 17*19 + 1 + 1 = 325.
        for (int i = 0; i < 10; i++)
        {
            start_row = i + 15;
            MENU_play_title_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

        // Play subtitles come from rows 30 to 39, the same ten slots as the titles.
        for (int i = 0; i < 10; i++)
        {
            start_row = i + 30;
            MENU_play_subtitle_[i] = ALL_TEXT[get_csv_position(start_row)];
        }


        // Explore titles come from rows 45 to 51. Slot 6 is first read from row 51 and then
        // replaced by RemoteVariables.EVENT_NAME, so row 51 must still exist in the table even
        // though its text is discarded.
        for (int i = 0; i < 7; i++)
        {
            start_row = i + 45;
            MENU_explore_title_[i] = ALL_TEXT[get_csv_position(start_row)];
            if (i==6)
            {
                MENU_explore_title_[i]= RemoteVariables.EVENT_NAME;
            }
        }

        // Subtitles 0 to 3 and 5 all take row 55, slot 4 is set to an empty string, and slot 6
        // takes row 56.
        start_row = 55;



        MENU_explore_subtitle_[0] = ALL_TEXT[get_csv_position((start_row))];
        MENU_explore_subtitle_[1] = ALL_TEXT[get_csv_position((start_row))];
        MENU_explore_subtitle_[2] = ALL_TEXT[get_csv_position((start_row))];
        MENU_explore_subtitle_[3] = ALL_TEXT[get_csv_position((start_row))];
        MENU_explore_subtitle_[4] = string.Empty;
        MENU_explore_subtitle_[5] = ALL_TEXT[get_csv_position((start_row))];
        MENU_explore_subtitle_[6] = ALL_TEXT[get_csv_position((start_row + 1))];


        // Achievement menu titles come from rows 60 to 63, setup titles from rows 70 to 72, and
        // shop titles from rows 80 to 84, the first 5 of 8 slots.
        for (int i = 0; i < 4; i++)
        {
            start_row = i + 60;
            MENU_achievements_title_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

        for (int i = 0; i < 3; i++)
        {
            start_row = i + 70;
            MENU_setup_title_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

        for (int i = 0; i < 5; i++)
        {
            start_row = i + 80;
            MENU_shop_title_[i] = ALL_TEXT[get_csv_position(start_row)];
        }




        // Titles and details alternate by row. Easy title i is row 90 + 2i and its details are row
        // 91 + 2i, so i = 3 reads rows 96 and 97 and i = 11 reads rows 112 and 113. The medium,
        // hard and expert tiers repeat this from rows 120, 150 and 180, 30 rows apart, and each
        // tier uses 24 of its 30 rows.
        for (int i = 0; i < 12; i++)
        {
            start_row = (i * 2) + 90;
            ACHIEVEMENTS_easy_title_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

        for (int i = 0; i < 12; i++)
        {
            start_row = (i * 2) + 91;
            ACHIEVEMENTS_easy_details_[i] = ALL_TEXT[get_csv_position(start_row)];
        }


        for (int i = 0; i < 12; i++)
        {
            start_row = (i * 2) + 120;
            ACHIEVEMENTS_medium_title_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

        for (int i = 0; i < 12; i++)
        {
            start_row = (i * 2) + 121;
            ACHIEVEMENTS_medium_details_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

        for (int i = 0; i < 12; i++)
        {
            start_row = (i * 2) + 150;
            ACHIEVEMENTS_hard_title_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

        for (int i = 0; i < 12; i++)
        {
            start_row = (i * 2) + 151;
            ACHIEVEMENTS_hard_details_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

        for (int i = 0; i < 12; i++)
        {
            start_row = (i * 2) + 180;
            ACHIEVEMENTS_expert_title_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

        for (int i = 0; i < 12; i++)
        {
            start_row = (i * 2) + 181;
            ACHIEVEMENTS_expert_details_[i] = ALL_TEXT[get_csv_position(start_row)];
        }


        // From here on, each group starts at a fixed row and takes consecutive offsets from it;
        // the shop texts use rows 210 to 214.
        start_row = 210;
        SHOP_purchases_remove_ads = ALL_TEXT[get_csv_position(start_row)];
        SHOP_watch_ad = ALL_TEXT[get_csv_position(start_row + 1)];
        SHOP_new_likes = ALL_TEXT[get_csv_position(start_row + 2)];
        SHOP_convert_likes_to_coins_1 = ALL_TEXT[get_csv_position(start_row + 3)];
        SHOP_convert_likes_to_coins_2 = ALL_TEXT[get_csv_position(start_row + 4)];

        // Explore texts use rows 220 to 233, in the order assigned below.
        start_row = 220;
        EXPLORE_add_level_or_creator = ALL_TEXT[get_csv_position(start_row)];
        EXPLORE_searching = ALL_TEXT[get_csv_position(start_row + 1)];
        EXPLORE_no_results = ALL_TEXT[get_csv_position(start_row + 2)];
        EXPLORE_no_levels_uploaded = ALL_TEXT[get_csv_position(start_row + 3)];
        EXPLORE_too_many_results = ALL_TEXT[get_csv_position(start_row + 4)];
        EXPLORE_total_levels_uploaded = ALL_TEXT[get_csv_position(start_row + 5)];
        EXPLORE_total_level_plays = ALL_TEXT[get_csv_position(start_row + 6)];
        EXPLORE_new_likes = ALL_TEXT[get_csv_position(start_row + 7)];
        EXPLORE_total_likes = ALL_TEXT[get_csv_position(start_row + 8)];
        EXPLORE_level_quality = ALL_TEXT[get_csv_position(start_row + 9)];
        EXPLORE_level_quality_not_enough = ALL_TEXT[get_csv_position(start_row + 10)];
        EXPLORE_come_to_event = ALL_TEXT[get_csv_position(start_row + 11)];
        EXPLORE_event_mode = ALL_TEXT[get_csv_position(start_row + 12)];
        EXPLORE_live_event = ALL_TEXT[get_csv_position(start_row + 13)];
        

        // Ten quality words from rows 235 to 244 fill the whole array.
        for (int i = 0; i < 10; i++)
        {
            start_row = i + 235;
            EXPLORE_level_quality_word_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

       



        // Friends texts use rows 250 to 253.
        start_row = 250;
        FRIENDS_add_friend = ALL_TEXT[get_csv_position(start_row)];
        FRIENDS_add_friend_name= ALL_TEXT[get_csv_position(start_row+1)];
        FRIENDS_add_diff_friend_name = ALL_TEXT[get_csv_position(start_row + 2)];
        FRIENDS_too_many_levels= ALL_TEXT[get_csv_position(start_row+3)];

        // Setup texts use rows 260 to 263 and 273 to 277; rows 264 to 272 in between are the
        // headings used by the credits text below.
        start_row = 260;
        SETUP_audio_on_off = ALL_TEXT[get_csv_position(start_row)];
        SETUP_contact = ALL_TEXT[get_csv_position(start_row + 1)];
        SETUP_rate_game = ALL_TEXT[get_csv_position(start_row + 2)];
        SETUP_privacy = ALL_TEXT[get_csv_position(start_row + 3)];
        SETUP_quit_android_game = ALL_TEXT[get_csv_position(start_row + 13)];
        SETUP_add_upload_code = ALL_TEXT[get_csv_position(start_row + 14)];
        SETUP_no_live_events = ALL_TEXT[get_csv_position(start_row + 15)];
        SETUP_incorrect_code = ALL_TEXT[get_csv_position(start_row + 16)];
        SETUP_restore_purchases = ALL_TEXT[get_csv_position(start_row + 17)];
        // Built from nine translated headings, rows 264 to 272. Each heading is followed by a
        // newline and a fixed, untranslated line of names. Every name line except the last is then
        // followed by a blank line.
        SETUP_credits_details =
    ALL_TEXT[get_csv_position(start_row + 4)] + "\n" +
    "Sam Carter" + "\n" + "\n" +


    ALL_TEXT[get_csv_position(start_row + 5)] + "\n" +
    "Evan Price. Sam Carter" + "\n" + "\n" +


    ALL_TEXT[get_csv_position(start_row + 6)] + "\n" +
    "Sam Carter" + "\n" + "\n" +


    ALL_TEXT[get_csv_position(start_row + 7)] + "\n" +
    "Northfield Audio. Sam Carter" + "\n" + "\n" +

    ALL_TEXT[get_csv_position(start_row + 8)] + "\n" +
    "Sam Carter. Brightline Studio" + "\n" + "\n" +

    ALL_TEXT[get_csv_position(start_row + 9)] + "\n" +
    "Sam Carter. Noah Finch. Eli Grant. Toby Marsh. Ian Webb. Luke Ward. Ray Dunn" +  "\n" + "\n" +

    ALL_TEXT[get_csv_position(start_row + 10)] + "\n" +
    "Neil Stone" +  "\n" + "\n" +


    ALL_TEXT[get_csv_position(start_row + 11)] + "\n" +
    "Mia Holt. Carl Brook. Ivy Lane. Otto Vale. Lena. Ian Webb. Finn Rowe. Glen Moss. Paul Kerr. Lars Eklund. Zoe Pike. Rose Bell. Dean Fox. Ross Gale. Kyle Shaw. Adam Knox. Seth Hart. Diego Ruiz Navarro. Max Tull. Greg Nolan. Kai Booth. Rory Quill. Erin Sykes. Vince Tate. Hugo Platt. Jude Farrow. Mark Yates. Skye Barton. Fergus Lyle.Magma Rush. TinyTurnip. Foxbyte. Jack Ellery. Sean Pratt. Marco Reyes. Reece Dyer. Neil Stone. Theo Banks. Ravi Anand. Jon Ashby. Alfie Ashby  " + "\n" + "\n" +


    ALL_TEXT[get_csv_position(start_row + 12)] + "\n" +
    "Pixel Harbor Games";


        // Editor texts use rows 280 to 303. The order of these assignments, not the order of
        // declaration, decides which row each field gets; for example, EDITOR_new is row 303.
        start_row = 280;
        EDITOR_level_name = ALL_TEXT[get_csv_position(start_row)];
        EDITOR_load = ALL_TEXT[get_csv_position(start_row + 1)];
        EDITOR_save = ALL_TEXT[get_csv_position(start_row + 2)];
        EDITOR_add_level_name = ALL_TEXT[get_csv_position(start_row + 3)];
        EDITOR_add_user_name = ALL_TEXT[get_csv_position(start_row + 4)];
        EDITOR_add_user_name_details = ALL_TEXT[get_csv_position(start_row + 5)];
        EDITOR_select_canvas_size = ALL_TEXT[get_csv_position(start_row + 6)];
        EDITOR_canvas_small = ALL_TEXT[get_csv_position(start_row + 7)];
        EDITOR_canvas_medium = ALL_TEXT[get_csv_position(start_row + 8)];
        EDITOR_canvas_large = ALL_TEXT[get_csv_position(start_row + 9)];
        EDITOR_retry_to_improve = ALL_TEXT[get_csv_position(start_row + 10)];
        EDITOR_level_word = ALL_TEXT[get_csv_position(start_row + 11)];
        EDITOR_are_you_ready_to_upload = ALL_TEXT[get_csv_position(start_row + 12)];
        EDITOR_level_uploaded = ALL_TEXT[get_csv_position(start_row + 13)];
        EDITOR_add_different_level_name = ALL_TEXT[get_csv_position(start_row + 14)];
        EDITOR_add_different_user_name = ALL_TEXT[get_csv_position(start_row + 15)];
        EDITOR_select_background = ALL_TEXT[get_csv_position(start_row + 16)];
        EDITOR_pallette_default = ALL_TEXT[get_csv_position(start_row + 17)];
        EDITOR_pallette_eraser = ALL_TEXT[get_csv_position(start_row + 18)];
        EDITOR_pallette_coins = ALL_TEXT[get_csv_position(start_row + 19)];
        EDITOR_rotate_left = ALL_TEXT[get_csv_position(start_row + 20)];
        EDITOR_rotate_right = ALL_TEXT[get_csv_position(start_row + 21)];
        EDITOR_tutorial = ALL_TEXT[get_csv_position(start_row + 22)];
        EDITOR_new = ALL_TEXT[get_csv_position(start_row + 23)];
      
       

        // Only six background group names are read, from rows 310 to 315; slots 6 to 9 stay null.
        for (int i = 0; i < 6; i++)
        {
            start_row = i + 310;
            EDITOR_select_background_group_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

        // Play texts use rows 320 to 328.
        start_row = 320;
        PLAY_paused = ALL_TEXT[get_csv_position(start_row)];
        PLAY_complete = ALL_TEXT[get_csv_position(start_row + 1)];
        PLAY_tap = ALL_TEXT[get_csv_position(start_row + 2)];
        PLAY_taps = ALL_TEXT[get_csv_position(start_row + 3)];
        PLAY_time = ALL_TEXT[get_csv_position(start_row + 4)];
        PLAY_tap_target = ALL_TEXT[get_csv_position(start_row + 5)];
        PLAY_time_target = ALL_TEXT[get_csv_position(start_row + 6)];
        PLAY_solution = ALL_TEXT[get_csv_position(start_row + 7)];
        PLAY_final_level = ALL_TEXT[get_csv_position(start_row + 8)];
        // These two read fixed rows 44 and 43, which lie just before the explore titles at row 45,
        // rather than rows from the 320 block.
        PLAY_world_avalaible_2019 = ALL_TEXT[get_csv_position(44)];
        PLAY_difficulty = ALL_TEXT[get_csv_position(43)];

        // Popup texts use rows 330 to 336.
        start_row = 330;
        POPUPS_unlock = ALL_TEXT[get_csv_position(start_row)];
        POPUPS_no_internet = ALL_TEXT[get_csv_position(start_row + 1)];
        POPUPS_no_internet_details = ALL_TEXT[get_csv_position(start_row + 2)];
        POPUPS_no_internet_refresh = ALL_TEXT[get_csv_position(start_row + 3)];
        POPUPS_unlock_worlds_1_6 = ALL_TEXT[get_csv_position(start_row + 4)];
        POPUPS_upload = ALL_TEXT[get_csv_position(start_row + 5)];
        POPUPS_warning_exclamation = ALL_TEXT[get_csv_position(start_row + 6)];

        // Question texts use twenty consecutive rows, 340 to 359, including the yes, no, confirm
        // and ok labels.
        start_row = 340;
        QUESTION_rate_game_details = ALL_TEXT[get_csv_position(start_row)];
        QUESTION_remove_ads = ALL_TEXT[get_csv_position(start_row + 1)];
        QUESTION_unlock_world_1 = ALL_TEXT[get_csv_position(start_row + 2)];
        QUESTION_unlock_world_2 = ALL_TEXT[get_csv_position(start_row + 3)];
        QUESTION_play_user_generated_levels = ALL_TEXT[get_csv_position(start_row + 4)];
        QUESTION_create_your_own_level = ALL_TEXT[get_csv_position(start_row + 5)];
        QUESTION_unlock_solution_TAPS = ALL_TEXT[get_csv_position(start_row + 6)];
        QUESTION_unlock_solution_TIME = ALL_TEXT[get_csv_position(start_row + 7)];
        QUESTION_create_tutorial = ALL_TEXT[get_csv_position(start_row + 8)];
        QUESTION_leave_tutorial = ALL_TEXT[get_csv_position(start_row + 9)];
        QUESTION_YES = ALL_TEXT[get_csv_position(start_row + 10)];
        QUESTION_NO = ALL_TEXT[get_csv_position(start_row + 11)];
        QUESTION_confirm = ALL_TEXT[get_csv_position(start_row + 12)];
        QUESTION_skip_level = ALL_TEXT[get_csv_position(start_row + 13)];
        QUESTION_ok = ALL_TEXT[get_csv_position(start_row + 14)];
        QUESTION_privacy_details_1 = ALL_TEXT[get_csv_position(start_row + 15)];
        QUESTION_privacy_details_2 = ALL_TEXT[get_csv_position(start_row + 16)];
        QUESTION_privacy_details_3 = ALL_TEXT[get_csv_position(start_row + 17)];
        QUESTION_report_level = ALL_TEXT[get_csv_position(start_row + 18)];
        QUESTION_report_level_details = ALL_TEXT[get_csv_position(start_row + 19)];


        // Notification texts use rows 360 to 371.
        start_row = 360;
        NOTIFICATIONS_achievements_complete = ALL_TEXT[get_csv_position(start_row)];
        NOTIFICATIONS_complete_taps_or_time_for = ALL_TEXT[get_csv_position(start_row + 1)];
        NOTIFICATIONS_world_complete = ALL_TEXT[get_csv_position(start_row + 2)];
        NOTIFICATIONS_world_complete_double_points = ALL_TEXT[get_csv_position(start_row + 3)];
        NOTIFICATIONS_play_user_levels = ALL_TEXT[get_csv_position(start_row + 4)];
        NOTIFICATIONS_create_share_levels = ALL_TEXT[get_csv_position(start_row + 5)];
        NOTIFICATIONS_you_have_new_likes = ALL_TEXT[get_csv_position(start_row + 6)];
        NOTIFICATIONS_go_to_shop_to_convert = ALL_TEXT[get_csv_position(start_row + 7)];
        NOTIFICATIONS_online_level_locked_01 = ALL_TEXT[get_csv_position(start_row + 8)];
        NOTIFICATIONS_online_level_locked_02 = ALL_TEXT[get_csv_position(start_row + 9)];
        NOTIFICATIONS_level_report_success = ALL_TEXT[get_csv_position(start_row + 10)];
        NOTIFICATIONS_optimising_video_settings = ALL_TEXT[get_csv_position(start_row + 11)];

        // Daily texts use rows 420 to 428; blocks are read in any order, since each lookup is
        // independent.
        start_row = 420;
        DAILY_complete_in_01 = ALL_TEXT[get_csv_position(start_row)];
        DAILY_complete_in_02 = ALL_TEXT[get_csv_position(start_row + 1)];
        DAILY_collect_bits_in_01 = ALL_TEXT[get_csv_position(start_row + 2)];
        DAILY_collect_bits_in_02 = ALL_TEXT[get_csv_position(start_row + 3)];
        DAILY_complete_in_exactly = ALL_TEXT[get_csv_position(start_row + 4)];
        DAILY_complete_in_more_than = ALL_TEXT[get_csv_position(start_row + 5)];
        DAILY_complete_screenshot_text = ALL_TEXT[get_csv_position(start_row + 6)];
        DAILY_new_challenge_tomorrow = ALL_TEXT[get_csv_position(start_row + 7)];
        DAILY_new = ALL_TEXT[get_csv_position(start_row + 8)];

        // Music labels are fixed strings, not table cells, so they are the same in every language;
        // only 6 of the 10 genre slots are set.
        MUSIC_select_music = "music";
        MUSIC_genre_[0] = "music 1";
        MUSIC_genre_[1] = "music 2";
        MUSIC_genre_[2] = "music 3";
        MUSIC_genre_[3] = "music 4";
        MUSIC_genre_[4] = "music 5";
        MUSIC_genre_[5] = "music 6";
        


        // Tutorial details come from rows 380 to 395 and fill 16 of the 20 slots.
        for (int i = 0; i < 16; i++)
        {
            start_row = i + 380;
            TUTORIALS_create_details_index_[i] = ALL_TEXT[get_csv_position(start_row)];
        }


        // Four texts from rows 400 to 403 fill the whole array.
        for (int i = 0; i < 4; i++)
        {
            start_row = i + 400;
            TUTORIALS_watch_taps_solution_[i] = ALL_TEXT[get_csv_position(start_row)];
        }

        // Solution texts are read from row 410 onward.
        start_row = 410;
        SOLUTIONS_stuck = ALL_TEXT[get_csv_position(start_row)];
        SOLUTIONS_taps = ALL_TEXT[get_csv_position(start_row + 1)];
        SOLUTIONS_time = ALL_TEXT[get_csv_position(start_row + 2)];
        SOLUTIONS_taps_and_time = ALL_TEXT[get_csv_position(start_row + 3)];
        SOLUTIONS_unlock_and_watch_solution = ALL_TEXT[get_csv_position(start_row + 4)];
        SOLUTIONS_unlock_and_watch_time = ALL_TEXT[get_csv_position(start_row + 5)];
        SOLUTIONS_unlock_and_watch_time_AND_taps = ALL_TEXT[get_csv_position(start_row + 6)];
        SOLUTIONS_tap_solution_complete = ALL_TEXT[get_csv_position(start_row + 7)];
        SOLUTIONS_time_solution_complete = ALL_TEXT[get_csv_position(start_row + 7)];


        // Share texts use rows 430 to 434, the highest rows read here, so the table needs at least
        // 435 rows.
        start_row = 430;
        SHARE_just_uploaded = ALL_TEXT[get_csv_position(start_row)];
        SHARE_completed_offline = ALL_TEXT[get_csv_position(start_row + 1)];
        SHARE_completed_online = ALL_TEXT[get_csv_position(start_row + 2)];
        SHARE_image_created_by = ALL_TEXT[get_csv_position(start_row + 3)];
        SHARE_image_created_by_BEFORE_TEXT = ALL_TEXT[get_csv_position(start_row + 4)];

    }

    /// <summary>
    /// Row-major index into ALL_TEXT: row times cells_per_row, plus the language offset, plus 1.
    /// With 19 cells per row, English (offset 1) at row 220 gives 220*19 + 1 + 1 = 4182, and French
    /// (offset 2) gives 4183. Entries 0 and 1 of each row are never reached.
    /// </summary>
    int get_csv_position(int start_row_here)
    {
        return ((start_row_here) * cells_per_row) + language_offset + 1;

    }
}
