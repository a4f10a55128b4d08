/*
 * Builds the game scene's objects in code and wires them together by assigning component fields,
 * either directly or through Set by field name. BuildGame creates the world under one "Game" root:
 * the level, the start markers, the player with its six physics handlers, the managers and the
 * pooled effects. It also builds the game camera and a separate UI canvas, then calls
 * BuildGameAudio with that root to add the music and sound objects under it. Buttons are created
 * before the managers that own them, so each controller can receive its button and the button's
 * onClick can be pointed at that controller's method.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

// The game scene (build index 1), opened additively from the wheel menu: the level ring, the player and its physics
// handlers, the level managers, the music sequencers, the game camera and the in-game UI (pause menu, skip button,
// celebration end button, screenshot titles, the fade mask). The results screen (Win_Menu_Manager_2) and the
// menu-wide singletons (Colours, BUTTONS, POP_UP_generic, TUTORIALS, Solution_Manager, ...) live in the menu scene.
public static partial class Scenes
{
    static void BuildGame()
    {
        // World objects are parented under this root: the level, the markers, the player, the
        // managers, the pooled effects and the audio. The camera and the UI canvas are separate
        // roots.
        Transform game = Make("Game", null, false).transform;

        // The ring: cells and coins are parented here and turned with it.
        LevelSchematicManager level = Make<LevelSchematicManager>("Level", game);
        // Kept as its own parent and later handed to LevelGenerator as marker_parent, so start
        // markers gather here rather than under the level.
        Transform markers = Make("Start Marker Parent", game, false).transform;

        // The player and its handlers; every handler tracks the player's transform.
        GameObject player = Make("Player", game, false);
        // The sprite sits on a child transform that PlayerController gets as playerGraphic, apart
        // from the player transform the physics handlers track.
        Transform graphic = Make("Player Graphic", player.transform, false).transform;
        graphic.gameObject.AddComponent<SpriteRenderer>();
        PlayerController pc = player.AddComponent<PlayerController>();
        // Two X handlers and four Y handlers live side by side on the player. Each one is passed
        // to PlayerController under its own field, so the controller holds all six at once.
        BaseXPhysicsHandler defaultX = player.AddComponent<BaseXPhysicsHandler>();
        CelebrationPhysicsX celebrationX = player.AddComponent<CelebrationPhysicsX>();
        DefaultYPhysicsHandler defaultY = player.AddComponent<DefaultYPhysicsHandler>();
        HoverYPhysicsHandler hoverY = player.AddComponent<HoverYPhysicsHandler>();
        sticky_y_physics stickyY = player.AddComponent<sticky_y_physics>();
        CelebrationPhysicsY celebrationY = player.AddComponent<CelebrationPhysicsY>();
        // A handler added above but left out of this array would get no transformToTrack.
        foreach (Component handler in new Component[] { defaultX, celebrationX, defaultY, hoverY, stickyY, celebrationY })
            Set(handler, "transformToTrack", player.transform);
        Set(pc, "playerGraphic", graphic);
        Set(pc, "defaultXPhysics", defaultX);
        Set(pc, "celebrationXPhysics", celebrationX);
        Set(pc, "defaultYPhysics", defaultY);
        Set(pc, "hoverYPhysics", hoverY);
        Set(pc, "stickyYPhysics", stickyY);
        Set(pc, "celebrationYPhysics", celebrationY);

        // The game camera follows the player's height.
        GameObject cameraObject = Make("Game Camera", null, false);
        Camera camera = cameraObject.AddComponent<Camera>();
        // Camera_Movements_2 receives both the player object and the camera it sits beside.
        Camera_Movements_2 cameraMovements = cameraObject.AddComponent<Camera_Movements_2>();
        cameraMovements.player = player;
        cameraMovements.this_camera = camera;

        // The in-game UI.
        Transform ui = Make("Game UI", null, true).transform;
        // GameScreen fills this canvas before the game's own children are added, so its children
        // come first in hierarchy order.
        ui.gameObject.AddComponent<Canvas>();
        ui.gameObject.AddComponent<CanvasScaler>();
        GameScreen(ui);
        Image background = Make<Image>("Background", ui);
        GameObject inGameUI = Make("In Game UI", ui);
        Button pauseButton = MakeButton("Pause Button", inGameUI.transform);
        Button skipButton = MakeButton("Skip Level Button", inGameUI.transform);
        // An online level: its uploader may delete it, an admin may clear its reports (both ask first).
        Button deleteButton = MakeButton("Delete Level", inGameUI.transform, "delete");
        deleteButton.onClick.AddListener(() => Singleton<GameSparksManager>.Instance.confirm_delete_pop_up());
        // Both visibility checks run once, at build time. Changing GAME_MODE, my_level or IS_ADMIN
        // afterwards does not show or hide these buttons.
        deleteButton.gameObject.SetActive(GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE && Explore_Manager.my_level);
        Button levelOkButton = MakeButton("Level OK", inGameUI.transform, "level OK");
        levelOkButton.onClick.AddListener(() => Singleton<GameSparksManager>.Instance.confirm_level_not_offensive_popup());
        levelOkButton.gameObject.SetActive(GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE && GlobalSettings.IS_ADMIN);
        Button endButton = MakeButton("End Celebration Button", ui);
        // Starts hidden; CelebrationManager receives it as endButton.
        endButton.gameObject.SetActive(false);
        GameObject solutionText = Make("Solution Text", ui);
        // Handed to PauseManager as solution_text_canvas.
        solutionText.AddComponent<CanvasScaler>();
        CanvasGroup levelNumber = Make<CanvasGroup>("Level Number", ui);
        GameObject pauseUI = Make("Pause UI", ui);
        pauseUI.AddComponent<Canvas>();
        pauseUI.AddComponent<CanvasScaler>();
        // This CanvasGroup on the pause canvas becomes PauseManager's fadeGroup.
        CanvasGroup pauseFade = pauseUI.AddComponent<CanvasGroup>();

        // The share image's titles: shown only for the frame Screen_capture takes.
        change_screenshot_text screenshotText = Make<change_screenshot_text>("Screenshot", ui);
        GameObject titles = Make("Screenshot Titles", screenshotText.transform);
        titles.AddComponent<Canvas>();
        screenshotText.title = Make<Image>("Title", titles.transform);
        screenshotText.this_text_light = Label("Text Light", titles.transform);
        screenshotText.this_text_medium_low = Label("Text Medium Low", titles.transform);
        screenshotText.this_text_medium_high = Label("Text Medium High", titles.transform);
        screenshotText.text_created_by = Label("Created By", titles.transform);
        screenshotText.text_score_taps = Label("Score Taps", titles.transform);
        screenshotText.text_score_time = Label("Score Time", titles.transform);
        screenshotText.website = Label("Website", titles.transform);
        screenshotText.hashtag = Label("Hashtag", titles.transform);
        screenshotText.app_icon_apple = Make<Image>("App Icon Apple", titles.transform);
        screenshotText.app_icon_android = Make<Image>("App Icon Android", titles.transform);
        // Deactivated only after every title field is filled. While inactive, HostGame.Show and
        // Find skip it and everything under it.
        titles.SetActive(false);

        // Covers the game while it opens and before it is left.
        GameObject mask = Make("Game Mask", ui);
        // Added last among the UI children, so the mask follows them in hierarchy order, which
        // Unity UI uses for draw order. It carries the CanvasGroup and Image beside
        // game_mask_fadeout.
        mask.AddComponent<CanvasGroup>();
        mask.AddComponent<Image>();
        mask.AddComponent<game_mask_fadeout>();

        // The managers.
        GameObject managers = Make("Game Managers", game, false);
        GameStats stats = managers.AddComponent<GameStats>();
        // At 62.5 degrees per second, a full 360-degree lap takes 360 / 62.5 = 5.76 s at base
        // speed.
        stats.basePlayerSpeedDegreesPerSecond = 62.5f;
        stats.warpStartHeight = 5;
        stats.deathDelay = 0.5f;

        GameManager gm = managers.AddComponent<GameManager>();
        Set(gm, "background", background);
        // The results screen (host/MenuScene.cs builds it) for all three modes: Win_Menu_Manager_2 has the LEVEL_EDITOR
        // branches, so EndOfGameLevelEditor, the lesser copy, stays unbuilt.
        GameObject winMenu = WinMenuPrefab();
        // One results object serves all three fields, so the offline, online and level-editor ends
        // share the same instance.
        Set(gm, "offlineEndOfLevelUI", winMenu);
        Set(gm, "onlineEndOfLevelUI", winMenu);
        Set(gm, "levelEditorEndOfGameUI", winMenu);

        managers.AddComponent<PhysicsAbilityManager>();
        managers.AddComponent<PreLevelManager>();
        managers.AddComponent<level_complete_analysis>();
        managers.AddComponent<ScoreManager>();

        LevelGenerator generator = managers.AddComponent<LevelGenerator>();
        // Builds MAX_LAYERS separate prefabs named "Block 0", "Block 1" and so on, one per layer
        // index.
        GameObject[] blocks = new GameObject[GlobalSettings.MAX_LAYERS];
        for (int i = 0; i < blocks.Length; i++)
            blocks[i] = Engine.Prefab("Block " + i, go => go.AddComponent<Renderer>());
        Set(generator, "blocks", blocks);
        Set(generator, "coinPrefab", Engine.Prefab("Coin", go =>
        {
            go.AddComponent<Renderer>();
            go.AddComponent<platform_controller>();
            go.AddComponent<Coin>();
        }));
        Set(generator, "emptyFieldSprite", Blank("empty field"));
        // AddComponent runs on the object that Prefab returns, so the field receives the
        // EmptySpace component rather than the GameObject.
        Set(generator, "emptySpacePrefab", Engine.Prefab("Empty Space", go => go.AddComponent<SpriteRenderer>()).AddComponent<EmptySpace>());
        generator.start_marker = Engine.Prefab("Start Marker", go => go.AddComponent<SpriteRenderer>());
        generator.marker_parent = markers.gameObject;

        Transform trails = Make("Pooled Effects", game, false).transform;
        // The pool starts with an empty item list. Effects are parented under "Pooled Effects",
        // and the level object is given as level_container.
        OBJECT_POOLER pooler = managers.AddComponent<OBJECT_POOLER>();
        pooler.itemsToPool = new List<ObjectPoolItem>();
        pooler.parent = trails.gameObject;
        pooler.level_container = level.gameObject;
        Set(managers.AddComponent<TrailManager>(), "cellParings", new TrailValues[0]);
        player_particles particles = player.AddComponent<player_particles>();
        // Player particles share the pooled-effects object as exploding_manager and use the UI
        // root as canvas_parent.
        particles.exploding_manager = trails.gameObject;
        particles.canvas_parent = ui.gameObject;

        skip_level_controller skip = managers.AddComponent<skip_level_controller>();
        skip.skip_level_button = skipButton.gameObject;
        // The skip button appears twice: as the controller's skip_level_button and as the source
        // of its clicked calls.
        skipButton.onClick.AddListener(skip.clicked);
        managers.AddComponent<Screen_capture>().screenshot_titles = titles;

        // The pause menu: its pop-up is built in Awake from the background prefab and BUTTONS (menu scene).
        PauseManager pause = managers.AddComponent<PauseManager>();
        Set(pause, "inGamePauseUI", inGameUI);
        Set(pause, "pauseButton", pauseButton.gameObject);
        pause.pauseUI = pauseUI;
        Set(pause, "fadeGroup", pauseFade);
        Set(pause, "pauseIcon", pauseButton.gameObject.AddComponent<CanvasGroup>());
        pause.level_number_canvas = levelNumber;
        pause.solution_text_canvas = solutionText;
        // The field holds the TextMeshProUGUI added to the returned prefab object, not the prefab
        // GameObject itself.
        pause.TEXT_general = Engine.Prefab("Text", go => go.AddComponent<RectTransform>()).AddComponent<TextMeshProUGUI>();
        pause.background = Engine.Prefab("Pause Pop Up", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
            go.AddComponent<CanvasGroup>();
            go.AddComponent<Scroll_pop_ups>();
        });
        // Each of the five sprite fields gets a Blank named after the field itself.
        foreach (string sprite in new[] { "sprite_retry_button", "sprite_back_button", "sprite_resume_button", "solution_locked", "solution_unlocked" })
            Set(pause, sprite, Blank(sprite));
        // Pausing goes through Activate. The same button is also PauseManager's pauseButton, and
        // its added CanvasGroup becomes pauseIcon.
        pauseButton.onClick.AddListener(pause.Activate);

        BuildGameAudio(game, stats);

        // The celebration: all coins spin the level until the end button or the timeout.
        CelebrationManager celebration = managers.AddComponent<CelebrationManager>();
        Set(celebration, "endButton", endButton.gameObject);
        Set(celebration, "cameraObject", cameraObject);
        CelebrationEffectPoolManager ripplePool = managers.AddComponent<CelebrationEffectPoolManager>();
        Set(ripplePool, "ripplePoolDefinitions", new List<CelebrationRipplePoolDefinition>());
        Set(celebration, "effectPoolManager", ripplePool);
        // Pressing the end button calls EndCelebration directly.
        endButton.onClick.AddListener(celebration.EndCelebration);
    }

    // The music: the kick, glitch and start tracks AudioInitialization builds from the level, the bass line and the
    // coin melody written by collected coins, and the one-shot sound effects, all on a shared pool of audio sources.
    static void BuildGameAudio(Transform game, GameStats stats)
    {
        GameObject audio = Make("Game Audio", game, false);
        audio.AddComponent<AUDIO_TIME_SETTER>();
        // Every sequencer and all three of AudioInitialization's mixer fields use the music group.
        // Only the one-shot manager gets the SFX group.
        AudioMixerGroup music = new AudioMixerGroup { name = "Music" }, sfx = new AudioMixerGroup { name = "SFX" };

        AudioSourcePoolManager pool = audio.AddComponent<AudioSourcePoolManager>();
        // One source prefab is shared by the pool and the one-shot manager.
        AudioSource sourcePrefab = Engine.Prefab("Audio Source").AddComponent<AudioSource>();
        Set(pool, "audioSourcePrefab", sourcePrefab);

        OneShotSoundEffectManager oneShots = audio.AddComponent<OneShotSoundEffectManager>();
        foreach (string clip in new[] { "jumpSoundEffect", "deathSoundEffect", "warpSoundEffect", "celebrationStartAudioClip",
            "win_segment_AudioClip", "coin_bonus_AudioClip", "firework_AudioClip", "firework_complete_AudioClip",
            "win_menu_popup_AudioClip", "musicEnabledAudioClip" })
            Set(oneShots, clip, AudioClip.Create(clip, 0.5f));
        Set(oneShots, "audioSourcePrefab", sourcePrefab);
        foreach (string source in new[] { "speedAudioSource", "hoverAudioSource", "win_coins_AudioSource",
            "win_segments_AudioSource_1", "win_segments_AudioSource_2", "win_segments_AudioSource_3" })
            Set(oneShots, source, Make(source, audio.transform, false).AddComponent<AudioSource>());
        Set(oneShots, "sfxGroup", sfx);

        GlitchHitLevelAnalysis glitch = audio.AddComponent<GlitchHitLevelAnalysis>();
        PadPulseLevelAnalysis padAnalysis = audio.AddComponent<PadPulseLevelAnalysis>();
        CoinTrackAnalysis coinAnalysis = audio.AddComponent<CoinTrackAnalysis>();

        // Local helper: makes a child object with an AudioSourceSequencer already routed to the
        // music group. It is used for the bass, coins, pad pulse and snare tracks.
        AudioSourceSequencer Sequencer(string name)
        {
            AudioSourceSequencer s = Make(name, audio.transform, false).AddComponent<AudioSourceSequencer>();
            s.mixerGroup = music;
            return s;
        }
        AudioSourceSequencer bassSequencer = Sequencer("Bass");
        // The bass manager shares the bass sequencer's object and is also handed to
        // AudioInitialization as bassLevelAnalysis.
        BassTrackManager bass = bassSequencer.gameObject.AddComponent<BassTrackManager>();
        AudioSourceSequencer coins = Sequencer("Coins"), padPulse = Sequencer("Pad Pulse"), snare = Sequencer("Snare");

        // The coin track drives the coins, pad-pulse and snare sequencers. It shares the pad-pulse
        // and coin analyses with AudioInitialization, so both read the same instances.
        CoinTrackManager coinTrack = Make("Coin Track", audio.transform, false).AddComponent<CoinTrackManager>();
        Set(coinTrack, "masterSynthBank", MakeSynthBank());
        Set(coinTrack, "padBank", MakePadPulseBank());
        Set(coinTrack, "snareClip", AudioClip.Create("snare", 0.3f));
        Set(coinTrack, "padPulseAnalysis", padAnalysis);
        Set(coinTrack, "coinAnalysis", coinAnalysis);
        Set(coinTrack, "coins", coins);
        Set(coinTrack, "padPulse", padPulse);
        Set(coinTrack, "snare", snare);

        // A kick on every beat of the 32-step bar.
        TrackDefinition kick = Make("Kick Track", audio.transform, false).AddComponent<TrackDefinition>();
        bool[] beats = new bool[GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK];
        // Stepping by four marks indexes 0, 4, 8 … 28 on a 32-step track, which gives 8 kicks per
        // bar.
        for (int i = 0; i < beats.Length; i += 4)
            beats[i] = true;
        Set(kick, "sequenceDefinitions", new[] { new SequenceDefinition { clip = AudioClip.Create("kick", 0.3f), sequence = beats } });

        AudioInitialization init = audio.AddComponent<AudioInitialization>();
        Set(init, "kickTrack", kick);
        Set(init, "kickMixerGroup", music);
        Set(init, "voiceMixerGroup", music);
        Set(init, "glitchMixerGroup", music);
        // AudioInitialization gets its own "Sequencer" prefab, separate from the plain
        // audio-source prefab used by the pool.
        Set(init, "audioSourcePrefab", Engine.Prefab("Sequencer").AddComponent<AudioSourceSequencer>());
        Set(init, "glitchHitAnalysis", glitch);
        Set(init, "padPulseLevelAnalysis", padAnalysis);
        Set(init, "bassLevelAnalysis", bass);
        Set(init, "coinTrackAnalysis", coinAnalysis);
        // Four glitch clips, named "glitch 0" to "glitch 3".
        AudioClip[] glitchClips = new AudioClip[4];
        for (int i = 0; i < glitchClips.Length; i++)
            glitchClips[i] = AudioClip.Create("glitch " + i, 0.2f);
        Set(init, "glitchHitSounds", glitchClips);
    }
}
