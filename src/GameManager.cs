/*
 * Runs one level attempt from start to retry. Start builds the platforms for the current
 * GAME_MODE, then Reset clears shared static state, rebuilds the coins and hooks each coin's
 * collection callback. Coins are counted up through OnCoinSpawned events and counted as collected
 * through OnCoinCollected; when the two counts are equal the level is complete, with
 * daily-challenge rules on top. A player death starts a frame counter that Update advances until
 * it passes 60, then calls Reset(true) again. Many statics here and on other classes carry state
 * between these steps, and Reset restores them for each attempt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : SceneSingleton<GameManager> {

    /// <summary>
    /// Incremented once per OnCoinSpawned event and zeroed in Reset; OnCoinCollected compares it
    /// with coinsCollected to decide completion.
    /// </summary>
    private int coinsToCollect;
    private int coinsCollected;

    [SerializeField]
    private UnityEngine.UI.Image background;

    /// <summary>
    /// Set by OnPlayerDeath and cleared by Reset; while true, Update adds one to reset_timer each
    /// frame.
    /// </summary>
    public bool start_reset_timer;
    public int reset_timer;
    public static bool reduce_platform_scale;

    /// <summary>
    /// Static so other classes can read it; Reset clears it, and coin collection sets it once all
    /// coins, or a daily-challenge target, are reached.
    /// </summary>
    public static bool level_complete = false;

    [SerializeField]
    private GameObject offlineEndOfLevelUI;

    [SerializeField]
    private GameObject onlineEndOfLevelUI;

    [SerializeField]
    private GameObject levelEditorEndOfGameUI;

    /// <summary>
    /// Every instantiation site checks this for null first, so at most one end-of-level UI is
    /// created per GameManager, from whichever prefab the first caller picks.
    /// </summary>
    private GameObject preExistingEndLevelUI;


    /// <summary>
    /// Set true after the timed reset in Update; nothing here sets it back to false.
    /// </summary>
    public static bool reset_platforms = false;

    /// <summary>
    /// Chosen before the scene loads, for example by LevelEditor setting LEVEL_EDITOR, and read by
    /// GenerateLevel, Reset and OnPlayerDeath to pick a branch.
    /// </summary>
    public static GAMEMODE GAME_MODE;
    
    public enum GAMEMODE
    {
        OFFLINE,
        ONLINE,
        LEVEL_EDITOR
    }

    protected override void Awake()
    {
        base.Awake();

        // Listeners are added in Awake, before Start runs GenerateLevel and Reset, so any
        // coin-spawn events raised during that first setup are already counted.
        EventsManager.AddListener<OnCoinSpawned>(OnCoinSpawned);
        EventsManager.AddListener<OnPlayerDeath>(OnPlayerDeath);
        EventsManager.AddListener <EndCelebrationEvent>(OnEndCelebration);
    }

    // Use this for initialization
    void Start ()
    {
        // Platforms and the end-of-level UI are built first; Reset then adds the coins and
        // restores per-attempt state, counting this as the first level start.
        GenerateLevel();
        Reset(true);
        SceneSingleton<AUDIO_master_volume_controller>.Instance.change_game_vol(0);
        start_reset_timer = false;
        reset_timer = 0;

        Solution_Manager.solution_show_replay = false;

        Create_Main_Menu.play_button_active = true;

        if (DAILY_challenges.daily_challenge_gamemode)
            SceneSingleton<skip_level_controller>.Instance.hide_skip_button();

        
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Removing the same three listeners keeps the event system from calling into this
        // destroyed instance.
        EventsManager.RemoveListener<OnCoinSpawned>(OnCoinSpawned);
        EventsManager.RemoveListener<OnPlayerDeath>(OnPlayerDeath);
        EventsManager.RemoveListener<EndCelebrationEvent>(OnEndCelebration);
    }

    public void GenerateLevel()
    {
        if (GAME_MODE == GAMEMODE.OFFLINE)
        {
            // Game generates its own level.
            SceneSingleton<LevelGenerator>.Instance.GenerateLevelPlatformsOffline();

            // Show that the level is complete
            if (preExistingEndLevelUI == null)
                preExistingEndLevelUI = Instantiate(offlineEndOfLevelUI, transform.parent);


            if (!DAILY_challenges.daily_challenge_gamemode)
            {
                // Analytics event
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                // Both indices are zero-based and shown one-based, so world index 0 and level
                // index 4 give the label "1 - 5".
                parameters.Add("level_number", (ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex + 1) + " - " + (ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1));
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_level_started, parameters);
            }

        }

        else if (GAME_MODE == GAMEMODE.LEVEL_EDITOR)
        {
            // Uses a static level, created in level editor.
            SceneSingleton<LevelGenerator>.Instance.GenerateLevelEditorPlatforms();

            // Show End Of Game


            if (preExistingEndLevelUI == null)
                preExistingEndLevelUI = Instantiate(levelEditorEndOfGameUI, transform.parent);
   

            // Analytics event
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.EDITOR_play);
        }

        else if (GAME_MODE == GAMEMODE.ONLINE)
        {
            SceneSingleton<LevelGenerator>.Instance.GenerateLevelPlatformsOnline();

            if (preExistingEndLevelUI == null)
                preExistingEndLevelUI = Instantiate(onlineEndOfLevelUI, transform.parent);

            // Analytics event

            string page_name_from_current_submenu_index = "empty";

            // Menu indices 0 to 5 map to page names; any other index leaves the label as "empty".
            if ((Rotate_main_menus.current_sub_menu_index) == 0)
                page_name_from_current_submenu_index = "new";
            if ((Rotate_main_menus.current_sub_menu_index) == 1)
                page_name_from_current_submenu_index = "trending";
            if ((Rotate_main_menus.current_sub_menu_index) == 2)
                page_name_from_current_submenu_index = "best";
            if ((Rotate_main_menus.current_sub_menu_index) == 3)
                page_name_from_current_submenu_index = "random";
            if ((Rotate_main_menus.current_sub_menu_index) == 4)
                page_name_from_current_submenu_index = "search";
            if ((Rotate_main_menus.current_sub_menu_index) == 5)
                page_name_from_current_submenu_index = "my levels";


            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("page_name", page_name_from_current_submenu_index);
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.EXPLORE_level_started, parameters); 

            print("tried to load online level");

        }

        // The colour is looked up after the mode's generator has run, using
        // LevelGenerator.back_colour as the index, and the same index drives the overlay when a
        // Colours instance exists.
        Color temp_col= Colours.GAME_back_[LevelGenerator.back_colour];

        Color col = temp_col;
        background.color = col;
        if (Colours.Instance != null)
            Colours.Instance.change_overlay_index(LevelGenerator.back_colour);
    }

    /// <summary>
    /// Prepares a fresh attempt: counts a level start, clears per-attempt statics, raises
    /// OnSpeedEventFinished and ResetEvent, resets the level, pause, player and ability managers,
    /// then regenerates coins for GAME_MODE. startPreGame travels in the ResetEvent and also
    /// decides whether PreLevelManager is reset.
    /// </summary>
    public void Reset(bool startPreGame)
    {
        SceneSingleton<AUTO_POPUP_MANAGER>.Instance.auto_popup_start_of_level();
        ResourcesSingleton<SaveDataManager>.Instance.num_times_levels_started_add_one();

        // Incremented on every Reset, including the first one from Start, whatever the game mode.
        AUTO_POPUP_MANAGER.current_online_level_retries += 1;

        level_complete = false;

        // Clearing the flag is what stops Update from calling Reset again on the next frame.
        start_reset_timer = false;
        reset_timer = 0;

        Camera_Movements_2.ROTATION_ANGLE = 0;

        if(TUTORIALS.Instance != null)
            TUTORIALS.Instance.TUTORIAL_show_tap_screen();

        SceneSingleton<LevelGenerator>.Instance.set_start_marker_to_zero();

        SceneSingleton<LevelGenerator>.Instance.show_start_marker();

        // Recording starts only when none of the three solution replay or playback flags is set.
        if (!Solution_Manager.solution_show_replay && !Solution_Manager.solution_playback_taps
            && !Solution_Manager.solution_playback_time)
            SceneSingleton<Solution_Manager>.Instance.start_recording();

        DefaultYPhysicsHandler.y_scale_for_effects = 0;

        SpecialAbilityEvent.cell_index = -1;
        PlayerController.special_platform_type = CELL_ID.NONE;
        SpecialAbilityEvent.cell_id = CELL_ID.NONE;
        SpecialAbilityEvent.float_pulse_status =  0;
        BaseXPhysicsHandler.cell_coin_index = 0;

        LevelSchematicManager.rotation_of_level = 0;

        SceneSingleton<PlayerController>.Instance.reset_direction(); 

        SceneSingleton<PlayerController>.Instance.reset_solution_data();

        EventsManager.Raise(new OnSpeedEventFinished());

        EventsManager.Raise(new ResetEvent(startPreGame));

       

        // Counters are zeroed before the coins are generated below, so any spawn events raised
        // during generation count toward this attempt.
        coinsToCollect = 0;
        coinsCollected = 0;

        SceneSingleton<LevelSchematicManager>.Instance.ResetCurrentLevel();
        SceneSingleton<PauseManager>.Instance.Reset();
        SceneSingleton<PlayerController>.Instance.Reset(); 
        SceneSingleton<PhysicsAbilityManager>.Instance.Reset();


        


        SceneSingleton<player_particles>.Instance.reset_particles();


        // Coins come from the generator matching GAME_MODE; any mode other than OFFLINE and
        // LEVEL_EDITOR uses the online generator.
        Coin[] coins;
        // Create Coins
        if (GAME_MODE == GAMEMODE.OFFLINE)
        {
            coins = SceneSingleton<LevelGenerator>.Instance.GenerateLevelCoinsOffline();

            // Show that the level is complete
            if (preExistingEndLevelUI == null)
                preExistingEndLevelUI = Instantiate(offlineEndOfLevelUI, transform.parent);

        }
        else if (GAME_MODE == GAMEMODE.LEVEL_EDITOR)
        {
            coins = SceneSingleton<LevelGenerator>.Instance.GenerateLevelEditorCoins(); 
        }
        else
        {
            coins = SceneSingleton<LevelGenerator>.Instance.GenerateLevelCoinsOnline();
        }


        for (int i = 0; i < coins.Length; ++i)
        {
            // Each returned coin reports collection back through OnCoinCollected with its position
            // and index.
            coins[i].AddListener(OnCoinCollected);
        }

        // Start game 
        if (startPreGame)
        {
            SceneSingleton<PreLevelManager>.Instance.Reset();
        }

        SceneSingleton<skip_level_controller>.Instance.check_if_skip_should_be_visible();
        SceneSingleton<level_complete_analysis>.Instance.reset_level_analysis_live();

        System.GC.Collect();
    }

    private void OnCoinSpawned(OnCoinSpawned coinSpawnedEvent)
    {
        coinsToCollect++;
    }

    private void OnCoinCollected(Vector3 coinPos, int arrayIndex)
    {
        coinsCollected++;
        // Completion is exact equality: with three coins spawned, the third call makes
        // coinsCollected 3 and complete true; every OnCoinCollect event carries that flag.
        bool complete = (coinsCollected == coinsToCollect);
        
        EventsManager.Raise(new OnCoinCollect(coinPos, arrayIndex, complete));

        if (complete)
        {
            EventsManager.Raise(new OnAllCoinsCollected());
            level_complete = true;
            if(TUTORIALS.tutorial_active)
                POP_UP_generic.Instance.destroy_tutorial();

            
        }

        // Challenge types up to 2 complete on collecting all coins; type 3 completes once
        // coinsCollected reaches the challenge target, even if coins remain. The saved daily flag
        // is set only while it is still 0.
        if (DAILY_challenges.daily_challenge_gamemode)
        {
            if (DAILY_challenges.challenge_type <= 2)
            {
                if (complete)
                {
                    if(SaveDataManager.DAILY_challenge_complete == 0)
                        ResourcesSingleton<SaveDataManager>.Instance.daily_challenge_complete(1);

                    level_complete = true;
                }


            }

            if (coinsCollected >= SceneSingleton<DAILY_challenges>.Instance.get_target_coins() && DAILY_challenges.challenge_type == 3) // collect_coins_challenge
            {
                EventsManager.Raise(new OnAllCoinsCollected());

                if (SaveDataManager.DAILY_challenge_complete == 0)
                    ResourcesSingleton<SaveDataManager>.Instance.daily_challenge_complete(1);
                
                level_complete = true;
                SceneSingleton<player_particles>.Instance.end_of_level_fireworks();

                Vector3 playerPos = SceneSingleton<PlayerController>.Instance.GetPlayerGraphicPos();
                CoinAddedToTrackEvent.COIN_TYPE t = CoinAddedToTrackEvent.COIN_TYPE.FINAL;
                // The final track coin is placed at x and z zero, at the player graphic's current
                // height.
                EventsManager.Raise(new CoinAddedToTrackEvent(t, new Vector3(0, playerPos.y, 0)));
            }
        }
    }

    public int get_coins_collected()
    {
        return coinsCollected;
    }

    public int get_coin_quantity()
    {
        return coinsToCollect;
    }


    #region Level Ended
    /// <summary>
    /// Runs when the celebration finishes: broadcasts the mode and coins collected, stops the
    /// player, and creates the offline end-of-level UI only if no UI exists yet.
    /// </summary>
    private void OnEndCelebration(EndCelebrationEvent evt)
    {
        
        EventsManager.Raise(new OnLevelCompleteEvent(GAME_MODE, coinsCollected));
        OnLevelComplete();


        if (preExistingEndLevelUI == null)
            preExistingEndLevelUI = Instantiate(offlineEndOfLevelUI, transform.parent);

        
    }

    private void OnLevelComplete()
    {
        // Stop the player
        SceneSingleton<PlayerController>.Instance.enabled = false;
    }
    #endregion

    #region Level Failed
    // Level Failed
    public void OnPlayerDeath(OnPlayerDeath evt)
    {
        // A death does not reset at once; it starts the frame counter that Update uses to call
        // Reset after the wait.
        reduce_platform_scale = true;
        start_reset_timer = true;
        SceneSingleton<PlayerController>.Instance.move_player_offscreen();
        

        EventsManager.Raise(new mute_music());

        ResourcesSingleton<SaveDataManager>.Instance.player_died_add_one();
        
        // Each mode sends its own died analytics event; only offline play includes the world and
        // level label.
        if(GAME_MODE == GAMEMODE.OFFLINE)
        {
            // Analytics event
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("level_number", (ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex + 1) + " - " + (ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1));
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.PLAY_player_died, parameters);
        }

        if (GAME_MODE == GAMEMODE.ONLINE)
        {
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.EXPLORE_player_died);
        }

        if(GAME_MODE == GAMEMODE.LEVEL_EDITOR)
        {
            // Analytics event
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.EDITOR_player_died);
        }

    }
    #endregion

    // Update is called once per frame
    void Update ()
    {

        if(start_reset_timer)
        {
            // The counter is in frames, so the 61st frame after a death passes the > 60 test, and
            // the wait therefore depends on the frame rate.
            reset_timer++;

            // While waiting, the level's rotation rate is scaled by 0.9 each frame.
            SceneSingleton<LevelSchematicManager>.Instance.reduce_rotation_rate(0.9f);

            if (reset_timer > 60)
            {
                // Reset clears start_reset_timer, so this branch runs once per death.
                Reset(true);
                reset_platforms = true;
            }
        }

    
            // In a daily challenge the target text is refreshed every frame, whether or not a
            // reset is pending.
            if (DAILY_challenges.daily_challenge_gamemode)
            {
                PauseManager.Instance.in_game_text(SceneSingleton<DAILY_challenges>.Instance.get_level_target());
            }

    }


}
