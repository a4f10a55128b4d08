/*
 * Runs the level-complete popup from start to finish. When an OnLevelCompleteEvent arrives,
 * Activate picks a screen type from the solution-playback flags, saves the result, builds buttons
 * and texts under a new scrolling background, and notes which rewards were newly earned.
 * FixedUpdate then waits for an audio segment whose number modulo 4 is 3. From then on
 * SCORE_SEQUENCE advances timer2 once per fixed step and, at multiples of 18 steps, draws circle
 * pieces and coin bonuses in a set order. Offline, explore, daily and editor completions branch
 * apart but share the same popup objects and counters. Retry, next, exit and share handlers reset
 * that state or leave the level scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Win_Menu_Manager_2 : SceneSingleton<Win_Menu_Manager_2>
{
    //references
    private CanvasGroup fadeGroup;
    /// <summary>
    /// Root canvas for the fade layer and for the unhide, replay and delete buttons. The popup
    /// itself hangs under the fade layer, not directly under this canvas.
    /// </summary>
    public GameObject parentCanvas;
    /// <summary>
    /// Template cloned for nearly every text on the popup. Each clone gets its own position, size,
    /// alignment and colour after Instantiate.
    /// </summary>
    public TMPro.TextMeshProUGUI TEXT_general;
    public TMPro.TextMeshProUGUI winTitleText;
    /// <summary>
    /// Prefab for the floating coin-bonus label. create_coin_bonus spawns one per reward step in
    /// the score sequence.
    /// </summary>
    public GameObject winCoinText;
    public GameObject rateScore;
    public TMPro.TextMeshProUGUI text_bestfit;
    public TMPro.TextMeshProUGUI level_title;
    public GameObject timeBackgroundSprite;
    public GameObject tapsBackgroundSprite;
    /// <summary>
    /// Coin prefab used for two things: the running total (text_coins) in coin_container, and the
    /// daily reward badge (daily_coins) on the daily button.
    /// </summary>
    public GameObject COINS;
    GameObject daily_coins;
    public GameObject empty_win_circle;
    public GameObject win_next_level_button;
    public GameObject win_like_button;
    /// <summary>
    /// Top-right button: next level offline, like button online. Win circles, taps and time edges,
    /// and the rate button are parented to it, so it must exist before SCORE_SEQUENCE draws on it.
    /// </summary>
    GameObject win_offline_online_button;
    public GameObject win_daily_challenge_button;
    GameObject win_daily_button;
    public OpenScene openScene;
    public GameObject popup_background;
    public GameObject popup_background_fade;
    public GameObject popup_background_small;
    public GameObject Button_next_level;
    public GameObject Button_retry;
    public GameObject Button_solution;
    /// <summary>
    /// Solution buttons exist only when Solution_Manager.solution_available is true.
    /// save_level_data_and_update_score hides them when the matching target is already complete, so
    /// they must be built first.
    /// </summary>
    GameObject taps_solution;
    GameObject time_solution;
    public GameObject Button_share;
    public GameObject Button_remove_ads;
    public GameObject Button_rate;
    public GameObject Button_close;
    public GameObject Button_upload;
    public GameObject Button_hide;
    /// <summary>
    /// Created by create_unhide_button on parentCanvas, not on the popup. Its click and the replay
    /// click each destroy both buttons.
    /// </summary>
    private GameObject unhide;
    private GameObject replay_butt;
    public GameObject Button_GENERIC;
    public GameObject win_circle;
    public GameObject win_circle_online;
    /// <summary>
    /// The scrolling popup body. Almost every element made here becomes its child, and the `if
    /// (pop_back)` checks use Unity's destroyed-object test so nothing is spawned after the popup
    /// has gone.
    /// </summary>
    GameObject pop_back;
    GameObject pop_back_fade;
    public GameObject canvas_win_menu;
    public GameObject coin_container;
    public GameObject replay_button;
    public Sprite share_sprite_ios;
    public Sprite share_sprite_android;
    public Sprite solution_unlocked;
    public Sprite solution_locked;
    public Sprite like_heart;
    public Sprite sprite_back_button;
    public Sprite sprite_retry_button;
    public Sprite sprite_upload_button;
    
    //variables
    public static int win_screen_type = 3; //1= no 3*(update coins text) or 2*
    /// <summary>
    /// Set by FixedUpdate on the first qualifying audio beat after Activate. While true,
    /// SCORE_SEQUENCE runs every fixed step. Retry, next level and exit clear it.
    /// </summary>
    public static bool win_screen_active = false;
    /// <summary>
    /// Coin total as shown, not as saved. It starts at the saved currency when text_coins is built,
    /// and each reward step adds its amount here before rewriting the label.
    /// </summary>
    int temp_coin_text = 0;
    /// <summary>
    /// Targets passed to the perfect-taps and perfect-time counters in
    /// add_existing_completed_parts. Offline they come from SaveDataManager statics; online from
    /// LevelGenerator plus a time allowance.
    /// </summary>
    int taps_target;
    float time_target;
    /// <summary>
    /// Armed by Activate and cleared by the exit paths. FixedUpdate sets win_screen_active only
    /// while this is true, so no stale beat can restart the sequence after leaving.
    /// </summary>
    private bool start_sequence = false;
    /// <summary>
    /// Share handshake: share_stuff sets the flag, FixedUpdate counts timer_save_delay up to 20,
    /// then reads the screenshot and clears both.
    /// </summary>
    bool save_image_delayer = false;
    int timer_save_delay = 0;

   
    //store current level/completion badges
    bool this_solution_taps = false;
    bool this_solution_time = false;
    /// <summary>
    /// Completion state read before and after saving. A reward counts as new only when `after` is
    /// true and `before` is false (see add_existing_completed_parts).
    /// </summary>
    bool level_completed_before = false;
    bool level_completed_after = false;
    bool taps_completed_before = false;
    bool taps_completed_after = false;
    bool time_completed_before = false;
    bool time_completed_after = false;
    /// <summary>
    /// Coins collected inside the level, taken from the event in best_scores_text. Paid out
    /// visually by in_level_coins for type 3 screens.
    /// </summary>
    int this_level_coins = 0;
    Texture2D screenshot_saved;
    Scroll_pop_ups thisBackground;
    /// <summary>
    /// True only for normal play (type 3). When false, none of the three newly-earned reward flags
    /// can be set, so no reward animation plays.
    /// </summary>
    public static bool show_slam_images = false;
    bool this_level_completed = false;
    int timer1 = 0;
    /// <summary>
    /// Score sequence step counter. It starts at 5, and OnRetryPressed resets it to 5, so the first
    /// event at step 72 arrives 67 increments after the sequence begins.
    /// </summary>
    int timer2 = 5;
    /// <summary>
    /// 1 when the taps or time target is complete for this level, else 0. The circle-edge and
    /// strikethrough helpers draw nothing unless the matching fill is 1.
    /// </summary>
    int timeFill = 0;
    int tapsFill = 0;
    /// <summary>
    /// One slot per daily streak segment (six 60-degree pieces). Filled by create_daily_win_circle
    /// and recoloured by the secret daily reward click.
    /// </summary>
    GameObject[] win_daily_segment_ = new GameObject[6];
    public Sprite[] daily_segments_ = new Sprite[6];
    GameObject win_circle_centre;
    GameObject win_circle_centre_online;
    TMPro.TextMeshProUGUI text_time;
    TMPro.TextMeshProUGUI text_taps;
    TMPro.TextMeshProUGUI text_time_best;
    TMPro.TextMeshProUGUI text_taps_best;
    TMPro.TextMeshProUGUI text_time_target;
    TMPro.TextMeshProUGUI text_taps_target;
    TMPro.TextMeshProUGUI text_time_complete;
    TMPro.TextMeshProUGUI text_taps_complete;
    Text win_text;
    Text advice_text;
    Text win_coin_text;
    Text online_level_name;
    Text online_creator_name;
    GameObject online_rate_score;
    TMPro.TextMeshProUGUI online_rate_text;
    /// <summary>
    /// Picks the type-1 title. True shows the taps-solution text, false the time-solution text; if
    /// both playback flags are set, time wins because its check runs second.
    /// </summary>
    bool taps_solution_text_complete = false;
    TMPro.TextMeshProUGUI complete_in_taps;
    TMPro.TextMeshProUGUI complete_in_time;
    bool show_complete_level_coins = false;
    bool show_complete_taps_coins = false;
    bool show_complete_time_coins = false;
    bool taps_solution_check_same = false;
    bool time_solution_check_same = false;
    bool taps_solution_best = false;
    bool time_solution_best = false;
    int temp_int;
    GameObject text_coins;
    GameObject rate_button;
    GameObject upload_button;
    /// <summary>
    /// Last audio segment FixedUpdate saw. A beat is detected only when the segment value changes,
    /// so Activate primes this with the current value.
    /// </summary>
    double previous_time_setter_count = 0;
    /// <summary>
    /// Index into Colours.PLAY_menu_colour_, set by set_button_colour from the current world index.
    /// World 0 uses the first colour, and so on.
    /// </summary>
    int button_colour_index;
    /// <summary>
    /// Static flag other scripts can read. Cleared at step 72 of the score sequence and set at step
    /// 360.
    /// </summary>
    public static bool fade_coin_totals = false;
    GameObject circle_taps;
    GameObject circle_time;
    public static bool rate_button_pressed = false;
    bool rate_state_on = false;
    /// <summary>
    /// Start height for the popup before it scrolls in. It works out to -1136 on any screen, since
    /// -screenHeight * (1136 / screenHeight) cancels the height.
    /// </summary>
    float pop_up_start_y;
    string completed_level_name;
    string completed_creator_name;
    /// <summary>
    /// Last step of the score sequence (18 * 32 = 576), written each time SCORE_SEQUENCE runs. The
    /// secret daily reward only pays once timer2 has passed it.
    /// </summary>
    int final_time;
    /// <summary>
    /// Best editor results kept for the life of this component. -1 means none recorded yet, so the
    /// first editor win always becomes the best.
    /// </summary>
    public float localBestTime = -1;
    public int localBestTaps = -1;
    /// <summary>
    /// Static records read back from save data after the win. They feed the best-score labels and
    /// the perfect counters.
    /// </summary>
    public static int taps_record = 0;
    public static float time_record = 0f;
    /// <summary>
    /// Share message built by share_stuff and passed to NativeShare when the delayed screenshot
    /// read fires.
    /// </summary>
    string lv_details = "empty";

    

    void Start()
    {
        // Scales the screen height to the 1136-unit reference. For example, a 2208-pixel screen
        // gives scale 0.5145, and -2208 * 0.5145 is -1136.
        float screenHeight = Screen.height;
        float idealHeight = 1136;
        float scale_value_y = idealHeight / screenHeight;
        pop_up_start_y = -screenHeight * scale_value_y;

        // Subscribes before deactivating itself. The listener stays registered while the object is
        // inactive, and Activate switches it back on, which also lets FixedUpdate run.
        EventsManager.AddListener<OnLevelCompleteEvent>(Activate);
        gameObject.SetActive(false);



        if (UI_layout.aspect_ratio_vertical == true)
        {
            // A matchWidthOrHeight of 0 makes the CanvasScaler scale by width only on tall aspect
            // ratios.
            canvas_win_menu.GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
        }
    }

    private void OnDestroy()
    {
        EventsManager.RemoveListener<OnLevelCompleteEvent>(Activate);
    }

    public void Activate(OnLevelCompleteEvent evt)
    {

        bool yes = true;
        bool no = false;
        gameObject.SetActive(true);
        start_sequence = true;

        // Primes the beat detector so the segment already playing at the win does not count as a
        // change. Only the next qualifying segment starts the sequence.
        previous_time_setter_count = AUDIO_TIME_SETTER.active_audio_segment;


        //is this a solution playback??
        if (DAILY_challenges.daily_challenge_gamemode == false)
        {
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
            {
                // Completion state is read before this win is saved, so it reflects earlier plays
                // only. That decides between screen types 1 and 2.
                this_level_completed = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel().completed;
            }
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                this_level_completed = SaveDataManager.online_levels_played.Contains(ResourcesSingleton<SaveDataManager>.Instance.current_online_id);
            }
            //need new 1***
            if (Solution_Manager.solution_playback_taps == yes | Solution_Manager.solution_playback_time == yes && this_level_completed == no)
            {
                win_screen_type = 1;
                show_slam_images = false;
            }
            //need new 2***
            if (Solution_Manager.solution_playback_taps == yes | Solution_Manager.solution_playback_time == yes && this_level_completed == yes)
            {
                win_screen_type = 2;
                show_slam_images = false;
            }
            //need new 3***
            if (Solution_Manager.solution_playback_taps == no && Solution_Manager.solution_playback_time == no)
            {
                win_screen_type = 3;
                show_slam_images = true;
            }
            if (win_screen_type == 1)
            {
                if (Solution_Manager.solution_playback_taps == yes)
                {
                    taps_solution_text_complete = true;
                }
                if (Solution_Manager.solution_playback_time == yes)
                {
                    taps_solution_text_complete = false;
                }
            }
        }
        // These counters go up for every completion, including daily and editor ones. Online
        // completions add to a second counter as well.
        ResourcesSingleton<SaveDataManager>.Instance.num_levels_completed_add_one();
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            ResourcesSingleton<SaveDataManager>.Instance.num_online_levels_completed_add_one();
        }


        SceneSingleton<TUTORIALS>.Instance.TUTORIAL_hide_tap_screen();
        
        //instantiate background popup
        pop_back_fade = Instantiate(popup_background_fade, new Vector3(0 , 0, 0), Quaternion.Euler(0,0, 0));
        pop_back_fade.transform.SetParent(parentCanvas.transform, false);
        
        pop_back = Instantiate(popup_background, new Vector3(0f, pop_up_start_y, 0), Quaternion.Euler(0,0,0));
        pop_back.transform.SetParent(pop_back_fade.transform, false);
        thisBackground = pop_back.GetComponent<Scroll_pop_ups>();
        thisBackground.set_up_OPEN(1, yes);

        
        if (DAILY_challenges.daily_challenge_gamemode == true)
        {
            base_buttons_and_text_DAILY();
            //EVENT - DAILY SEED
            DateTime date = DateTime.Now;
            Dictionary<string, string> event_ = new Dictionary<string, string>();
            // Describes the daily level by day of month and month parity. Day 14 of an
            // odd-numbered month gives "level = 14 option = 1". Note the key has a trailing space.
            event_.Add("level_number ", ("level = " + date.Day.ToString() + " option = " + (date.Month % 2).ToString()));
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.DAILY_level_completed, event_);
        }


        // Offline branch skips daily challenges, which were built above. Type 1 gets only buttons,
        // type 2 adds record texts, type 3 also saves the result first so the texts show fresh
        // records.
        if (evt.mode == GameManager.GAMEMODE.OFFLINE && DAILY_challenges.daily_challenge_gamemode == no)
        {
            //complete coins - in win_screen_type 2
            if (win_screen_type == 1)
            {
                base_buttons_and_text();
            }
            if (win_screen_type == 2)
            {
                base_buttons_and_text();
                best_scores_text(evt);
            }
            if (win_screen_type == 3)
            {
                base_buttons_and_text();
                // Must follow base_buttons_and_text: the save hides the solution buttons that
                // method creates, and the online rating uses pop_back texts built there.
                save_level_data_and_update_score(evt);
                best_scores_text(evt);
            }
        }

        // Explore completions use the same per-type steps as offline. Then one more
        // explore-completed counter is added.
        if (evt.mode == GameManager.GAMEMODE.ONLINE)
        {
            UnityEngine.MonoBehaviour.print("WIN onLINE ACTIVATED");

            //complete coins if win_screen_type == 2
            if (win_screen_type == 1)
            {
                base_buttons_and_text();
            }
            if (win_screen_type == 2)
            {
                base_buttons_and_text();
                best_scores_text(evt);
            }
            if (win_screen_type == 3)
            {
                base_buttons_and_text();
                save_level_data_and_update_score(evt);
                best_scores_text(evt);
            }
            
            ResourcesSingleton<SaveDataManager>.Instance.explore_level_completed_add_one();
        }

        //EDITOR ONLY EVENT
        if (evt.mode == GameManager.GAMEMODE.LEVEL_EDITOR)
        {
            // Editor completions get their own buttons and texts: close, retry and upload, current
            // and best taps and time, and a retry hint. Nothing is saved to level data.
            UnityEngine.MonoBehaviour.print("WIN EDITOR ACTIVATED");

            level_complete_titles_text();
            //close
            GameObject close_button_editor = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 1, 1, 3, 4, false, pop_back);
            close_button_editor.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
                // Editor close only runs the popup's close transition (code 12). Retry also resets
                // the level first via OnRetryPressed.
                thisBackground.start_close_transition(12);
            });

            //retry
            GameObject retry_button_editor = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 9, 1, 1, 4, false, pop_back);
            retry_button_editor.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
                OnRetryPressed();
                thisBackground.start_close_transition(11);
            });

            //upload level!!!
            upload_button = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 8, 4, 4, 4, false, pop_back);
            upload_button.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
                upload_button_pressed();
            });

            //time
            text_time = Instantiate(TEXT_general, new Vector3(UI_layout.win_target_number_x, UI_layout.win_perfect_text_y + 230, 0), Quaternion.Euler(0, 0, 0));
            text_time.transform.SetParent(pop_back.transform, false);
            text_time.fontSize = UI_layout.fontsize_medium_plus_canvas;
            text_time.characterSpacing = UI_layout.main_font_kerning;

            text_time.alignment = TMPro.TextAlignmentOptions.Left;
            text_time.color = Colours.white;

            //time best

            text_time_best = Instantiate(TEXT_general, new Vector3(UI_layout.win_target_number_x, UI_layout.win_target_number_y + 170, 0), Quaternion.Euler(0, 0, 0));
            text_time_best.transform.SetParent(pop_back.transform, false);
            text_time_best.color = Colours.UI_explore;
            text_time_best.fontSize = UI_layout.fontsize_medium_plus_canvas;
            text_time_best.characterSpacing = UI_layout.main_font_kerning;
            text_time_best.alignment = TMPro.TextAlignmentOptions.Left;

            //taps

            text_taps = Instantiate(TEXT_general, new Vector3(-UI_layout.win_target_number_x, UI_layout.win_perfect_text_y + 230, 0), Quaternion.Euler(0, 0, 0));
            text_taps.transform.SetParent(pop_back.transform, false);
            text_taps.fontSize = UI_layout.fontsize_medium_plus_canvas;
            text_taps.characterSpacing = UI_layout.main_font_kerning;
            text_taps.alignment = TMPro.TextAlignmentOptions.Right;
            text_taps.color = Colours.white;

            //taps best
            text_taps_best = Instantiate(TEXT_general, new Vector3(-UI_layout.win_target_number_x, UI_layout.win_target_number_y + 170, 0), Quaternion.Euler(0, 0, 0));
            text_taps_best.transform.SetParent(pop_back.transform, false);
            text_taps_best.color = Colours.UI_explore;
            text_taps_best.fontSize = UI_layout.fontsize_medium_plus_canvas;
            text_taps_best.characterSpacing = UI_layout.main_font_kerning;
            text_taps_best.alignment = TMPro.TextAlignmentOptions.Right;

            //target time

            TMPro.TextMeshProUGUI text_time_target_word = Instantiate(TEXT_general, new Vector3(UI_layout.win_target_number_x, UI_layout.win_perfect_text_y + 180, 0), Quaternion.Euler(0, 0, 0));
            text_time_target_word.transform.SetParent(pop_back.transform, false);
            text_time_target_word.GetComponent<TMPro.TextMeshProUGUI>().text = Text_Data.PLAY_time_target;
            text_time_target_word.GetComponent<TMPro.TextMeshProUGUI>().color = Colours.UI_explore; 
            text_time_target_word.GetComponent<TMPro.TextMeshProUGUI>().fontSize = UI_layout.fontsize_medium_plus_canvas;
            text_time_target_word.characterSpacing = UI_layout.main_font_kerning;
            text_time_target_word.alignment = TMPro.TextAlignmentOptions.Left;


            //target taps
            TMPro.TextMeshProUGUI text_taps_target_word = Instantiate(TEXT_general, new Vector3(-UI_layout.win_target_number_x, UI_layout.win_perfect_text_y + 180, 0), Quaternion.Euler(0, 0, 0));
            text_taps_target_word.transform.SetParent(pop_back.transform, false);
            text_taps_target_word.GetComponent<TMPro.TextMeshProUGUI>().text = Text_Data.PLAY_tap_target;
            text_taps_target_word.GetComponent<TMPro.TextMeshProUGUI>().color = Colours.UI_explore;
            text_taps_target_word.GetComponent<TMPro.TextMeshProUGUI>().fontSize = UI_layout.fontsize_medium_plus_canvas;
            text_taps_target_word.characterSpacing = UI_layout.main_font_kerning;
            text_taps_target_word.alignment = TMPro.TextAlignmentOptions.Right;

            //keep in editor
            TMPro.TextMeshProUGUI text_retry_word = Instantiate(TEXT_general, new Vector3(0,  -180, 0), Quaternion.Euler(0, 0, 0));
            text_retry_word.transform.SetParent(pop_back.transform, false);
            text_retry_word.GetComponent<TMPro.TextMeshProUGUI>().text = Text_Data.EDITOR_retry_to_improve;
            text_retry_word.GetComponent<TMPro.TextMeshProUGUI>().color = Colours.UI_explore;
            text_retry_word.GetComponent<TMPro.TextMeshProUGUI>().fontSize = UI_layout.fontsize_medium_canvas;
            text_retry_word.characterSpacing = UI_layout.main_font_kerning;

            //time taken
            System.TimeSpan t = new System.TimeSpan(0, 0, Mathf.FloorToInt(SceneSingleton<ScoreManager>.Instance.Timer / 60f), Mathf.FloorToInt(SceneSingleton<ScoreManager>.Instance.Timer % 60f), (int)(SceneSingleton<ScoreManager>.Instance.Timer % 1f * 100f));
            text_time.text = string.Format("{0:00}:{1:00}:{2:00}", t.Minutes, t.Seconds, t.Milliseconds);

            // Uses the singular tap word only for exactly one tap; 0 and 2 or more use the plural.
            if (SceneSingleton<ScoreManager>.Instance.TapsCompleted != 1)
            {
                text_taps.text = SceneSingleton<ScoreManager>.Instance.TapsCompleted.ToString() + " " + Text_Data.PLAY_taps;
            }
            else
            {
                text_taps.text = SceneSingleton<ScoreManager>.Instance.TapsCompleted.ToString() + " " + Text_Data.PLAY_tap;
            }


            

            //EDITOR SET BEST!!!
            taps_solution_check_same = false;
            time_solution_check_same = false;
            taps_solution_best = false;
            time_solution_best = false;

            //update local best solutions in actual array, reset texts and store array 1 / 2
            if (Solution_Manager.update_solutions_in_editor == true)
            {
                //if local_best_taps == -1 or score better than record
                if (localBestTaps == -1 || SceneSingleton<ScoreManager>.Instance.TapsCompleted < localBestTaps)
                {
                    //set as local best
                    localBestTaps = SceneSingleton<ScoreManager>.Instance.TapsCompleted;
                    //put in recording array and replace array
                    SceneSingleton<LevelEditorLevelGenerator>.Instance.add_solutions_to_array_taps();
                    taps_solution_best = true;
                    UnityEngine.MonoBehaviour.print("NEW BEST TAPS--------------------------------------------------------------0");
                }
                //is the same but equal
                if (SceneSingleton<ScoreManager>.Instance.TapsCompleted == localBestTaps)
                {
                    taps_solution_check_same = true;

                }
                

                //if local_best_time == -1 or score better than record
                if (localBestTime == -1 || SceneSingleton<ScoreManager>.Instance.Timer < localBestTime)
                {
                    //set as local best
                    localBestTime = SceneSingleton<ScoreManager>.Instance.Timer;
                    //put in recording array and replace array
                    SceneSingleton<LevelEditorLevelGenerator>.Instance.add_solutions_to_array_time();
                    time_solution_best = true;
                    UnityEngine.MonoBehaviour.print("NEW BEST TIME---------------------------------------------------------------0");
                }
                //is the same but equal
                if (SceneSingleton<ScoreManager>.Instance.Timer == localBestTime)
                {
                    time_solution_check_same = true;
                }

                // Same solution when one recording holds both bests. Example: best 10 taps and
                // 12.5 s, then 9 taps in 12.5 s: taps is a new best and time equals, so true is
                // passed.
                if (taps_solution_best == true && time_solution_best == true ||
                   taps_solution_best == yes && time_solution_check_same == yes ||  //need both these, becuase if checking wrong thing it cancels the previous working bit out!
                    time_solution_best == yes && taps_solution_check_same == yes)
                {
                    SceneSingleton<LevelEditorLevelGenerator>.Instance.solution_is_the_same(true);
                    UnityEngine.MonoBehaviour.print("SAME SOLUTION---------------------------------------------------------------0 NEW1");
                }
                // Different solution when only one measure improved and the other is worse.
                // Example: best 10 taps and 12.5 s, then 9 taps in 14 s. If neither improved, no
                // call is made.
                if (taps_solution_best == true && time_solution_check_same == false && time_solution_best == false ||
                    time_solution_best == true && taps_solution_check_same == false && taps_solution_best == false)
                {
                    SceneSingleton<LevelEditorLevelGenerator>.Instance.solution_is_the_same(false);
                    UnityEngine.MonoBehaviour.print("DIFFERENT SOLUTION---------------------------------------------------------------0");
                }
                


                // Best-time label built the same way as the current time. Both best labels are
                // only filled in while update_solutions_in_editor is true.
                t = new System.TimeSpan(0, 0, Mathf.FloorToInt(localBestTime / 60f), Mathf.FloorToInt(localBestTime % 60f), (int)(localBestTime % 1f * 100f));
                text_time_best.text = string.Format("{0:00}:{1:00}:{2:00}", t.Minutes, t.Seconds, t.Milliseconds);

                if (localBestTaps != 1)
                {
                    text_taps_best.text = localBestTaps.ToString() + " " + Text_Data.PLAY_taps;
                }
                else
                {
                    text_taps_best.text = localBestTaps.ToString() + " " + Text_Data.PLAY_tap;
                }



                //EVENT
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.EDITOR_level_complete);

                //set local targets recorded
                SceneSingleton<LevelEditorLevelGenerator>.Instance.make_array_targets(1, localBestTaps, 0);
                SceneSingleton<LevelEditorLevelGenerator>.Instance.make_array_targets(2, 0, localBestTime);
            }

            UnityEngine.MonoBehaviour.print("EDITOR END OF ELVEL TYPE 1!!!!!!!!!!!!!!!!!!!!!!!!!!");

        }

        // Runs after every branch. It decides which rewards animate later and draws, without
        // sound, the parts already complete.
        add_existing_completed_parts();

        // Playback flags are cleared after they have set win_screen_type and the title text, so
        // the next plain play counts as normal play.
        SceneSingleton<Solution_Manager>.Instance.solution_states_inactive();


        // Moves the taps-solution tutorial from step 3 to its win-screen step (23) when the popup
        // opens during it.
        if (TUTORIALS.tutorial_taps_solution_active == true && TUTORIALS.tutorial_taps_solution_index == 3)
        {
            SceneSingleton<TUTORIALS>.Instance.TUTORIAL_TAPS_SOLUTIONS(23);
        }




    }



    //BUTTONS AND TEXT SETUP
    //_________________________

    private void save_level_data_and_update_score(OnLevelCompleteEvent evt)
    {
        //save level result and re-read the data
        bool yes = true;

        if (evt.mode == GameManager.GAMEMODE.OFFLINE)
        {
            // Captured before SaveOfflineLevel so the before flags show the level's state ahead of
            // this win.
            IndividualSaveDataEntry previous_UUU = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();

            var levelData = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();
            float levelTimer = SceneSingleton<ScoreManager>.Instance.Timer;
            // The stored time is rounded to two places, e.g. 12.3456 s is saved as 12.35. The
            // total-time statistic gets the unrounded value.
            double roundOffTimer = System.Math.Round(levelTimer, 2);
            float levelTimer_rounded = ((float)roundOffTimer); 
            ResourcesSingleton<SaveDataManager>.Instance.update_time_played_in_total(levelTimer);

            level_completed_before = levelData.completed;
            taps_completed_before = levelData.tapsComplete;
            time_completed_before = levelData.timeComplete;

            // Saves taps, rounded time and level coins. The entry is then read again so the after
            // flags, fills and records include this run.
            ResourcesSingleton<SaveDataManager>.Instance.SaveOfflineLevel(SceneSingleton<ScoreManager>.Instance.TapsCompleted, levelTimer_rounded, evt.coinsInLevel); 

            //get new top scores
            IndividualSaveDataEntry latest_UUU = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();
            level_completed_after = latest_UUU.completed;
            taps_completed_after = latest_UUU.tapsComplete;
            time_completed_after = latest_UUU.timeComplete;

            levelData = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();
            taps_target = SaveDataManager.taps_target_current;
            time_target = SaveDataManager.time_target_current;

            timeFill = levelData.timeComplete ? 1 : 0;
            tapsFill = levelData.tapsComplete ? 1 : 0;
            taps_record = levelData.tapsRecord;
            time_record = levelData.timeRecord;
            
            //update_screenshot_score and record
            SceneSingleton<change_screenshot_text>.Instance.update_screenshot_score();
        }

        if (evt.mode == GameManager.GAMEMODE.ONLINE)
        {
            //GameSparks saving time played - better score/ time and taps played level +1 is in calculate score!!
            //function: only on online check the GS database and report add some to it
            Singleton<GameSparksManager>.Instance.on_online_level_completed(1, On_times_played_ResponseReceived, On_times_played_ResponseFailed);

            
            //fix issue where saved online target is not correct, use current target only as won online level!
            taps_target = LevelGenerator.current_taps_target;
            // Online targets come from the loaded level rather than saved data. The time target
            // gets a small allowance added on top.
            time_target = LevelGenerator.current_time_target + GlobalSettings.extra_time_to_allow_for_minor_issues;
            level_completed_before = yes;
            level_completed_after = yes;

            //save average time played
            float levelTimer = SceneSingleton<ScoreManager>.Instance.Timer;
            double roundOffTimer = System.Math.Round(levelTimer, 2);
            float levelTimer_rounded = ((float)roundOffTimer);
            ResourcesSingleton<SaveDataManager>.Instance.update_time_played_in_total(levelTimer);
            // First online win of this id: record the result locally and mark the level as newly
            // completed. Otherwise both completion flags stay true.
            if (SaveDataManager.online_levels_played.Contains(ResourcesSingleton<SaveDataManager>.Instance.current_online_id) == false)
            {
                ResourcesSingleton<SaveDataManager>.Instance.save_online_level_completed_first_time(
                false, //don't update database with del false
                false, //don't update ext. list
                SceneSingleton<ScoreManager>.Instance.TapsCompleted,
                levelTimer_rounded); //stats to save - time is rounded so total local record will not be out by a huge fraction
                level_completed_before = false;
                level_completed_after = yes;
            }

            //then read from local database
            int position_in_array = SaveDataManager.online_levels_played.IndexOf(ResourcesSingleton<SaveDataManager>.Instance.current_online_id);
            Online_level_data_class current_level = ResourcesSingleton<SaveDataManager>.Instance.get_online_level_data(position_in_array);

            //before
            taps_completed_before = current_level.taps_complete;
            time_completed_before = current_level.time_complete;

            //save to local database - without overwriting database(false)
            if (SaveDataManager.online_levels_played.Contains(ResourcesSingleton<SaveDataManager>.Instance.current_online_id) == yes)
            {
                // For repeat plays, checks whether this run beats the stored taps or time against
                // the online targets. The after flags are read from current_level once the check
                // is done.
                ResourcesSingleton<SaveDataManager>.Instance.check_if_time_or_taps_improved(
                position_in_array,
                taps_target,
                time_target,
                SceneSingleton<ScoreManager>.Instance.TapsCompleted,
                levelTimer_rounded,
                evt.coinsInLevel);

                //after
                taps_completed_after = current_level.taps_complete;
                time_completed_after = current_level.time_complete;
            }

            //then record in local database!! saved so current status is find
            taps_record = current_level.taps_best_score;
            time_record = current_level.time_best_score;

            //update_screenshot_score and record
            SceneSingleton<change_screenshot_text>.Instance.update_screenshot_score();


            //FOR THE CIRCLES WHEN DONE
            tapsFill = current_level.taps_complete ? 1 : 0;
            timeFill = current_level.time_complete ? 1 : 0;
            print(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> WIN MENU HERE 1 = " + LevelGenerator.current_taps_target);

            //if in exploure only - don't show any complete features!!
            if (LevelGenerator.current_taps_target == 0)
            {
                tapsFill = 0;
                timeFill = 0;
                taps_completed_before = false;
                taps_completed_after = false;
                time_completed_before = false;
                time_completed_after = false;
                print(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> WIN MENU HERE 2");
            }
        }

        // With solutions offered, a solution button whose target is already met is hidden. It
        // relies on taps_solution and time_solution from base_buttons_and_text.
        if (Solution_Manager.solution_available == yes)
        {
            if (tapsFill == 1)
            {
                taps_solution.SetActive(false);
            }
            if (timeFill == 1)
            {
                time_solution.SetActive(false);
            }
        }
        
        //LEVEL 1 COMPLETED EVENT - ONLY FOR NORMAL PLAY, IGNORE DAILY USE
        if (evt.mode == GameManager.GAMEMODE.OFFLINE && DAILY_challenges.daily_challenge_gamemode == false && level_completed_after == yes && level_completed_before == false)
        {
            int world_no = ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex + 1;
            int lvl_no = ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1;

            string temp_0 = string.Empty;
            // Pads level numbers below 10 to two digits, so level 7 of world 2 is reported as "2 -
            // 07".
            if (lvl_no < 10)
            {
                temp_0 = "0";
            }
            
            string final_lvl_no = temp_0 + lvl_no.ToString();


            float plavar = SaveDataManager.STATS_time_played_in_total;
            TimeSpan time_of_play = new System.TimeSpan(0, 0, Mathf.FloorToInt(plavar / 60f), Mathf.FloorToInt(plavar % 60f), 0);
            float passvar = ACHIEVEMENTS.achievements_easy_target_[8];
            TimeSpan target_time_var = new System.TimeSpan(0, 0, Mathf.FloorToInt(passvar / 60f), Mathf.FloorToInt(passvar % 60f), 0);

            // Total play time as hours, including whole days times 24, then minutes, with seconds
            // always "00". For example, 5000 s gives TimeSpan 1:23:20 and the string "01:23:00".
            string time_string = string.Format("{0:00}:{1:00}:{2:00}", time_of_play.Hours + (time_of_play.Days * 24), time_of_play.Minutes, 0);

            Dictionary<string, string> event_1 = new Dictionary<string, string>();
            Dictionary<string, string> event_time = new Dictionary<string, string>();
            Dictionary<string, string> event_coins = new Dictionary<string, string>();
            
            event_1.Add("level_number", (world_no + " - " + final_lvl_no));
            event_time.Add("time played = " + world_no + " - " + final_lvl_no, (string.Empty + time_string));
            event_coins.Add("coins = " + world_no + " - " + final_lvl_no, (string.Empty + ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected()));


            // Each payload is sent under the ID for its world number, 1 to 10. A world number
            // outside that range sends none of the three events.
            if (world_no == 1)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_01, event_1);
            }
            
            if (world_no == 2)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_02, event_1);
            }
            if (world_no == 3)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_03, event_1);
            }
            if (world_no == 4)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_04, event_1);
            }
            if (world_no == 5)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_05, event_1);
            }
            if (world_no == 6)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_06, event_1);
            }
            if (world_no == 7)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_07, event_1);
            }
            if (world_no == 8)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_08, event_1);
            }
            if (world_no == 9)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_09, event_1);
            }
            if (world_no == 10)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_10, event_1);
            }



            if (world_no == 1)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_01, event_time);
            }
            
            if (world_no == 2)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_02, event_time);
            }
            if (world_no == 3)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_03, event_time);
            }
            if (world_no == 4)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_04, event_time);
            }
            if (world_no == 5)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_05, event_time);
            }
            if (world_no == 6)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_06, event_time);
            }
            if (world_no == 7)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_07, event_time);
            }
            if (world_no == 8)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_08, event_time);
            }
            if (world_no == 9)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_09, event_time);
            }
            if (world_no == 10)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_10, event_time);
            }
            
            if (world_no == 1)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_01, event_coins);
            }
            
            if (world_no == 2)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_02, event_coins);
            }
            if (world_no == 3)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_03, event_coins);
            }
            if (world_no == 4)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_04, event_coins);
            }
            if (world_no == 5)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_05, event_coins);
            }
            if (world_no == 6)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_06, event_coins);
            }
            if (world_no == 7)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_07, event_coins);
            }
            if (world_no == 8)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_08, event_coins);
            }
            if (world_no == 9)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_09, event_coins);
            }
            if (world_no == 10)
            {
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_completed_world_10, event_coins);
            }


            //store difficulty


            IndividualSaveDataEntry UUU = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();
            // Rough difficulty from how often the level was started compared with how often it was
            // completed, sent keyed by world and unpadded level number.
            int times_tried = Mathf.RoundToInt(UUU.times_started / UUU.times_completed);
            string approx_difficulty = string.Empty + times_tried;


            Dictionary<string, string> event_difficulty = new Dictionary<string, string>();
            event_difficulty.Add((world_no + " - " + lvl_no), (approx_difficulty));
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_difficulty, event_difficulty);


        }

        // Reports which explore page the level came from, using the current sub-menu index 0 to 5.
        // Any other index sends "empty".
        if (evt.mode == GameManager.GAMEMODE.ONLINE)
        {
            string page_name1 = "empty";
            if (Rotate_main_menus.current_sub_menu_index == 0)
            {
                page_name1 = "new";
            }
            if (Rotate_main_menus.current_sub_menu_index == 1)
            {
                page_name1 = "trending";
            }
            if (Rotate_main_menus.current_sub_menu_index == 2)
            {
                page_name1 = "best";
            }
            if (Rotate_main_menus.current_sub_menu_index == 3)
            {
                page_name1 = "random";
            }
            if (Rotate_main_menus.current_sub_menu_index == 4)
            {
                page_name1 = "search";
            } 
            if (Rotate_main_menus.current_sub_menu_index == 5)
            {
                page_name1 = "my levels";
            }
            
            
            Dictionary<string, string> event_1 = new Dictionary<string, string>();
            event_1.Add("page_name", (page_name1));
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.EXPLORE_level_completed, event_1);
        }


        //update for coins
        ResourcesSingleton<SaveDataManager>.Instance.num_taps_current(SceneSingleton<ScoreManager>.Instance.TapsCompleted);
    }

    private void best_scores_text(OnLevelCompleteEvent evt)
    {
        // Re-fetches the popup's scroller so later close calls use this popup's component.
        thisBackground = pop_back.GetComponent<Scroll_pop_ups>();
        this_level_coins = evt.coinsInLevel;

        //time record
        text_time_best = Instantiate(TEXT_general, new Vector3(UI_layout.win_title_number_x, UI_layout.win_title_number_y, 0), Quaternion.Euler(0, 0, 0));
        text_time_best.transform.SetParent(pop_back.transform, false);
        text_time_best.color = Colours.white;
        text_time_best.fontSize = UI_layout.win_font_size;
        text_time_best.alignment = TMPro.TextAlignmentOptions.Left;
        text_time_best.characterSpacing = UI_layout.main_font_kerning;
        
        //taps record
        text_taps_best = Instantiate(TEXT_general, new Vector3(-UI_layout.win_title_number_x, UI_layout.win_title_number_y, 0), Quaternion.Euler(0, 0, 0));
        text_taps_best.transform.SetParent(pop_back.transform, false);
        text_taps_best.color = Colours.white;
        text_taps_best.fontSize = UI_layout.win_font_size;
        text_taps_best.alignment = TMPro.TextAlignmentOptions.Right;
        text_taps_best.characterSpacing = UI_layout.main_font_kerning;

        //GET RECORDS
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            IndividualSaveDataEntry UUU = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();
            timeFill = UUU.timeComplete ? 1 : 0;
            tapsFill = UUU.tapsComplete ? 1 : 0;
            taps_record = UUU.tapsRecord;
            time_record = UUU.timeRecord;
        }
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            int position_in_array = SaveDataManager.online_levels_played.IndexOf(ResourcesSingleton<SaveDataManager>.Instance.current_online_id);
            Online_level_data_class current_level = ResourcesSingleton<SaveDataManager>.Instance.get_online_level_data(position_in_array);
            tapsFill = current_level.taps_complete ? 1 : 0;
            timeFill = current_level.time_complete ? 1 : 0;

            

            taps_record = current_level.taps_best_score;
            time_record = current_level.time_best_score;
            
        }
        
        if (taps_record != 1)
        {
            text_taps_best.text = taps_record.ToString() + " " + Text_Data.PLAY_taps;
        }
        else
        {
            text_taps_best.text = taps_record.ToString() + " " + Text_Data.PLAY_tap;
        }
        // Same minutes:seconds:hundredths layout, but the hundredths are rounded up here. For
        // example, a record of 65.25 s shows as 01:05:25.
        System.TimeSpan t = new System.TimeSpan(0, 0, Mathf.FloorToInt(time_record / 60f), Mathf.FloorToInt(time_record % 60f), Mathf.CeilToInt(time_record % 1f * 100f));
        text_time_best.text = ((string.Empty) + string.Format("{0:00}:{1:00}:{2:00}", t.Minutes, t.Seconds, t.Milliseconds));


        if (evt.mode == GameManager.GAMEMODE.ONLINE)
        {
            //show rate score and like button
            online_rate_score = Instantiate(rateScore, new Vector3(14, UI_layout.win_title_likes_y, 0), Quaternion.Euler(0, 0, 0));
            online_rate_score.transform.SetParent(pop_back.transform, false);
            online_rate_score.transform.localScale = new Vector3(1.15f, 1.15f, 1);
            online_rate_score.GetComponent<LIKES_generic_setup>().set_up(1);

            online_rate_text = online_rate_score.GetComponentInChildren<TMPro.TextMeshProUGUI>();
            online_rate_text.text = (PlayerPrefs.GetString("ONLINE_LEVEL_RATING"));
            online_rate_text.color = Colours.UI_explore;
            online_rate_text.characterSpacing = UI_layout.main_font_kerning;


            // The rating is kept as a string in PlayerPrefs. Convert.ToInt32 throws
            // FormatException if it is not a whole number.
            int online_level_rating = Convert.ToInt32(PlayerPrefs.GetString("ONLINE_LEVEL_RATING"));

            // Heart colour tiers: up to 9, 10–99, 100–499, 500–999, then 1000 and over. A rating
            // of 250 uses UI_explore_heart_3. The `&` forms give the same result as `&&` here.
            if (online_level_rating <= 9)
            {
                online_rate_text.color = Colours.UI_explore;
                online_rate_text.GetComponentInChildren<Image>().color = Colours.UI_explore;
                
            }
            
            if (online_level_rating >= 10 & online_level_rating < 100)
            {
                online_rate_text.color = Colours.UI_explore_heart_2;
                online_rate_text.GetComponentInChildren<Image>().color = Colours.UI_explore_heart_2;
            }
            
            if (online_level_rating >= 100 & online_level_rating < 500)
            {
                online_rate_text.color = Colours.UI_explore_heart_3;
                online_rate_text.GetComponentInChildren<Image>().color = Colours.UI_explore_heart_3;
            }
            
            if (online_level_rating >= 500 & online_level_rating < 1000)
            {
                online_rate_text.color = Colours.UI_explore_heart_4;
                online_rate_text.GetComponentInChildren<Image>().color = Colours.UI_explore_heart_4;
            }

            if (online_level_rating >= 1000)
            {
                online_rate_text.color = Colours.UI_explore_heart_5;
                online_rate_text.GetComponentInChildren<Image>().color = Colours.UI_explore_heart_5;
            }
        }
    }

    private void base_buttons_and_text()
    {
        //button color from world index
        set_button_colour();

        //solutions
        if (Solution_Manager.solution_available == true)
        {
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
            {
                // Offline unlock state comes from the saved entry for the current world and level.
                // Online it comes from SaveDataManager's solution lists.
                this_solution_taps = ResourcesSingleton<SaveDataManager>.Instance.GetEntryFromWorldAndLevel(ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex, ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex).tapsSolution;
                this_solution_time = ResourcesSingleton<SaveDataManager>.Instance.GetEntryFromWorldAndLevel(ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex, ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex).timeSolution;
            }
            
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                //check to see which levels not played
                this_solution_taps = ResourcesSingleton<SaveDataManager>.Instance.check_tap_solution_list(); 
                this_solution_time = ResourcesSingleton<SaveDataManager>.Instance.check_time_solution_list();
            }

            //red arrow
            if (this_solution_taps == false)
            {
                // Locked taps solution: clicking opens the purchase confirmation at
                // RemoteVariables.SOLUTIONS_COST. The unlocked version below plays the solution
                // instead.
                taps_solution = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 15, 7, 1, 0, true, pop_back);
                taps_solution.GetComponent<Button>().onClick.AddListener(() =>
                {
                    //create pop up asking for coins payment
                    SceneSingleton<POP_UP_generic>.Instance.create_confirm_purchase_popup(10, 1, 0, RemoteVariables.SOLUTIONS_COST, 0, transform.position.x, transform.position.y);
                });
            }
            else
            {
                taps_solution = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 10, 7, 1, 0, true, pop_back);
                taps_solution.GetComponent<Button>().onClick.AddListener(() =>
                {
                    // Starts the taps playback. When the level's taps and time solutions are the
                    // same, the combined playback is set as well, then the popup closes and the
                    // level resets.
                    SceneSingleton<Solution_Manager>.Instance.show_taps_solution();
                    // only runs if the same
                    if (LevelGenerator.same_solutions == true)
                    {
                        SceneSingleton<Solution_Manager>.Instance.show_taps_and_time_solution();
                    }

                    thisBackground.start_close_transition(11);
                    OnRetryPressed();
                    destroy_tutorial();
                });
            }
            // Solution buttons take the world's menu colour offline and the explore colour online.
            // The online colour is applied after the default, so it overrides it.
            taps_solution.GetComponent<Image>().color = Colours.PLAY_menu_colour_[button_colour_index];
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                taps_solution.GetComponent<Image>().color = Colours.UI_explore;
            }
            

            //clock
            if (this_solution_time == false)
            {
                time_solution = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 15, 7, 2, 0, true, pop_back);
                time_solution.GetComponent<Button>().onClick.AddListener(() =>
                {
                    //create pop up asking for coins payment
                    SceneSingleton<POP_UP_generic>.Instance.create_confirm_purchase_popup(10, 2, 0, RemoteVariables.SOLUTIONS_COST, 0, transform.position.x, transform.position.y);
                    SceneSingleton<AUDIO_UI_play_controller>.Instance.play_button_click(1);
                    destroy_tutorial();
                });
            }
            else
            {
                time_solution = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 10, 7, 2, 0, true, pop_back);
                time_solution.GetComponent<Button>().onClick.AddListener(() =>
                {
                    SceneSingleton<Solution_Manager>.Instance.show_time_solution();
                    // this runs if they are the same - must be after solution time script
                    if (LevelGenerator.same_solutions == true)
                    {
                        // Must come after show_time_solution so the combined playback applies
                        // after the time-only setup, as the nearby note requires.
                        SceneSingleton<Solution_Manager>.Instance.show_taps_and_time_solution();
                    }

                    thisBackground.start_close_transition(11);
                    OnRetryPressed();
                    destroy_tutorial();

                });
            }
            time_solution.GetComponent<Image>().color = Colours.PLAY_menu_colour_[button_colour_index];
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                time_solution.GetComponent<Image>().color = Colours.UI_explore;
            }

            
            
        }

        
        //bottom left X - close button
        GameObject close_button = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 1, 1, 3, 4, false, pop_back);
        close_button.GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            // Close fades the level out and lowers game volume to -80. The online retry count is
            // also reset.
            SceneSingleton<game_mask_fadeout>.Instance.fade_in(2);
            SceneSingleton<AUDIO_master_volume_controller>.Instance.change_game_vol(-80);
            SceneSingleton<AUTO_POPUP_MANAGER>.Instance.reset_online_retries();
            destroy_tutorial();
        });


        //bottom middle - retry
        GameObject retry_button = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 9, 1, 1, 4, false, pop_back);
        retry_button.GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            OnRetryPressed();
            thisBackground.start_close_transition(11);
            // Retry removes the coin total label, because the next Activate builds a new one.
            Destroy(text_coins);
            destroy_tutorial();
        });

        //bottom right - share
        GameObject Share_button = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 6, 1, 2, 4, false, pop_back);

        // Two sprite writes in a row; only the later, Android share sprite stays on the button.
        Share_button.transform.GetChild(0).GetComponent<Image>().sprite = share_sprite_ios;
        Share_button.transform.GetChild(0).GetComponent<Image>().sprite = share_sprite_android;
        Share_button.GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            share_stuff();
            destroy_tutorial();
        });

        //top right - next level button, offline only
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            win_offline_online_button = Instantiate(win_next_level_button, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            win_offline_online_button.transform.SetParent(pop_back.transform, false);
            win_offline_online_button.GetComponent<Image>().color = Colours.background_light;
            win_offline_online_button.transform.GetChild(0).GetComponent<Image>().color = Colours.default_button;

            // Next level is only clickable on type 2 and 3 screens, which also get a white arrow.
            // On type 1 it keeps the default colour and has no listener.
            if (win_screen_type == 2 | win_screen_type == 3)
            {
                win_offline_online_button.transform.GetChild(0).GetComponent<Image>().color = Colours.white;
                win_offline_online_button.GetComponent<Button>().onClick.AddListener(() =>
                {
                    SceneSingleton<game_mask_fadeout>.Instance.fade_in(1);
                    SceneSingleton<AUDIO_master_volume_controller>.Instance.change_game_vol(-80);
                    // Clearing both flags stops SCORE_SEQUENCE straight away and stops FixedUpdate
                    // from restarting it before the level changes.
                    win_screen_active = false;
                    start_sequence = false;
                    SceneSingleton<AUTO_POPUP_MANAGER>.Instance.reset_online_retries();
                    destroy_tutorial();
                });
            }
        }

        //top right - like button and report, explore only
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            win_offline_online_button = Instantiate(win_like_button, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            win_offline_online_button.transform.SetParent(pop_back.transform, false);
            win_offline_online_button.GetComponent<Image>().color = Colours.background_light;

            // Online, the top-right button's arrow image is switched off; the like and rate
            // content and the win circle take its place.
            win_offline_online_button.transform.GetChild(0).GetComponent<Image>().enabled = false;

            
            
            // Rating is offered only after a non-playback win on someone else's level.
            // Explore_Manager.my_level blocks rating one's own level.
            if ((win_screen_type == 2 | win_screen_type == 3) && (Explore_Manager.my_level == false))
            {
                rate_button = Instantiate(Button_rate, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
                rate_button.transform.SetParent(win_offline_online_button.transform, false);
            }

            
            // set custom button
            GameObject report_level = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(7, 18, 6, 1, 9, true, pop_back);
            report_level.transform.localScale = new Vector3(0.7f, 0.7f, 1);

            report_level.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
                //create popup
                report_pressed();

            });
        }


        //hide menu button
        if (SaveDataManager.STATS_num_levels_completed >= 5)
        {
            GameObject stats_win_pro = Instantiate(Button_hide, new Vector3(0, 520, 0), Quaternion.Euler(0, 0, 0));
            stats_win_pro.transform.SetParent(pop_back.transform, false);
            stats_win_pro.GetComponent<Image>().color = Colours.background;

            stats_win_pro.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
                hide_win_menu();
            });
        }
        



        // Titles come before the target texts so the colour index is already set when they are
        // coloured.
        level_complete_titles_text();

        //taps target text - current
        text_taps_target = Instantiate(TEXT_general, new Vector3(-UI_layout.win_target_number_x, UI_layout.win_target_number_y, 0), Quaternion.Euler(0, 0, 0));
        text_taps_target.transform.SetParent(pop_back.transform, false);
        text_taps_target.fontSize = UI_layout.best_font_size;
        text_taps_target.alignment = TMPro.TextAlignmentOptions.Right;
        text_taps_target.characterSpacing = UI_layout.main_font_kerning;

        //complete word taps
        complete_in_taps = Instantiate(TEXT_general, new Vector3(-UI_layout.win_target_number_x, UI_layout.win_perfect_text_y, 0), Quaternion.Euler(0, 0, 0));
        complete_in_taps.transform.SetParent(pop_back.transform, false);
        complete_in_taps.text = Text_Data.PLAY_tap_target;
        complete_in_taps.alignment = TMPro.TextAlignmentOptions.Right;
        complete_in_taps.GetComponent<TMPro.TextMeshProUGUI>().fontSize = UI_layout.target_font_size;
        complete_in_taps.characterSpacing = UI_layout.main_font_kerning;
        
        

        //time target text - current
        text_time_target = Instantiate(TEXT_general, new Vector3(UI_layout.win_target_number_x, UI_layout.win_target_number_y, 0), Quaternion.Euler(0, 0, 0));
        text_time_target.transform.SetParent(pop_back.transform, false);
        text_time_target.fontSize = UI_layout.best_font_size;
        text_time_target.alignment = TMPro.TextAlignmentOptions.Left;
        text_time_target.characterSpacing = UI_layout.main_font_kerning;
        
        //complete word time
        complete_in_time = Instantiate(TEXT_general, new Vector3(UI_layout.win_target_number_x, UI_layout.win_perfect_text_y, 0), Quaternion.Euler(0, 0, 0));
        complete_in_time.transform.SetParent(pop_back.transform, false);
        complete_in_time.text = Text_Data.PLAY_time_target;
        complete_in_time.alignment = TMPro.TextAlignmentOptions.Left;
        complete_in_time.GetComponent<TMPro.TextMeshProUGUI>().fontSize = UI_layout.target_font_size;
        complete_in_time.characterSpacing = UI_layout.main_font_kerning;

        //set colors
        complete_in_taps.color = Colours.PLAY_menu_colour_[button_colour_index];
        text_taps_target.color = Colours.PLAY_menu_colour_[button_colour_index];
        complete_in_time.color = Colours.PLAY_menu_colour_[button_colour_index];
        text_time_target.color = Colours.PLAY_menu_colour_[button_colour_index];
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            complete_in_taps.color = Colours.UI_explore;
            text_taps_target.color = Colours.UI_explore;
            complete_in_time.color = Colours.UI_explore;
            text_time_target.color = Colours.UI_explore;

            //if in explore and exploure only - don't show any complete features!!
            if (LevelGenerator.current_taps_target == 0)
            {
                complete_in_taps.color = Colours.background;
                text_taps_target.color = Colours.background;
                complete_in_time.color = Colours.background;
                text_time_target.color = Colours.background;
            }
        }

        //time target
        float time_formatted = LevelGenerator.current_time_target;
        // Target time uses the same layout as the records, e.g. a 45.5 s target shows 00:45:50.
        System.TimeSpan e = new System.TimeSpan(0, 0, Mathf.FloorToInt(time_formatted / 60f), Mathf.FloorToInt(time_formatted % 60f), Mathf.CeilToInt(time_formatted % 1f * 100f));
        text_time_target.text = ((string.Empty) + string.Format("{0:00}:{1:00}:{2:00}", e.Minutes, e.Seconds, e.Milliseconds));
            
        //taps text target
        int taps_formatted = LevelGenerator.current_taps_target;
        if (taps_formatted != 1)
        {
            text_taps_target.text = (taps_formatted.ToString() + " " + Text_Data.PLAY_taps);
        }
        else
        {
            text_taps_target.text = (taps_formatted.ToString() + " " + Text_Data.PLAY_tap);
        }
        
            
        
        //coins
        text_coins = Instantiate(COINS, new Vector3(-40, 0, 0), Quaternion.Euler(0, 0, 0));
        text_coins.transform.SetParent(coin_container.transform, false);
        text_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = (ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected()).ToString();
        text_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
        text_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().fontSize = UI_layout.coins_canvas_font_size;
        text_coins.GetComponentInChildren<COIN_generic_setup>().set_up(1);

        text_coins.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
        text_coins.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
        // Starting point for the rewards the score sequence adds one by one, matching the label
        // just written.
        temp_coin_text = ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected();
    }

    private void base_buttons_and_text_DAILY()
    {
        
        // Daily wins skip the per-type save path, so the screenshot score is refreshed here.
        SceneSingleton<change_screenshot_text>.Instance.update_screenshot_score();

        //bottom left X - close button
        GameObject close_button = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 1, 1, 3, 4, false, pop_back);
        close_button.GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            SceneSingleton<game_mask_fadeout>.Instance.fade_in(2);
            SceneSingleton<AUDIO_master_volume_controller>.Instance.change_game_vol(-80);
            SceneSingleton<AUTO_POPUP_MANAGER>.Instance.reset_online_retries();
            destroy_tutorial();
        });


        //bottom middle - retry
        GameObject retry_button = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 9, 1, 1, 4, false, pop_back);
        retry_button.GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            OnRetryPressed();
            thisBackground.start_close_transition(11);
            Destroy(text_coins);
            destroy_tutorial();
        });

        //bottom right - share
        GameObject Share_button = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(4, 6, 1, 2, 4, false, pop_back);
        Share_button.transform.GetChild(0).GetComponent<Image>().sprite = share_sprite_android;
        Share_button.GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            share_stuff();
            destroy_tutorial();
        });

        //hide menu button
        if (SaveDataManager.STATS_num_levels_completed >= 5)
        {
            GameObject stats_win_pro = Instantiate(Button_hide, new Vector3(0, 520, 0), Quaternion.Euler(0, 0, 0));
            stats_win_pro.transform.SetParent(pop_back.transform, false);
            stats_win_pro.GetComponent<Image>().color = Colours.background;
            stats_win_pro.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
                hide_win_menu();
            });
        }



        //DAILY BUTTON
        win_daily_button = Instantiate(win_daily_challenge_button, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
        win_daily_button.transform.SetParent(pop_back.transform, false);
        win_daily_button.transform.localScale = new Vector3(0.42f, 0.42f, 1);
        win_daily_button.GetComponent<Image>().color = Colours.default_button;
        

        //secret daily button
        if (SaveDataManager.STATS_num_dailys_in_a_row >= 6)
        {
            // Local flag captured by the click handler, so a single popup can pay this reward only
            // once however often the button is pressed.
            bool daily_reward_collected = false;
            win_daily_button.GetComponent<Button>().onClick.AddListener(() =>
            {
                if (timer2 > final_time && daily_reward_collected == false)
                {
                    daily_reward_collected = true;
                    // On claiming, the streak is reset and the six segment images go back to the
                    // default colour. Those segments exist by then because steps 0–5 were drawn
                    // earlier in the sequence.
                    ResourcesSingleton<SaveDataManager>.Instance.daily_challenge_complete(2);

                    daily_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().color = Colours.default_button;
                    daily_coins.GetComponentInChildren<Image>().color = Colours.default_button;
                    win_daily_button.GetComponent<pulsing_next_level_button>().stop_pulsing();



                    ResourcesSingleton<SaveDataManager>.Instance.reset_dailys_in_a_row();
                    win_daily_segment_[0].GetComponent<Image>().color = Colours.default_button;
                    win_daily_segment_[1].GetComponent<Image>().color = Colours.default_button;
                    win_daily_segment_[2].GetComponent<Image>().color = Colours.default_button;
                    win_daily_segment_[3].GetComponent<Image>().color = Colours.default_button;
                    win_daily_segment_[4].GetComponent<Image>().color = Colours.default_button;
                    win_daily_segment_[5].GetComponent<Image>().color = Colours.default_button;
                    ResourcesSingleton<SaveDataManager>.Instance.AddCoins(RemoteVariables.DAILY_WIN_COIN_REWARD);
                    // Shows the total plus the daily reward; temp_coin_text itself is not changed
                    // here.
                    text_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = (string.Empty + (temp_coin_text + RemoteVariables.DAILY_WIN_COIN_REWARD));
                }
            });
        }

        // The greyed daily coin badge is created before any click or segment-6 step can recolour
        // it.
        complete_coins_daily_challenge();
        



        level_complete_titles_text();

        

        text_coins = Instantiate(COINS, new Vector3(-40, 0, 0), Quaternion.Euler(0, 0, 0));
        text_coins.transform.SetParent(coin_container.transform, false);
        text_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = (ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected()).ToString();
        text_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
        text_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().fontSize = UI_layout.coins_canvas_font_size;
        text_coins.GetComponentInChildren<COIN_generic_setup>().set_up(1);

        text_coins.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
        text_coins.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
        temp_coin_text = ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected();
    }

    private void strikethrough_text_taps()
    {
        // Only a completed taps target is struck through and labelled complete. This is called
        // either at once for old completions or from taps_coins when newly earned.
        if (tapsFill == 1)
        {
            text_taps_target.fontStyle = TMPro.FontStyles.Strikethrough;

            text_taps_complete = Instantiate(TEXT_general, new Vector3(-UI_layout.win_target_number_x, UI_layout.win_complete_text_y, 0), Quaternion.Euler(0, 0, 0));
            text_taps_complete.transform.SetParent(pop_back.transform, false);
            text_taps_complete.fontSize = UI_layout.best_font_size;
            text_taps_complete.alignment = TMPro.TextAlignmentOptions.Right;
            text_taps_complete.characterSpacing = UI_layout.main_font_kerning;
            text_taps_complete.text = Text_Data.PLAY_complete;
            text_taps_complete.color = Colours.white;
        }
    }

    private void strikethrough_text_time()
    {
        if (timeFill == 1)
        {
            text_time_target.fontStyle = TMPro.FontStyles.Strikethrough;

            text_time_complete = Instantiate(TEXT_general, new Vector3(UI_layout.win_target_number_x, UI_layout.win_complete_text_y, 0), Quaternion.Euler(0, 0, 0));
            text_time_complete.transform.SetParent(pop_back.transform, false);
            text_time_complete.fontSize = UI_layout.best_font_size;
            text_time_complete.alignment = TMPro.TextAlignmentOptions.Left;
            text_time_complete.characterSpacing = UI_layout.main_font_kerning;
            text_time_complete.text = Text_Data.PLAY_complete;
            text_time_complete.color = Colours.white;
        }
    }


    //destroying/animation stuff
    //_________________________

    public void close_win_menu()
    {
        // Safe to call when no popup exists; the transition code 11 matches the retry and solution
        // paths.
        if (pop_back)
        {
            // open scroll closing but remove
            thisBackground = pop_back.GetComponent<Scroll_pop_ups>();
            thisBackground.start_close_transition(11);
        }
    }

    void hide_win_menu()
    {
        UnityEngine.MonoBehaviour.print("hiding menu");
        pop_back.GetComponent<slide_menu_on_off>().slide_off_screen();
        // The coin total is hidden only outside daily mode, but unhide_win_menu shows it again in
        // every mode.
        if (DAILY_challenges.daily_challenge_gamemode == false)
        {
            text_coins.SetActive(false);
        }
    }
    void unhide_win_menu()
    {
        UnityEngine.MonoBehaviour.print("unhiding menu");
        pop_back.GetComponent<slide_menu_on_off>().slide_on_screen();
        text_coins.SetActive(true);
    }

    void destroy_tutorial()
    {
        if (TUTORIALS.tutorial_taps_solution_active == true)
        {
            //destroy replay screen
            if (TUTORIALS.tutorial_taps_solution_index == 4)
            {
                SceneSingleton<POP_UP_generic>.Instance.destroy_tutorial();
                TUTORIALS.tutorial_taps_solution_active = false;
            }
        }
    }

    public void create_unhide_button()
    {
        UnityEngine.MonoBehaviour.print("CREATEDUNHIDE BUTTON!!!!!");
        // Reuses the hide button prefab turned 180 degrees at the bottom of the canvas, so the
        // same arrow points the other way.
        unhide = Instantiate(Button_hide, new Vector3(0, -525, 0), Quaternion.Euler(0, 0, 180));
        unhide.transform.SetParent(parentCanvas.transform, false);
        unhide.GetComponent<Image>().color = Colours.background;
        unhide.GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            unhide_win_menu();
            Destroy(unhide);
            Destroy(replay_butt);
        });
        create_replay_button();
    }

    private void create_replay_button()
    {

        // The replay button exists only with GlobalSettings.TESTING_ACTIVE. The unhide click still
        // destroys replay_butt whatever it holds.
        if (GlobalSettings.TESTING_ACTIVE == true)
        {
            replay_butt = Instantiate(replay_button, new Vector3(-270, -520, 0), Quaternion.Euler(0, 0, 0));
            replay_butt.transform.SetParent(parentCanvas.transform, false);
            replay_butt.GetComponent<Image>().color = Colours.background;
            replay_butt.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
                SceneSingleton<Solution_Manager>.Instance.show_replay(); 
                Destroy(replay_butt);
                Destroy(unhide);
                SceneSingleton<PauseManager>.Instance.toggle_pause_button_for_replay(false);
            });
        }
    }
    //loading levels!!!!!!!!!
    //_________________________

    public void OnNextLevelPressed()
    {
        // Advances only while the current index is below the last of NUMBER_LEVELS_PER_PLAY_WORLD.
        // With 20 per world, index 19 goes to the menu instead.
        if (ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex < GlobalSettings.NUMBER_LEVELS_PER_PLAY_WORLD - 1)
        {
            SceneSingleton<Transition_Manager>.Instance.transition_started(100, 1);

            // Unloads the level scene at build index 1 after starting the transition, then moves
            // the saved level index forward.
            SceneManager.UnloadSceneAsync(1);

            //increment update
            ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex += 1;

            start_sequence = false;
            win_screen_active = false;
        }
        else
        {
            OnExitToMenu();
        }


        // These run on both paths, so on the last level they follow the same calls OnExitToMenu
        // has just made.
        SceneSingleton<CoinCollectedUI>.Instance.refresh_coins();

        SceneSingleton<TUTORIALS>.Instance.TUTORIAL_hide_tap_screen();
        

        SceneSingleton<Screen_capture>.Instance.clear_data_when_leaving_level();

        //ADVERTS
        SceneSingleton<adverts>.Instance.check_if_time_for_ads();
    }

    public void OnExitToMenu()
    { 
        if (GameManager.GAME_MODE != GameManager.GAMEMODE.LEVEL_EDITOR)
        {
            SceneSingleton<currency_alpha>.Instance.show_currency_coins();
        }


        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            if (Create_Main_Menu.menu_type != 7)
            {
                SceneSingleton<currency_alpha>.Instance.show_currency_likes();
            }

        }
        

        SceneSingleton<CoinCollectedUI>.Instance.refresh_coins();
        Create_Main_Menu.game_state = 1;

        // Exactly one transition is chosen. The first test reduces to "not daily, or in the
        // editor", and the second is its opposite: daily and not the editor.
        if (DAILY_challenges.daily_challenge_gamemode == false | (GameManager.GAME_MODE == GameManager.GAMEMODE.LEVEL_EDITOR && 
                                                                 DAILY_challenges.daily_challenge_gamemode == true))
        {
            SceneSingleton<Transition_Manager>.Instance.transition_started(2, 1); //first add animation, second ignore particles value... then first animation plus particle 3 plays
        }
        if (DAILY_challenges.daily_challenge_gamemode == true && GameManager.GAME_MODE != GameManager.GAMEMODE.LEVEL_EDITOR)
        {
            SceneSingleton<Transition_Manager>.Instance.transition_started(1, 1); // this one not in level editor 
            Create_Main_Menu.active_camera = 1;
        }




        SceneSingleton<AUDIO_master_volume_controller>.Instance.change_background_vol(AUDIO_master_volume_controller.background_drone_volume_menu);
        timer1 = 0;
        

        // Menus of type 2, 3 and 7 rebuild their current paddle on return.
        if (Create_Main_Menu.menu_type == 2 | Create_Main_Menu.menu_type == 3 | Create_Main_Menu.menu_type == 7)
        {
            Create_Main_Menu.destroy_current_paddle = true;
            SceneSingleton<Create_Main_Menu>.Instance.refresh_this_paddle();
        }
        start_sequence = false;
        win_screen_active = false;

        SceneSingleton<TUTORIALS>.Instance.TUTORIAL_hide_tap_screen();
        

        SceneSingleton<Screen_capture>.Instance.clear_data_when_leaving_level();
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE && DAILY_challenges.daily_challenge_gamemode == false)
        {
            //EVENT
            Dictionary<string, string> event_ = new Dictionary<string, string>();
            event_.Add("level_number", ((ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex + 1) + " - " + (ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1)));
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_exited, event_);
        }
        //ADVERTS
        SceneSingleton<adverts>.Instance.check_if_time_for_ads();

        // The level scene is unloaded last, after every singleton and event call above has run.
        SceneManager.UnloadSceneAsync(1);
        UnityEngine.MonoBehaviour.print("EXIT TO MENU PRSSED");
    }

    public void make_win_inactive()
    {
        gameObject.SetActive(false);
    }

    
    public void OnRetryPressed()
    {
        SceneSingleton<AUDIO_UI_play_controller>.Instance.play_button_click(1);
        // Resets the level and flags the platforms for reset. In the editor, recording starts
        // again for the next run's solution.
        SceneSingleton<GameManager>.Instance.Reset(true); //reset platform lvlload
        GameManager.reset_platforms = true;
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.LEVEL_EDITOR)
        {
            SceneSingleton<Solution_Manager>.Instance.start_recording();
        }

        timer1 = 0;
        // Returning timer2 to 5 and clearing the reward flags lets the next Activate start the
        // animation from the beginning.
        timer2 = 5;
        show_complete_level_coins = false;
        show_complete_taps_coins = false;
        show_complete_time_coins = false;

        SceneSingleton<TUTORIALS>.Instance.TUTORIAL_hide_tap_screen();
        SceneSingleton<TUTORIALS>.Instance.TUTORIAL_show_tap_screen();
        start_sequence = false;
        win_screen_active = false;

        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            //EVENT
            Dictionary<string, string> event_ = new Dictionary<string, string>();
            event_.Add("level_number", ((ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex + 1) + " - " + (ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1)));
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_retryed, event_);
        }
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            //EVENT
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.EXPLORE_level_retryed);

        }
        
        //ADVERTS
        SceneSingleton<adverts>.Instance.check_if_time_for_ads();
    }

    public void share_stuff()
    {
        if(GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            // Offline share text uses the 1-based level number; online share text uses the stored
            // level and creator names.
            completed_level_name = string.Empty + (ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1);
            lv_details = string.Format(Text_Data.SHARE_completed_offline, completed_level_name);
        }
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            completed_level_name = (PlayerPrefs.GetString("ONLINE_LEVEL_NAME"));
            completed_creator_name = (PlayerPrefs.GetString("ONLINE_LEVEL_PLAYER_NAME"));
            lv_details = string.Format(Text_Data.SHARE_completed_online, completed_level_name, completed_creator_name);
        }


        // The capture writes a file that FixedUpdate reads 20 fixed steps later, rather than in
        // the same frame.
        SceneSingleton<Screen_capture>.Instance.CaptureScreenshot_titles();
        save_image_delayer = true;
        ResourcesSingleton<SaveDataManager>.Instance.num_share_button_pressed_add_one();
        SceneSingleton<TUTORIALS>.Instance.TUTORIAL_hide_tap_screen();

        //EVENT
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            //EVENT
            Dictionary<string, string> event_ = new Dictionary<string, string>();
            event_.Add("level_number", ((ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex + 1) + " - " + (ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1)));
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_shared, event_);
        }
        //EVENT
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.EXPLORE_level_shared);
        }


    }

    void create_delete_in_gamesparks_button()
    {
        if (GlobalSettings.TESTING_ACTIVE == true)
        {
            // Test-only toggle. Each click flips the level's delete mark, and the button shows
            // UI_create when marked and UI_play when not.
            SceneSingleton<cull_levels>.Instance.set_delete_level_to_false();
            GameObject delete_this_level_in_GS = Instantiate(replay_button, new Vector3(-200, 400, 0), Quaternion.Euler(0, 0, 0));
            delete_this_level_in_GS.transform.SetParent(parentCanvas.transform, false);
            delete_this_level_in_GS.GetComponent<UnityEngine.UI.Image>().sprite = null;
            delete_this_level_in_GS.GetComponent<Image>().color = Colours.UI_play;

            delete_this_level_in_GS.GetComponentInChildren<UnityEngine.UI.Button>().onClick.AddListener(() =>
            {
                if (SceneSingleton<cull_levels>.Instance.switch_level_to_delete_on_gamesparks() == true)
                {
                    delete_this_level_in_GS.GetComponent<Image>().color = Colours.UI_create;
                }
                else
                {
                    delete_this_level_in_GS.GetComponent<Image>().color = Colours.UI_play;
                }
            });
        }
    }



    //GameSparks - likes and upload levels
    //_______________________________________

    
    void report_pressed()
    {
        SceneSingleton<POP_UP_generic>.Instance.questions(Text_Data.QUESTION_report_level, Text_Data.QUESTION_report_level_details, 11, 1);
        UnityEngine.Debug.Log("level reported 1");


    }
    
    /// <summary>
    /// Callbacks handed to GameSparksManager; success does nothing and failure only logs the error
    /// text.
    /// </summary>
    void OnRateResponseReceived()
    {
    }
    void OnRateResponseFailed(string error) { Debug.Log(error); }

    void On_times_played_ResponseReceived()
    {
    }
    void On_times_played_ResponseFailed(string error) { Debug.Log(error); }

    public void upload_button_pressed()
    {
        // Once connected, the upload confirmation opens directly. On first use the flag is saved,
        // and GameSparks is started with action 2 (choose a name, then upload).
        if (SaveDataManager.first_time_connected_to_GS == true)
        {
            //open upload action
            POP_UP_generic.level_upload_step = 1;
            SceneSingleton<POP_UP_generic>.Instance.start_confirm_level_upload();
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.EDITOR_upload);

        }
        if (SaveDataManager.first_time_connected_to_GS == false)
        {
            //open choose name popup - upload action 3
            PlayerPrefs.SetInt("first_time_connected_to_GS", 1);
            SaveDataManager.first_time_connected_to_GS = true;
            GameSparksManager.first_time_connecting_action_index = 2; //choose name and then upload
            Singleton<GameSparksManager>.Instance.start_GameSparks();
        }
    }

    void OnUploadCompleted()
    {
    }


    //ANIMATION
    //SCORE SEQUENCE!!!
    //_________________________

    private void SCORE_SEQUENCE()
    {
        bool yes = true;

        // Only type 2 and 3 screens animate, and only while the popup exists. timer2 goes up once
        // per call, and each threshold below fires on exactly one step.
        if (win_screen_type == 2 || win_screen_type == 3)
        {
            if (pop_back)
            {
                timer2++;

                //multiples of 18 each is a new frame
                int increase = 18;

                int t1 = 0;
                int t2 = t1 + increase;
                int t3 = t2 + increase;
                int t4 = t3 + increase;

                int t5 = increase * 4;
                int t6 = t5 + increase;
                int t7 = t6 + increase;
                int t8 = t7 + increase;

                int t9 = increase * 8;
                int t10 = t9 + increase;
                int t11 = t10 + increase;

                int t12 = increase * 12;
                int t13 = t12 + increase;
                int t14 = t13 + increase;

                int t15 = increase * 16;
                int t16 = t15 + increase;
                int t17 = t16 + increase;

                int t18 = increase * 20;
                int t19 = increase * 24;
                int t20 = increase * 28;
                int t21 = increase * 32; //DAILY SPECIAL FEATURES

                final_time = t21;

              
                // Each new reward gets its circle at one step and its coins 36 steps later, in the
                // order level, taps, time, then in-level coins. With taps and time only: taps
                // circle 72, coins 108, time circle 144, coins 180, in-level coins 252.
                if (timer2 == t5)
                {
                    //drone stuff
                    fade_coin_totals = false;

                    if (show_complete_level_coins == false & show_complete_taps_coins == yes)
                    {
                        create_taps_circle_edge(1);
                    }
                    if (show_complete_level_coins == false & show_complete_taps_coins == false & show_complete_time_coins == yes)
                    {
                        create_time_circle_edge(1);
                    }
                    if (show_complete_level_coins == yes & GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
                    {
                        create_win_circle(1);
                    }
                    if (show_complete_level_coins == yes & GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
                    {
                        create_win_circle_ONLINE(1);
                    }

                    if (DAILY_challenges.daily_challenge_gamemode == true)
                    {
                        create_daily_win_circle(0);
                    }
                }

                if (timer2 == t6)
                {
                    if (show_complete_level_coins == yes)
                    {
                        SceneSingleton<AUTO_POPUP_MANAGER>.Instance.auto_popup_win_menu_start();
                    }
                }

                if (timer2 == t7)
                {
                    if (show_complete_level_coins == yes)
                    {
                        complete_coins();
                    }
                    if (show_complete_level_coins == false & show_complete_taps_coins == yes)
                    {
                        taps_coins();
                    }
                    if (show_complete_level_coins == false & show_complete_taps_coins == false & show_complete_time_coins == yes)
                    {
                        time_coins();
                    }
                    // With no new rewards, the in-level coins are the first and only payout, at
                    // step 108.
                    if (show_complete_level_coins == false & show_complete_taps_coins == false & show_complete_time_coins == false)
                    {
                        in_level_coins();
                    }
                }

                if (timer2 == t9)
                {
                    if (show_complete_level_coins == yes & show_complete_taps_coins == yes)
                    {
                        create_taps_circle_edge(1);
                    }
                    if (show_complete_level_coins == yes & show_complete_taps_coins == false & show_complete_time_coins == yes)
                    {
                        create_time_circle_edge(1);
                    }
                    if (show_complete_level_coins == false & show_complete_taps_coins == yes & show_complete_time_coins == yes)
                    {
                        create_time_circle_edge(1);
                    }

                    if (DAILY_challenges.daily_challenge_gamemode == true)
                    {
                        create_daily_win_circle(1);
                    }
                }

                if (timer2 == t11)
                {
                    if (show_complete_level_coins == yes & show_complete_taps_coins == yes)
                    {
                        taps_coins();
                    }

                    if (show_complete_level_coins == yes & show_complete_taps_coins == false & show_complete_time_coins == yes)
                    {
                        time_coins();
                    }

                    if (show_complete_level_coins == false & show_complete_taps_coins == yes & show_complete_time_coins == yes)
                    {
                        time_coins();
                    }

                    if (show_complete_level_coins == yes & show_complete_taps_coins == false & show_complete_time_coins == false)
                    {
                        in_level_coins();
                    }
                    if (show_complete_level_coins == false & show_complete_taps_coins == yes & show_complete_time_coins == false)
                    {
                        in_level_coins();
                    }

                    if (show_complete_level_coins == false & show_complete_taps_coins == false & show_complete_time_coins == yes)
                    {
                        in_level_coins();
                    }
                }

                if (timer2 == t12)
                {
                    if (show_complete_level_coins == yes & show_complete_taps_coins == yes & show_complete_time_coins == yes)
                    {
                        create_time_circle_edge(1);
                    }

                    if (DAILY_challenges.daily_challenge_gamemode == true)
                    {
                        create_daily_win_circle(2);
                    }
                }

                if (timer2 == t14)
                {
                    if (show_complete_level_coins == yes & show_complete_taps_coins == yes & show_complete_time_coins == yes)
                    {
                        time_coins();
                    }

                    if (show_complete_level_coins == yes & show_complete_taps_coins == yes & show_complete_time_coins == false)
                    {
                        in_level_coins();
                    }

                    if (show_complete_level_coins == yes & show_complete_taps_coins == false & show_complete_time_coins == yes)
                    {
                        in_level_coins();
                    }

                    if (show_complete_level_coins == false & show_complete_taps_coins == yes & show_complete_time_coins == yes)
                    {
                        in_level_coins();
                    }
                }

                if (timer2 == t15)
                {
                    if (show_complete_level_coins == yes & show_complete_taps_coins == yes & show_complete_time_coins == yes)
                    {
                        in_level_coins();
                    }
                    //its after 4
                    if (DAILY_challenges.daily_challenge_gamemode == true)
                    {
                        create_daily_win_circle(3);
                    }
                }



                if (timer2 == t18)
                {
                    // From step 360, fade_coin_totals tells readers of the flag that the payouts
                    // are over.
                    fade_coin_totals = true; //key for the numbers

                    if (DAILY_challenges.daily_challenge_gamemode == true)
                    {
                        create_daily_win_circle(4);
                    }
                }

                // Daily segments are drawn at steps 72, 144, 216, 288, 360 and 432. Step 504
                // lights the reward badge and step 576 starts the button pulsing.
                if (timer2 == t19 && DAILY_challenges.daily_challenge_gamemode == true)
                {
                        create_daily_win_circle(5);
                }

                if (timer2 == t20 && DAILY_challenges.daily_challenge_gamemode == true)
                {
                    create_daily_win_circle(6);
                }

                if (timer2 == final_time && DAILY_challenges.daily_challenge_gamemode == true)
                {
                    create_daily_win_circle(7);
                }
            }
        }
    }

    private void add_existing_completed_parts()
    {
        bool yes = true;

        //add coins callout icon for success non explore goals
        if (level_completed_after == yes & level_completed_before == false & show_slam_images == yes)
        {
            show_complete_level_coins = true;
        }

        if (taps_completed_after == yes & taps_completed_before == false & show_slam_images == yes)
        {
            show_complete_taps_coins = true;

            //save a perfection for that level!!
            ResourcesSingleton<SaveDataManager>.Instance.num_perfect_taps_add_one(taps_record, taps_target);
        }

        if (time_completed_after == yes & time_completed_before == false & show_slam_images == yes)
        {
            show_complete_time_coins = true;

            //save a perfection for that level!!
            ResourcesSingleton<SaveDataManager>.Instance.num_perfect_time_add_one(time_record, time_target);
        }


        // With no new level reward, the centre circle is drawn now, without sound, for type 2 and
        // 3 screens. A new one waits for step 72.
        if (show_complete_level_coins == false & GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            if (win_screen_type == 2 || win_screen_type == 3)
            {
                create_win_circle(2);
            }
        }
        if (show_complete_level_coins == false & GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            if (win_screen_type == 2 || win_screen_type == 3)
            {
                create_win_circle_ONLINE(2);
            }
        }
        // Targets not newly earned are drawn at once. The helpers draw only if the target was
        // completed earlier, so untouched targets stay blank.
        if (show_complete_taps_coins == false)
        {
            create_taps_circle_edge(2);
            strikethrough_text_taps();
        }
        if (show_complete_time_coins == false)
        {
            create_time_circle_edge(2);
            strikethrough_text_time();
        }
    }



    
    private void complete_coins()
    {
        // Completing one's own explore level shows no level bonus. Each payout only changes the
        // displayed total; nothing is saved here.
        if (Explore_Manager.my_level == false)
        {
            int add_coins = 0;
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
            {
                add_coins = RemoteVariables.FIRST_WIN_COIN_REWARD;
            }
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                add_coins = RemoteVariables.FIRST_WIN_COIN_REWARD_ONLINE;
            }
            create_coin_bonus(0, +140, add_coins);
            temp_coin_text = temp_coin_text + add_coins;
            text_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = temp_coin_text.ToString();
        }
    }

    private void taps_coins()
    {
        if (Explore_Manager.my_level == false)
        {
            int add_coins = 0;
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
            {
                add_coins = RemoteVariables.TAPS_WIN_COIN_REWARD;
            }
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                add_coins = RemoteVariables.TAPS_WIN_COIN_REWARD_ONLINE;
            }
            create_coin_bonus(-150, -70, add_coins);
            temp_coin_text = temp_coin_text + add_coins;
    
            text_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = temp_coin_text.ToString();
        }
        // The strikethrough runs even on one's own level, so the target still shows as complete
        // there.
        strikethrough_text_taps();
    }

    private void time_coins()
    {
        if (Explore_Manager.my_level == false)
        {
            int add_coins = 0;
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
            {
                add_coins = RemoteVariables.TIME_WIN_COIN_REWARD;
            }
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                add_coins = RemoteVariables.TIME_WIN_COIN_REWARD_ONLINE;
            }
            create_coin_bonus(150, -70, add_coins);
            temp_coin_text = temp_coin_text + add_coins;
            text_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = temp_coin_text.ToString();
        }
        strikethrough_text_time();
    }

    private void in_level_coins()
    {
        // In-level coins show only for type 3 wins, not on one's own level and not in daily mode.
        // The next-level button starts pulsing then.
        if (win_screen_type == 3 && Explore_Manager.my_level == false && DAILY_challenges.daily_challenge_gamemode == false)
        {
            create_coin_bonus(0, +140, this_level_coins);
            temp_coin_text = temp_coin_text + this_level_coins;
            

            text_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = temp_coin_text.ToString();
            win_offline_online_button.GetComponent<pulsing_next_level_button>().start_pulsing();
        }

        //fire automatic pop ups once levels are complete
        SceneSingleton<AUTO_POPUP_MANAGER>.Instance.auto_popup_win_menu_end();
    }


    private void create_win_circle(int type)
    {
        win_circle_centre = Instantiate(win_circle, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
        // The circle is parented only if the top-right button exists. Type 1 plays the segment
        // sound; type 2 draws silently at open.
        if (win_offline_online_button != null)
        {
            win_circle_centre.transform.SetParent(win_offline_online_button.transform, false);
        }

        
        Image win_circle_colored_image = win_circle_centre.GetComponent<Image>();

        win_circle_colored_image.color = Colours.PLAY_menu_colour_[button_colour_index];

        if (type == 1)
        {
            SceneSingleton<OneShotSoundEffectManager>.Instance.play_win_circle_segment(1);
        }
    }

    private void create_win_circle_ONLINE(int type)
    {
        win_circle_centre = Instantiate(win_circle_online, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
        win_circle_centre.transform.SetParent(win_offline_online_button.transform, false);
        win_circle_centre.transform.GetComponent<Image>().color = Colours.UI_explore;

        if (type == 1)
        {
            SceneSingleton<OneShotSoundEffectManager>.Instance.play_win_circle_segment(1);
        }
    }

    private void create_taps_circle_edge(int type)
    {
        // Drawn only for a completed taps target. Offline it uses the world colour, online the
        // explore colour; segment sound 2 plays when animated.
        if (tapsFill == 1)
        {
            circle_taps = Instantiate(tapsBackgroundSprite, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            circle_taps.transform.SetParent(win_offline_online_button.transform, false);
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
            {
                circle_taps.GetComponent<Image>().color = Colours.PLAY_menu_colour_[button_colour_index];
            }
            else
            {
                circle_taps.GetComponent<Image>().color = Colours.UI_explore;
            }
            if (type == 1)
            {
                SceneSingleton<OneShotSoundEffectManager>.Instance.play_win_circle_segment(2);
            }

        }
    }

    private void create_time_circle_edge(int type)
    {
        if (timeFill == 1)
        {
            circle_time = Instantiate(timeBackgroundSprite, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            circle_time.transform.SetParent(win_offline_online_button.transform, false);
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
            {
                circle_time.GetComponent<Image>().color = Colours.PLAY_menu_colour_[button_colour_index];
            }
            else
            {
                circle_time.GetComponent<Image>().color = Colours.UI_explore;
            }
            
            if (type == 1)
            {
                SceneSingleton<OneShotSoundEffectManager>.Instance.play_win_circle_segment(3);
            }

        }
    }

    private void create_daily_win_circle(int segment)
    {
        // Draws one 60-degree piece per streak day for segments 0–5. Segment 3 turns -180 degrees,
        // and a streak of 4 draws segments 0 to 3 only.
        if (segment < SaveDataManager.STATS_num_dailys_in_a_row && segment <= 5)
        {
            int z = -60 * segment;
            win_daily_segment_[segment] = Instantiate(win_circle, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, z));
            win_daily_segment_[segment].transform.SetParent(win_daily_button.transform, false);
            win_daily_segment_[segment].GetComponent<Image>().sprite = daily_segments_[0];

            win_daily_segment_[segment].GetComponent<Image>().color = Colours.UI_daily;
            SceneSingleton<OneShotSoundEffectManager>.Instance.play_win_circle_segment(1);
        }
        // For streaks of 6 or more, segment 6 lights the coin badge in coin colour and segment 7
        // starts the button pulsing.
        if (SaveDataManager.STATS_num_dailys_in_a_row >= 6)
        {
            if (segment == 6)
            {

                daily_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().color = Colours.coin_colour;
                daily_coins.GetComponentInChildren<Image>().color = Colours.coin_colour;
                SceneSingleton<OneShotSoundEffectManager>.Instance.play_win_circle_segment(3);
            }
            if (segment == 7)
            {
                win_daily_button.GetComponent<pulsing_next_level_button>().start_pulsing();
            }
        }
    }

    private void complete_coins_daily_challenge()
    {
        daily_coins = Instantiate(COINS, new Vector3(19, 0f, 0), Quaternion.Euler(0, 0, 0));
        daily_coins.transform.SetParent(win_daily_button.transform, false);
        daily_coins.transform.localScale = new Vector3(1.6f, 1.6f, 1);
        // Shows the daily reward amount greyed out; create_daily_win_circle(6) gives it coin
        // colour, and claiming greys it again.
        daily_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = string.Empty + RemoteVariables.DAILY_WIN_COIN_REWARD;
        daily_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
        daily_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().fontSize = UI_layout.coins_canvas_font_size;
        daily_coins.GetComponentInChildren<COIN_generic_setup>().set_up(0);
        daily_coins.GetComponentInChildren<TMPro.TextMeshProUGUI>().color = Colours.default_button;
        daily_coins.GetComponentInChildren<Image>().color = Colours.default_button;
       
    }

    private void level_complete_titles_text()
    {

        TMPro.TextMeshProUGUI levelname = Instantiate(level_title, new Vector3(0, UI_layout.win_title_lvname_y, 0), Quaternion.Euler(0, 0, 0));

        levelname.transform.SetParent(pop_back.transform, false);
        levelname.characterSpacing = UI_layout.main_font_kerning;
        levelname.fontSize = UI_layout.fontsize_large_canvas;
        levelname.color = Colours.white;

        TMPro.TextMeshProUGUI completeText = Instantiate(winTitleText, new Vector3(5, UI_layout.win_title_complete_y, 0), Quaternion.Euler(0, 0, 0));
        completeText.transform.SetParent(pop_back.transform, false);
        completeText.text = (Text_Data.PLAY_complete);

        // Replay wins replace the title with the taps or time solution message and move it 50
        // units lower.
        if (win_screen_type == 1 && taps_solution_text_complete == true)
        {
            completeText.text = (Text_Data.SOLUTIONS_tap_solution_complete);
            completeText.transform.localPosition = new Vector3(0, UI_layout.win_title_complete_y - 50, 0);
        }
        if (win_screen_type == 1 && taps_solution_text_complete == false)
        {
            completeText.text = (Text_Data.SOLUTIONS_time_solution_complete);
            completeText.transform.localPosition = new Vector3(0, UI_layout.win_title_complete_y - 50, 0);
        }
        
        completeText.characterSpacing = UI_layout.main_font_kerning;

        
        set_button_colour();
        completeText.color = Colours.PLAY_menu_colour_[button_colour_index];
        completeText.fontSize = UI_layout.fontsize_large_canvas;

        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            // Offline titles show the 1-based level number. Daily mode replaces it with its own
            // text, adds a next-challenge line and moves both titles.
            levelname.text = string.Empty + (ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1);

            if (DAILY_challenges.daily_challenge_gamemode == true)
            {
                levelname.text = (Text_Data.DAILY_complete_screenshot_text);
                completeText.color = Colours.UI_daily;

                TMPro.TextMeshProUGUI New_challenge = Instantiate(level_title, new Vector3(0, -200, 0), Quaternion.Euler(0, 0, 0));
                New_challenge.transform.SetParent(pop_back.transform, false);
                New_challenge.characterSpacing = UI_layout.main_font_kerning;
                New_challenge.fontSize = UI_layout.fontsize_medium_canvas;
                New_challenge.color = Colours.white;
                New_challenge.text = (Text_Data.DAILY_new_challenge_tomorrow);

                levelname.transform.localPosition = new Vector3(0, 310, 0);
                completeText.transform.localPosition = new Vector3(0, 245, 0);
            }
        }
        
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            completeText.color = Colours.UI_explore;
            levelname.text = (PlayerPrefs.GetString("ONLINE_LEVEL_NAME"));
        }

        if (GameManager.GAME_MODE == GameManager.GAMEMODE.LEVEL_EDITOR)
        {
            completeText.color = Colours.UI_explore;
            levelname.text = (SceneSingleton<LevelEditorLevelGenerator>.Instance.currentLevelName);
            // An editor level with an empty name falls back to the generic level word.
            if (SceneSingleton<LevelEditorLevelGenerator>.Instance.currentLevelName == string.Empty)
            {
                levelname.text = Text_Data.EDITOR_level_word;
            }
        }
    }

    private void create_coin_bonus(int x_pos, int y_pos, int coin_quantity)
    {
        if (pop_back)
        {
            GameObject winstar_instatiated = Instantiate(winCoinText, new Vector3(x_pos, y_pos, 0), Quaternion.Euler(0, 0, 0));
            winstar_instatiated.transform.SetParent(pop_back.transform, false);
            // The leading space leaves room for the coin image beside the number.
            winstar_instatiated.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = " " + coin_quantity; //as it has an image too
            winstar_instatiated.GetComponentInChildren<TMPro.TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
            winstar_instatiated.GetComponentInChildren<TMPro.TextMeshProUGUI>().fontSize = UI_layout.coins_canvas_font_size;
            if (DAILY_challenges.daily_challenge_gamemode == true)
            {
                winstar_instatiated.transform.localScale = new Vector3(0.7f, 0.7f, 1);
            }


            SceneSingleton<OneShotSoundEffectManager>.Instance.coin_bonus_sound();
        }
    }

    void set_button_colour()
    {
        button_colour_index = ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex;

    }


    
    //level ratings - number like and rate colour easily achieved with like_button type randomness

    public void like_button_pressed(int like_addition, int add_to_GS_rate)
    {
        // Adds like_addition to the stored rating for display only; PlayerPrefs keeps the old
        // value. add_to_GS_rate is sent to GameSparks.
        temp_int = Convert.ToInt32((PlayerPrefs.GetString("ONLINE_LEVEL_RATING")));
        temp_int = temp_int + like_addition;
        online_rate_text.text = temp_int.ToString();


        //tells game sparks to record a rate of 1 star
        Singleton<GameSparksManager>.Instance.OnRatePressed(add_to_GS_rate, OnRateResponseReceived, OnRateResponseFailed);

        //event
        Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.EXPLORE_rate_level);
    }


    void FixedUpdate()
    {

        // A beat counts only when the segment value changes and the new value modulo 4 is 3, e.g.
        // a change from 6 to 7. Once set, the flag stays on until an exit path clears it.
        if (AUDIO_TIME_SETTER.active_audio_segment != previous_time_setter_count && AUDIO_TIME_SETTER.active_audio_segment % 4 == 3 && start_sequence == true)
        {
            win_screen_active = true;
        }
        previous_time_setter_count = AUDIO_TIME_SETTER.active_audio_segment;

        // The score sequence runs only in offline and online modes; editor wins never animate.
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE || GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            if (win_screen_active == true)
            {
                SCORE_SEQUENCE();
            }
        }



        //--timer delay on save image!!
        if (save_image_delayer == true)
        {
            timer_save_delay++;
            // Exactly 20 fixed steps after share_stuff, the screenshot file is loaded into a
            // texture; LoadImage resizes the 1x1 texture. It is then shared with lv_details.
            if (timer_save_delay == 20)
            {
                byte[] fileData;
                fileData = System.IO.File.ReadAllBytes(Application.persistentDataPath + "/Screenshot.jpg");
                screenshot_saved = new Texture2D(1, 1);
                screenshot_saved.LoadImage(fileData);
                NativeShare.ShareImageAndText(screenshot_saved, string.Empty, lv_details, string.Empty);


                save_image_delayer = false;
                timer_save_delay = 0;
            }
        }
    }
}
