/*
 * Builds and runs the pause overlay for a level. Awake builds the whole overlay once. It places a
 * background pop-up under pauseUI and copies TEXT_general into labels for the player's taps and
 * time against their targets, or a description in daily challenge mode. It adds exit, retry and
 * resume buttons through BUTTONS, plus two solution buttons that open a purchase pop-up or show
 * the solution, depending on saved ownership. It then hides pauseUI. Activate stores
 * Time.timeScale, sets it to 0, fills the labels, swaps the in-game pause button for the overlay
 * and raises PauseEvent(true). Deactivate undoes each of these steps. Retry, exit and the solution
 * actions reset or leave the level, and many steps are gated by tutorial flags and by offline,
 * online, level-editor or daily-challenge mode.
 */
using DG.Tweening;
using GameSparks;
using GameSparks.Api.Messages;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Manages the pausing of the game.
/// </summary>
public class PauseManager : SceneSingleton<PauseManager>
{
    /// <summary>
    /// Set in Awake and again at the start of each Activate, before the scale is forced to 0.
    /// Deactivate and OnDestroy write it back, so the game returns to whatever scale was running
    /// before the pause, not a fixed 1.
    /// </summary>
    float previousTimeScale;
    [SerializeField]
    GameObject inGamePauseUI;
    [SerializeField]
    GameObject pauseButton;
    public GameObject pauseUI; //actual game object itself
    [SerializeField]
    CanvasGroup fadeGroup;
    [SerializeField]
    CanvasGroup pauseIcon;

    public CanvasGroup level_number_canvas;
    [SerializeField]
    OpenScene openScene;

    public GameObject solution_text_canvas;

    /// <summary>
    /// All of these are created in Awake. The taps and time labels exist only outside daily
    /// challenge mode, and text_daily_description exists only inside it. The two *_complete labels
    /// are created only when the matching fill flag is 1, so the others stay null.
    /// </summary>
    TextMeshProUGUI text_paused, text_daily_description, text_time, text_time_target, text_time_bonus, text_taps, text_taps_target, text_taps_bonus, text_time_complete, text_taps_complete;

    /// <summary>
    /// Each is 1 when the saved data marks that goal as reached and 0 otherwise. Awake sets them,
    /// and the strikethrough helpers read them.
    /// </summary>
    int timeFill, tapsFill;


    /// <summary>
    /// Template that is cloned for every label this class creates.
    /// </summary>
    public TextMeshProUGUI TEXT_general; //for star empty - blank

    public GameObject background; //for main menu grey background

    /// <summary>
    /// Instance of background made in Awake. It is the parent of every overlay label and button,
    /// and its Scroll_pop_ups component performs the open and close animations.
    /// </summary>
    GameObject pop_back;

    public GameObject button_resume, button_retry, button_close;

    GameObject resume_button, retry_button, exit_button;

    public GameObject Button_GENERIC, Button_solution;

    public Sprite sprite_retry_button, sprite_back_button, sprite_resume_button, solution_locked, solution_unlocked;

    TextMeshProUGUI text_solution, text_solution_title;
    /// <summary>
    /// Whether the taps and time solutions are already owned for this level. The value comes from
    /// the offline save entry or the online solution lists, and it decides which variant of each
    /// solution button Awake builds.
    /// </summary>
    bool this_solution_taps, this_solution_time;

    /// <summary>
    /// Null in level-editor and daily-challenge modes, because Awake only creates them outside
    /// both.
    /// </summary>
    GameObject butt_taps_solution, butt_time_solution;

    float float_screen_width, float_screen_height, float_screen_centre_x, float_screen_centre_y;

    /// <summary>
    /// Initialize the pause menu stuff.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // Captured here as well as in Activate, so OnDestroy restores a sensible scale even if the
        // game was never paused.
        previousTimeScale = UnityEngine.Time.timeScale;
        // Paired with the RemoveListener in OnDestroy, so the handler is not left subscribed after
        // this object is gone.
        EventsManager.AddListener<OnAllCoinsCollected>(OnLevelComplete);

        if (UI_layout.aspect_ratio_vertical)
        {
            // A match value of 0 makes the CanvasScaler scale by width alone, which is used for
            // vertical layouts. The same adjustment is made for solution_text_canvas further down.
            pauseUI.GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
        }

        // Negated when the title is placed, so "paused" sits at local y +280.
        int y_offset_text = -280;

        //actual canvas created here
        pop_back = Instantiate(background, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
        // With worldPositionStays set to false, the instance keeps its local origin inside pauseUI
        // and does not keep a world position.
        pop_back.transform.SetParent(pauseUI.transform, false);
        // The pop-up is built in its open state. The closing comment before
        // pauseUI.SetActive(false) explains why.
        pop_back.GetComponent<Scroll_pop_ups>().set_up_OPEN(1, false);

        // Score columns are built only outside daily challenge mode. Taps labels are right-aligned
        // and time labels left-aligned, because Awake later places them mirrored about x = 0.
        if (DAILY_challenges.daily_challenge_gamemode == false)
        { 
            text_taps = Instantiate(TEXT_general, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            text_taps.transform.SetParent(pop_back.transform, false);
            text_taps.fontSize = UI_layout.best_font_size;
            text_taps.characterSpacing = UI_layout.main_font_kerning;
            text_taps.color = Colours.white;
            text_taps.alignment = TextAlignmentOptions.Right;

            text_taps_target = Instantiate(TEXT_general, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            text_taps_target.transform.SetParent(pop_back.transform, false);
            text_taps_target.fontSize = UI_layout.target_font_size;
            text_taps_target.characterSpacing = UI_layout.main_font_kerning;
            text_taps_target.alignment = TextAlignmentOptions.Right;

            text_taps_bonus = Instantiate(TEXT_general, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            text_taps_bonus.transform.SetParent(pop_back.transform, false);
            text_taps_bonus.fontSize = UI_layout.target_font_size;
            text_taps_bonus.characterSpacing = UI_layout.main_font_kerning;
            text_taps_bonus.alignment = TextAlignmentOptions.Right;
            // The bonus labels hold fixed captions, while the target labels are filled with
            // numbers on each Activate.
            text_taps_bonus.text = Text_Data.PLAY_tap_target;

            text_time = Instantiate(TEXT_general, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            text_time.transform.SetParent(pop_back.transform, false);
            text_time.fontSize = UI_layout.best_font_size;
            text_time.characterSpacing = UI_layout.main_font_kerning;
            text_time.color = Colours.white;
            text_time.alignment = TextAlignmentOptions.Left;

            text_time_target = Instantiate(TEXT_general, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            text_time_target.transform.SetParent(pop_back.transform, false);
            text_time_target.fontSize = UI_layout.target_font_size;
            text_time_target.characterSpacing = UI_layout.main_font_kerning;
            text_time_target.alignment = TextAlignmentOptions.Left;

            text_time_bonus = Instantiate(TEXT_general, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            text_time_bonus.transform.SetParent(pop_back.transform, false);
            text_time_bonus.fontSize = UI_layout.target_font_size;
            text_time_bonus.characterSpacing = UI_layout.main_font_kerning;
            text_time_bonus.alignment = TextAlignmentOptions.Left;
            text_time_bonus.text = Text_Data.PLAY_time_target;
        }

            // The title is created in every mode, unlike the score columns and the daily
            // description.
            text_paused = Instantiate(TEXT_general, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            text_paused.transform.SetParent(pop_back.transform, false);
            text_paused.text = Text_Data.PLAY_paused;
            text_paused.fontSize = UI_layout.fontsize_large_canvas;
            text_paused.characterSpacing = UI_layout.main_font_kerning;
            text_paused.transform.localPosition = new Vector3(0f, -y_offset_text, 0f);
            text_paused.color = Colours.white;


        if (DAILY_challenges.daily_challenge_gamemode)
        {
            // In daily mode a description from DAILY_challenges replaces the score columns.
            text_daily_description = Instantiate(TEXT_general, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            text_daily_description.transform.SetParent(pop_back.transform, false);
            text_daily_description.text = DAILY_challenges.Instance.get_level_description();
            text_daily_description.fontSize = UI_layout.fontsize_medium_large_canvas;
            text_daily_description.characterSpacing = UI_layout.main_font_kerning;
            text_daily_description.color = Colours.white;
        }

        // The in-game pause button stays hidden after Awake until Reset or OnFadeOutComplete shows
        // it again.
        pauseButton.SetActive(false);

        //BUTTONS//
        exit_button = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(6, 1, 1, 3, 5, false, pop_back);
        // The click listener is attached to the first Button found under the created object, since
        // the Button may sit on a child.
        exit_button.GetComponentInChildren<Button>().onClick.AddListener(delegate { OnBackPressed(); });

        GameObject button_retry = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(6, 9, 1, 1, 5, false, pop_back);
        button_retry.GetComponentInChildren<Button>().onClick.AddListener(delegate { OnRetryPressed(); });

        resume_button = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(6, 10, 1, 2, 5, false, pop_back);
        resume_button.GetComponentInChildren<Button>().onClick.AddListener(delegate { Resume(); });

        // Solution buttons exist only outside the level editor and outside daily challenges. Other
        // methods that touch butt_taps_solution or butt_time_solution depend on this.
        if ((GameManager.GAME_MODE != GameManager.GAMEMODE.LEVEL_EDITOR) && (DAILY_challenges.daily_challenge_gamemode == false))
        { 
            // Offline ownership comes from the save entry for the current world and level, and
            // online ownership from SaveDataManager's lists. In any other mode both flags keep
            // their default of false, so the purchase variant is built.
            if ((GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE))
            {
                this_solution_taps = SaveDataManager.Instance.GetEntryFromWorldAndLevel(SaveDataManager.Instance.currentWorldIndex, SaveDataManager.Instance.currentLvlIndex).tapsSolution;
            }

            if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                this_solution_taps = SaveDataManager.Instance.check_tap_solution_list();
            }


            if ((GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE))
            {
                this_solution_time = SaveDataManager.Instance.GetEntryFromWorldAndLevel(SaveDataManager.Instance.currentWorldIndex, SaveDataManager.Instance.currentLvlIndex).timeSolution;
            }

            if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                this_solution_time = SaveDataManager.Instance.check_time_solution_list();
            }

            if (this_solution_taps == false)
            {
                // If the taps solution is not owned, clicking opens a purchase confirmation priced
                // at RemoteVariables.SOLUTIONS_COST. Taps passes 1 as the second argument and time
                // passes 2, the same numbering that update_solution_sprites_and_functionality
                // uses.
                butt_taps_solution = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(1, 13, 7, 1, 6, true, pop_back);
                butt_taps_solution.GetComponentInChildren<Button>().onClick.AddListener(delegate { SceneSingleton<POP_UP_generic>.Instance.create_confirm_purchase_popup(10, 1, 0, RemoteVariables.SOLUTIONS_COST, 0, this.transform.position.x, this.transform.position.y); });
            }
            else
            {
                // If it is owned, the button shows the taps solution directly.
                butt_taps_solution = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(1, 14, 7, 1, 6, true, pop_back);
                butt_taps_solution.GetComponentInChildren<Button>().onClick.AddListener(delegate { show_solution_taps(); });
            }

            if (this_solution_time == false)
            {
                butt_time_solution = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(1, 13, 7, 2, 6, true, pop_back);
                // The time purchase pop-up is blocked while the taps-solution tutorial is active,
                // but the taps purchase button at 181 is not blocked.
                butt_time_solution.GetComponentInChildren<Button>().onClick.AddListener(delegate { if (TUTORIALS.tutorial_taps_solution_active == false) { SceneSingleton<POP_UP_generic>.Instance.create_confirm_purchase_popup(10, 2, 0, RemoteVariables.SOLUTIONS_COST, 0, this.transform.position.x, this.transform.position.y); } });
            }
            else
            {
                butt_time_solution = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(1, 14, 7, 2, 6, true, pop_back);
                butt_time_solution.GetComponentInChildren<Button>().onClick.AddListener(delegate { show_solution_time(); });
            }
        }

        if (DAILY_challenges.daily_challenge_gamemode == false)
        {
            if ((GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE))
            {
                // Offline fill flags come from the current level's saved entry.
                IndividualSaveDataEntry data = SaveDataManager.Instance.GetDataForCurrentLevel();

                timeFill = (data.timeComplete == true) ? 1 : 0;
                tapsFill = (data.tapsComplete == true) ? 1 : 0;
            }

            if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                // Online fill flags come only from levels that were played before. If
                // current_online_id is not in online_levels_played, IndexOf returns -1 and both
                // flags stay 0.
                int i = SaveDataManager.online_levels_played.IndexOf(SaveDataManager.Instance.current_online_id);

                if (i >= 0)
                {
                    Online_level_data_class online_data1 = SaveDataManager.Instance.get_online_level_data(i);

                    tapsFill = (online_data1.taps_complete == true) ? 1 : 0;
                    timeFill = (online_data1.time_complete == true) ? 1 : 0;
                }
            }

            // Must run after the fill flags are set and after the target labels exist, because it
            // restyles text_taps_target and text_time_target.
            strikethrough_text_taps();
            strikethrough_text_time();

            // Taps labels sit at -pause_text_x and time labels at +pause_text_x. Each side has a
            // current value at y 120, and the bonus and target rows use the win layout heights
            // shifted up by 100.
            text_taps.transform.localPosition = new Vector3(-UI_layout.pause_text_x, 120f, 0f);
            text_taps_bonus.transform.localPosition = new Vector3(-UI_layout.pause_text_x, UI_layout.win_perfect_text_y + 100f, 0f);
            text_taps_target.transform.localPosition = new Vector3(-UI_layout.pause_text_x, UI_layout.win_target_number_y + 100f, 0f);

            text_time.transform.localPosition = new Vector3(UI_layout.pause_text_x, 120f, 0f);
            text_time_bonus.transform.localPosition = new Vector3(UI_layout.pause_text_x, UI_layout.win_perfect_text_y + 100f, 0f);
            text_time_target.transform.localPosition = new Vector3(UI_layout.pause_text_x, UI_layout.win_target_number_y + 100f, 0f);
        }



        // Parented to solution_text_canvas rather than pop_back. Its visibility is switched
        // through the enabled flag by in_game_text, show_solution_text and hide_solution_text.
        // With SetParent(false), the local y is 455, and the title is 40 units above it at 495.
        text_solution = Instantiate(TEXT_general, new Vector3(0, 455, 0), Quaternion.Euler(0, 0, 0));
        text_solution.transform.SetParent(solution_text_canvas.transform, false);
        text_solution.fontSize = UI_layout.fontsize_medium_canvas;
        text_solution.characterSpacing = UI_layout.main_font_kerning;
        text_solution.color = Colours.pure_white;
        text_solution.enabled = false;

        text_solution_title = Instantiate(TEXT_general, new Vector3(0, 495, 0), Quaternion.Euler(0, 0, 0));
        text_solution_title.transform.SetParent(solution_text_canvas.transform, false);
        text_solution_title.fontSize = UI_layout.fontsize_large_canvas;
        text_solution_title.characterSpacing = UI_layout.main_font_kerning;
        text_solution_title.color = Colours.pure_white;
        text_solution_title.enabled = false;

        if (UI_layout.aspect_ratio_vertical)
        {
            solution_text_canvas.GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
        }

        // The overlay is built open, so its buttons are found; the level starts with it closed (Reset needs it so).
        pauseUI.SetActive(false);
    }

    /// <summary>
    /// When the scene is destroyed, ensure the time scale is returned to normal.
    /// </summary>
    protected override void OnDestroy()
    {
        // Keeps the game from staying frozen at scale 0 when the scene is destroyed while paused.
        UnityEngine.Time.timeScale = previousTimeScale;
        EventsManager.RemoveListener<OnAllCoinsCollected>(OnLevelComplete);
        base.OnDestroy();
    }

    /// <summary>
    /// When the level is completed, remove the ability to pause the game.
    /// This is an extra security measure for when you complete the game while using the
    /// in game pause button.
    /// </summary>
    /// <param name="evt">An OnAllCoinsCollected event</param>
    private void OnLevelComplete(OnAllCoinsCollected evt)
    {
        // Removes every way to pause, and the skip button, once all coins are collected.
        inGamePauseUI.SetActive(false);
        pauseButton.SetActive(false);
        SceneSingleton<skip_level_controller>.Instance.hide_skip_button();
    }

    /// <summary>
    /// Activate the pause menu overlay.
    /// </summary>
    public void Activate()
    {
        // Pausing is ignored while the taps-solution tutorial is at step 22. show_solution_taps
        // moves the tutorial to that step, so the overlay cannot reopen at that point.
        if (TUTORIALS.tutorial_taps_solution_index != 22)
        {
            // Plays the pop-up's opening fade each time the overlay is shown.
            pop_back.GetComponent<Scroll_pop_ups>().open_with_fade_in();

            if (((GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)) && DAILY_challenges.daily_challenge_gamemode == false)
            {
                // Offline target and bonus labels take the colour of the current world, indexed by
                // currentWorldIndex, and are recoloured on every opening.
                text_time_target.color = Colours.PLAY_menu_colour_[SaveDataManager.Instance.currentWorldIndex];
                text_taps_target.color = Colours.PLAY_menu_colour_[SaveDataManager.Instance.currentWorldIndex];

                text_time_bonus.color = Colours.PLAY_menu_colour_[SaveDataManager.Instance.currentWorldIndex];
                text_taps_bonus.color = Colours.PLAY_menu_colour_[SaveDataManager.Instance.currentWorldIndex];
            }

            if ((GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE) || ((GameManager.GAME_MODE == GameManager.GAMEMODE.LEVEL_EDITOR)))
            {
                if (DAILY_challenges.daily_challenge_gamemode == false)
                {
                    // Online and level-editor levels use the shared UI_explore colour instead. In
                    // daily mode the labels do not exist, so no colour is set.
                    text_time_target.color = Colours.UI_explore;
                    text_taps_target.color = Colours.UI_explore;

                    text_time_bonus.color = Colours.UI_explore;
                    text_taps_bonus.color = Colours.UI_explore;
                }
            }

            // The order matters. The current scale is stored before it is forced to 0, so
            // Deactivate can restore it.
            previousTimeScale = UnityEngine.Time.timeScale;
            UnityEngine.Time.timeScale = 0f;

            if (DAILY_challenges.daily_challenge_gamemode == false)
            {
                // The timer is split into minutes, seconds and hundredths, and the hundredths are
                // passed in the milliseconds slot. For example, a Timer of 75.25 gives 1 minute,
                // 15 seconds and 25, which is shown as "01:15:25".
                TimeSpan timeSpan = new TimeSpan(0, 0, Mathf.FloorToInt(ScoreManager.Instance.Timer / 60), Mathf.FloorToInt(ScoreManager.Instance.Timer % 60), (int)(ScoreManager.Instance.Timer % 1f * 100));
                text_time.text = String.Format("{0:00}:{1:00}:{2:00}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);

                float target_move_time = LevelGenerator.current_time_target;
                // Same split as the timer, but the hundredths are rounded up with CeilToInt. For
                // example, a target of 12.341 shows as "00:12:35", never below the true target.
                TimeSpan targetSpan = new TimeSpan(0, 0, Mathf.FloorToInt(target_move_time / 60), Mathf.FloorToInt(target_move_time % 60), Mathf.CeilToInt(target_move_time % 1f * 100));
                text_time_target.text = string.Empty + String.Format("{0:00}:{1:00}:{2:00}", targetSpan.Minutes, targetSpan.Seconds, targetSpan.Milliseconds);

                int taps_complete = LevelGenerator.current_taps_target;
                // The singular word is used only for a count of exactly 1, so 0 taps reads as
                // plural.
                if (taps_complete != 1)
                { text_taps_target.text = taps_complete.ToString() + " " + Text_Data.PLAY_taps; }
                else
                {
                    text_taps_target.text = taps_complete.ToString() + " " + Text_Data.PLAY_tap;
                }

                if (ScoreManager.Instance.TapsCompleted != 1)
                { text_taps.text = ScoreManager.Instance.TapsCompleted.ToString() + " " + Text_Data.PLAY_taps; }
                else
                {
                    text_taps.text = ScoreManager.Instance.TapsCompleted.ToString() + " " + Text_Data.PLAY_tap;
                }
            }

            // Swaps the in-game pause controls and skip button for the overlay.
            inGamePauseUI.SetActive(false);
            hide_pause_button();
            pauseUI.SetActive(true);
            SceneSingleton<skip_level_controller>.Instance.hide_skip_button();

            // Other systems listen for PauseEvent. The matching false event is raised in
            // Deactivate.
            EventsManager.Raise(new PauseEvent(true));

            SceneSingleton<AUDIO_TIME_SETTER>.Instance.pause_audio_timer(true);

            // Tutorial hooks. Create-tutorial step 4 and taps-solution step 1 are each advanced
            // when the player pauses.
            if (TUTORIALS.tutorial_create_index == 4)
            {
                SceneSingleton<TUTORIALS>.Instance.TUTORIAL_CREATE(4);
            }

            if (TUTORIALS.tutorial_taps_solution_index == 1)
            {
                SceneSingleton<TUTORIALS>.Instance.TUTORIAL_TAPS_SOLUTIONS(21);
            }
        }
    }


    /// <summary>
    /// Resume the game after pausing.
    /// </summary>
    public void Resume()
    {
        // Does nothing during create-tutorial step 5 or while the taps-solution tutorial is
        // active. The time scale stays at 0 here and is only restored in Deactivate.
        if ((TUTORIALS.tutorial_create_index != 5) && (TUTORIALS.tutorial_taps_solution_active == false))
        { 
            pop_back.GetComponent<Scroll_pop_ups>().hide_pop_up_pause();
            // Starts the pop-up's close transition. The 14 is passed through to Scroll_pop_ups as
            // it stands.
            pop_back.GetComponent<Scroll_pop_ups>().start_close_transition(14);
            SceneSingleton<AUDIO_UI_play_controller>.Instance.play_button_click(1);
        }
    }

    /// <summary>
    /// Restores the time scale and audio and brings back the in game pause UI.
    /// </summary>
    public void Deactivate()
    {
        // Mirrors Activate in reverse. The scale is restored, PauseEvent(false) is raised, the
        // audio timer resumes, and then the UI swap is undone.
        UnityEngine.Time.timeScale = previousTimeScale;

        EventsManager.Raise(new PauseEvent(false));

        SceneSingleton<AUDIO_TIME_SETTER>.Instance.pause_audio_timer(false);

        OnFadeOutComplete();
    }

    /// <summary>
    /// When the Pause Menu is done, activate the in game pause menu.
    /// </summary>
    private void OnFadeOutComplete()
    {
        // Shows the in-game pause controls and skip button again and hides the overlay.
        inGamePauseUI.SetActive(true);
        unhide_pause_button();
        pauseUI.SetActive(false);
        SceneSingleton<skip_level_controller>.Instance.unhide_skip_button();
    }

    public void hide_pause_button()
    {
        pauseButton.SetActive(false);
    }

    public void unhide_pause_button()
    {
        pauseButton.SetActive(true);
    }

    /// <summary>
    /// Reuses the solution label for any message, with a larger font. The title is not shown here.
    /// </summary>
    public void in_game_text(string text)
    {
        text_solution.enabled = true;
        text_solution.text = text;
        text_solution.fontSize = UI_layout.fontsize_medium_large_canvas;
    }

    /// <summary>
    /// Type 1 selects the taps caption, 2 the time caption and 3 the combined caption. Any other
    /// value leaves the previous text visible. The font size set by in_game_text is not reset here.
    /// </summary>
    public void show_solution_text(int type)
    {
        text_solution.enabled = true;
        if (type == 1)
        {
            text_solution.text = Text_Data.SOLUTIONS_taps;
        }
        if (type == 2)
        {
            text_solution.text = Text_Data.SOLUTIONS_time;
        }

        if (type == 3)
        {
            text_solution.text = Text_Data.SOLUTIONS_taps_and_time;
        }

        text_solution_title.enabled = true;
        text_solution_title.text = Text_Data.PLAY_solution;
    }

    public void hide_solution_text()
    {
        // In daily mode this does nothing, so text shown with in_game_text stays visible there.
        if (DAILY_challenges.daily_challenge_gamemode == false)
        { 
            text_solution.enabled = false;
            text_solution_title.enabled = false;
        }
    }

    /// <summary>
    /// Called once a solution is owned. Type 1 changes the taps button and type 2 the time button:
    /// the first child's Image gets sprite_resume_button, and the click action becomes showing the
    /// solution instead of buying it.
    /// </summary>
    public void update_solution_sprites_and_functionality(int type)
    {
        if (type == 1)
        {
            butt_taps_solution.transform.GetChild(0).GetComponent<Image>().sprite = sprite_resume_button;
            // RemoveAllListeners clears the listeners added at runtime, including the purchase
            // delegate, so one click does not both buy and show.
            butt_taps_solution.GetComponent<Button>().onClick.RemoveAllListeners();
            butt_taps_solution.GetComponent<Button>().onClick.AddListener(delegate { show_solution_taps(); });
        }

        if (type == 2)
        {
            butt_time_solution.transform.GetChild(0).GetComponent<Image>().sprite = sprite_resume_button;
            butt_time_solution.GetComponent<Button>().onClick.RemoveAllListeners();
            butt_time_solution.GetComponent<Button>().onClick.AddListener(delegate { show_solution_time(); });
        }
    }

    public void hide_solutions()
    {
        // Only the taps button is tested, because Awake always creates both buttons together. In
        // modes where they are null, Unity's object test is false and nothing happens.
        if (butt_taps_solution)
        {
            butt_taps_solution.SetActive(false);
            butt_time_solution.SetActive(false);
        }
    }

    /// <summary>
    /// When user presses the restart level button.
    /// </summary>
    public void OnRetryPressed()
    {
        // Retry follows the same tutorial guard as Resume.
        print("PAUSRE RETRY PRESSED");

        if ((TUTORIALS.tutorial_create_index != 5) && (TUTORIALS.tutorial_taps_solution_active == false))
        {
            pop_back.GetComponent<Scroll_pop_ups>().hide_pop_up_pause();
            pop_back.GetComponent<Scroll_pop_ups>().start_close_transition(14);

            // The solution display is cleared before the level restarts. In the level editor,
            // recording starts again.
            Solution_Manager.Instance.solution_states_inactive();

            if (GameManager.GAME_MODE == GameManager.GAMEMODE.LEVEL_EDITOR)
            {
                Solution_Manager.Instance.start_recording();
            }

            // The elapsed timer is added to the total play time before GameManager.Reset runs.
            SaveDataManager.Instance.update_time_played_in_total(ScoreManager.Instance.Timer);

            SceneSingleton<GameManager>.Instance.Reset(true);
            GameManager.reset_platforms = true;
            SceneSingleton<TUTORIALS>.Instance.TUTORIAL_show_tap_screen();

            if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
            {
                Dictionary<string, string> event_dic_02 = new Dictionary<string, string>();
                // Analytics labels use 1-based numbers. For example, world index 0 and level index
                // 4 are sent as "1 - 5".
                event_dic_02.Add("level_number", ((SaveDataManager.Instance.currentWorldIndex + 1).ToString() + " - " + (SaveDataManager.Instance.currentLvlIndex + 1).ToString()));
                AnalyticsManager.Instance.SendEvent(ANALYTIC_ID.PAUSE_play_retryed, event_dic_02);
            }

            // Retrying is one of the points where adverts may be shown.
            SceneSingleton<adverts>.Instance.check_if_time_for_ads();
        }
    }

    /// <summary>
    /// Forcefully resetting the state of the menu to not appear.
    /// Disables the pause menu UI and reenables the UI button.
    /// </summary>
    public void Reset()
    {
        // The in-game controls are restored only when the overlay is closed, so the pause button
        // never appears on top of an open overlay. This is why Awake ends with pauseUI hidden.
        if (!pauseUI.activeSelf)
        {
            inGamePauseUI.SetActive(true);
            pauseButton.SetActive(true);
            SceneSingleton<skip_level_controller>.Instance.unhide_skip_button();
        }
    }


    public void OnShareScreenshot() {}

    /// <summary>
    /// When the user presses Exit in the pause menu, fade to black and exit out of the game, back to the main menu.
    /// </summary>
    public void OnBackPressed()
    {

        // The currency display is shown before the tutorial guard, so it appears even when the
        // exit is blocked.
        if (GameManager.GAME_MODE != GameManager.GAMEMODE.LEVEL_EDITOR)
        { SceneSingleton<currency_alpha>.Instance.show_currency_coins(); }

        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            // Likes are shown online unless menu_type is 7.
            if (Create_Main_Menu.menu_type != 7)
            { SceneSingleton<currency_alpha>.Instance.show_currency_likes(); }
        }

        if (TUTORIALS.tutorial_taps_solution_active == false)
        {
            SceneSingleton<AUTO_POPUP_MANAGER>.Instance.reset_online_retries();

            SaveDataManager.Instance.update_time_played_in_total(ScoreManager.Instance.Timer);

            // Normal levels, and daily challenges played in the level editor, use transition (2,
            // 1). Daily challenges outside the editor use (1, 1) and set the main menu's active
            // camera to 1.
            if ((DAILY_challenges.daily_challenge_gamemode == false) || ((GameManager.GAME_MODE == GameManager.GAMEMODE.LEVEL_EDITOR) && (DAILY_challenges.daily_challenge_gamemode == true)))
            {
                SceneSingleton<Transition_Manager>.Instance.transition_started(2, 1);
            }

            if ((DAILY_challenges.daily_challenge_gamemode == true) && ((GameManager.GAME_MODE != GameManager.GAMEMODE.LEVEL_EDITOR)))
            {
                SceneSingleton<Transition_Manager>.Instance.transition_started(1, 1);
                Create_Main_Menu.active_camera = 1;
            }

            Solution_Manager.Instance.solution_states_inactive();

            SceneSingleton<AUDIO_master_volume_controller>.Instance.change_background_vol(AUDIO_master_volume_controller.background_drone_volume_menu);
            // The menu background volume is restored and the game volume is set to -80 as the
            // level is left.
            SceneSingleton<AUDIO_master_volume_controller>.Instance.change_game_vol(-80);

            if ((GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE) || (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE))
            {
                // Outside menu type 1, the menu paddle is marked for destruction and rebuilt
                // before the menu opens.
                if (Create_Main_Menu.menu_type != 1)
                {
                    Create_Main_Menu.destroy_current_paddle = true;
                    // creating new paddle here as don't want it to be visible before opening main menu....
                    SceneSingleton<Create_Main_Menu>.Instance.refresh_this_paddle();
                }
            }

            SceneSingleton<Screen_capture>.Instance.clear_data_when_leaving_level();
            SceneSingleton<TUTORIALS>.Instance.TUTORIAL_hide_tap_screen();

            if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
            {
                Dictionary<string, string> event_dic_01 = new Dictionary<string, string>();
                event_dic_01.Add("level_number", ((SaveDataManager.Instance.currentWorldIndex + 1).ToString() + " - " + (SaveDataManager.Instance.currentLvlIndex + 1).ToString()));
                AnalyticsManager.Instance.SendEvent(ANALYTIC_ID.PAUSE_play_exit, event_dic_01);
            }


            SceneSingleton<adverts>.Instance.check_if_time_for_ads();
            SceneSingleton<game_mask_fadeout>.Instance.fade_in(3);

            if (TUTORIALS.tutorial_create_index == 5)
            {
                SceneSingleton<TUTORIALS>.Instance.TUTORIAL_CREATE(5);
            }
        }

        // Cleared on every exit press, even when the tutorial guard above blocked the rest of the
        // exit.
        DAILY_challenges.daily_challenge_gamemode = false;
    }

    /// <summary>
    /// Ensures only one set of coins is shown at a time.
    /// </summary>
    public void show_solution_time()
    {
        print("DID THIS SHOW SOLUTION FUNCTION TIME");

        // The order of steps is the same as in show_solution_taps: reveal the solution, restart
        // the level, then Deactivate, which unpauses and restores the in-game controls. When
        // same_solutions is set, the combined taps-and-time solution is shown afterwards.
        if (TUTORIALS.tutorial_taps_solution_active == false)
        {
            Solution_Manager.Instance.show_time_solution();

            SceneSingleton<GameManager>.Instance.Reset(true);
            GameManager.reset_platforms = true;
            Deactivate();

            if (LevelGenerator.same_solutions)
            {
                Solution_Manager.Instance.show_taps_and_time_solution();
            }
        }
    }

    /// <summary>
    /// Ensures only one set of coins is shown at a time.
    /// </summary>
    public void show_solution_taps()
    {
        // Unlike the time version, this runs even during the taps-solution tutorial. At tutorial
        // step 2 it advances the tutorial to step 22, which blocks Activate.
        print("DID THIS SHOW SOLUTION FUNCTION TAPS");
        Solution_Manager.Instance.show_taps_solution();
        SceneSingleton<GameManager>.Instance.Reset(true);
        GameManager.reset_platforms = true;
        Deactivate();

        if (LevelGenerator.same_solutions)
        {
            Solution_Manager.Instance.show_taps_and_time_solution();
        }

        if (TUTORIALS.tutorial_taps_solution_active == true)
        {
            if (TUTORIALS.tutorial_taps_solution_index == 2)
            {
                SceneSingleton<TUTORIALS>.Instance.TUTORIAL_TAPS_SOLUTIONS(22);
            }
        }
    }

    /// <summary>
    /// Shows or hides only the pause button, leaving the rest of the in-game pause UI alone.
    /// </summary>
    public void toggle_pause_button_for_replay(bool pause_button_visible)
    {
        pauseButton.SetActive(pause_button_visible);
    }

    #region helper_functions
    /// <summary>
    /// When the taps goal is reached, the target is struck through and a "complete" label is added
    /// at -win_target_number_x, y -130. This is called only from Awake, so at most one such label
    /// exists.
    /// </summary>
    private void strikethrough_text_taps()
    {
        if (tapsFill == 1)
        {
            text_taps_target.fontStyle = (TMPro.FontStyles.Strikethrough);
            text_taps_complete = Instantiate(TEXT_general, new Vector3(-UI_layout.win_target_number_x, -130, 0), Quaternion.Euler(0, 0, 0));
            text_taps_complete.transform.SetParent(pop_back.transform, false);
            text_taps_complete.fontSize = UI_layout.best_font_size;
            text_taps_complete.alignment = TextAlignmentOptions.Right;
            text_taps_complete.characterSpacing = UI_layout.main_font_kerning;
            text_taps_complete.text = Text_Data.PLAY_complete;
            text_taps_complete.color = Colours.white;
        }
    }

    /// <summary>
    /// Mirror of the taps helper. It is placed at +win_target_number_x and left-aligned to match
    /// the time column.
    /// </summary>
    private void strikethrough_text_time()
    {
        if (timeFill == 1)
        {
            text_time_target.fontStyle = (TMPro.FontStyles.Strikethrough);
            text_time_complete = Instantiate(TEXT_general, new Vector3(UI_layout.win_target_number_x, -130, 0), Quaternion.Euler(0, 0, 0));
            text_time_complete.transform.SetParent(pop_back.transform, false);
            text_time_complete.fontSize = UI_layout.best_font_size;
            text_time_complete.alignment = TextAlignmentOptions.Left;
            text_time_complete.characterSpacing = UI_layout.main_font_kerning;
            text_time_complete.text = Text_Data.PLAY_complete;
            text_time_complete.color = Colours.white;
        }
    }
    #endregion
}
