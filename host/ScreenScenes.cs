using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The screen-stack menus: the shared background ("UI Background"), the main menu screen, world and level select, shop,
// settings, profile, online, the editor screen with its save/load screens and the shared-level list. Each screen scene
// is opened additively by an OpenScene; the stack (ScreenStackManager) hides and re-shows them.
public static partial class Scenes
{
    public const string MAIN_MENU_SCREEN = "Main Menu";
    const string WORLD_SELECT = "World Select", LEVEL_SELECT = "Level Select", SHOP = "Shop", SETTINGS_PUBLIC = "SettingsPublic",
        SETTINGS_DEV = "Settings", PROFILE = "Profile", ONLINE = "Online", LEVEL_EDITOR = "Level Editor",
        EDITOR_SAVE = "Level Editor Save", EDITOR_LOAD = "Level Editor Load", SHARED_LEVELS = "Shared Levels";
    static readonly Vector2 PAGE = new Vector2(1080, 1920), CARD = new Vector2(600, 600);

    public static void RegisterScreens()
    {
        Engine.RegisterScene("UI Background", 2, BuildUIBackground);
        Engine.RegisterScene(MAIN_MENU_SCREEN, 3, BuildMainMenuScreen);
        Engine.RegisterScene(WORLD_SELECT, 4, BuildWorldSelect);
        Engine.RegisterScene(LEVEL_SELECT, 5, BuildLevelSelect);
        Engine.RegisterScene(SHOP, 6, BuildShop);
        Engine.RegisterScene(SETTINGS_PUBLIC, 7, () => BuildSettings(false));
        Engine.RegisterScene(SETTINGS_DEV, 8, () => BuildSettings(true));
        Engine.RegisterScene(PROFILE, 9, BuildProfile);
        Engine.RegisterScene(ONLINE, 10, BuildOnline);
        Engine.RegisterScene(LEVEL_EDITOR, 11, BuildLevelEditorScreen);
        Engine.RegisterScene(EDITOR_SAVE, 12, () => BuildSaveLoad(false));
        Engine.RegisterScene(EDITOR_LOAD, 13, () => BuildSaveLoad(true));
        Engine.RegisterScene(SHARED_LEVELS, 14, BuildSharedLevels);
    }

    // ---- pieces ----

    static RectTransform Rect(GameObject go, Vector2 size)
    {
        RectTransform rect = go.GetComponent<RectTransform>() ?? go.AddComponent<RectTransform>();
        rect.sizeDelta = size;
        return rect;
    }

    // An OpenScene that loads scene additively.
    static OpenScene Opener(GameObject on, string scene)
    {
        OpenScene open = on.AddComponent<OpenScene>();
        open.SceneToLoad = scene;
        Set(open, "loadSceneMode", LoadSceneMode.Additive);
        Set(open, "onSceneChange", new UnityEvent());
        return open;
    }

    // A screen's root: a page-sized canvas with the screen component. Animated screens (PreGameUIScreen, MainMenuScreen)
    // get an Animator whose "Transition In" ends by starting the scale-in (UniformScaleSetter.StartTransitionIn) and whose
    // "Transition Out" ends with the animation event ReadyToRemoveScreen, and the UniformScaleSetter the screen drives.
    static T Screen<T>(string name, bool animated = true) where T : BaseUIScreen
    {
        GameObject go = Make(name);
        go.AddComponent<Canvas>();
        Rect(go, PAGE);
        if (animated)
        {
            Animator animator = go.AddComponent<Animator>();
            animator.DefineState("Transition In", 0.1f, "StartTransitionIn;OnTransitionInFinished");
            animator.DefineState("Transition Out", 0.5f, "ReadyToRemoveScreen", "Transition Out");
            UniformScaleSetter scale = go.AddComponent<UniformScaleSetter>();
            Set(scale, "targetTransform", go.transform);
            Set(scale, "curvedMovement", new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f)));
            // Longer than the "Transition Out" clip, so the clip's event is the one that removes or hides the screen.
            Set(scale, "timeForRoutineTransitionOut", 0.6f);
            Set(scale, "timeForRoutineTransitionIn", 0.3f);
        }
        T screen = go.AddComponent<T>();
        Set(screen, "OnScreenClose", new UnityEvent());
        return screen;
    }

    static Button Click(string name, Transform parent, string text, UnityAction action)
    {
        Button button = MakeButton(name, parent, text);
        button.onClick.AddListener(action);
        return button;
    }

    static void Back(Transform screen)
    {
        BackButton back = Make<BackButton>("Back", screen);
        back.gameObject.AddComponent<Image>();
        back.gameObject.AddComponent<Button>().onClick.AddListener(back.OnPressed);
    }

    // A horizontal snapping carousel: page > scroll view (ScrollRect, ScrollRectSnapHelper) > content (layout, fitter).
    static ScrollRect Carousel(Transform screen, out RectTransform page, out RectTransform content)
    {
        page = Rect(Make("Page", screen), PAGE);
        ScrollRect scroll = Make<ScrollRect>("Scroll View", page);
        scroll.gameObject.AddComponent<ScrollRectSnapHelper>();
        content = Rect(Make("Content", scroll.transform), CARD);
        content.gameObject.AddComponent<HorizontalLayoutGroup>();
        content.gameObject.AddComponent<ContentSizeFitter>();
        scroll.content = content;
        return scroll;
    }

    static Image Img(string name, Transform parent)
    {
        return Make<Image>(name, parent);
    }

    // ---- UI Background ----

    static void BuildUIBackground()
    {
        Camera camera = Make("Background Camera", null, false).AddComponent<Camera>();
        GameObject root = Make("UI Background");
        root.AddComponent<Canvas>();
        Rect(root, PAGE);
        Image tint = Img("Background Tint", root.transform);
        Image black = Img("Black Background Tint", root.transform);
        UILevelGeneration generation = root.AddComponent<UILevelGeneration>();
        Set(generation, "backgroundTint", tint);
        Set(generation, "blackBackgroundTint", black);
        Set(generation, "opacityLevel", 0.6f);
        Set(generation, "backgroundCamera", camera);
        Set(generation, "onlineCameraBackgroundColor", "Online Camera Background");
        Set(generation, "offlineCameraBackgroundColor", "Offline Camera Background");
        Set(generation, "onlineBackgroundColor", "Online Background");
        Set(generation, "loadBackgroundLevel", false);
        // The slowly turning level behind the menus (UILevelGeneration.RotateLevel turns it).
        Make("Background Level", null, false).AddComponent<LevelSchematicManager>();
    }

    // ---- Main menu screen ----

    // It also holds the menu-wide singletons (sounds, pop-ups, buttons, colours, network), which the other screens, the pop-ups
    // and the game scene find here.
    static void BuildMainMenuScreen()
    {
        BuildMenuScripts();
        Make("EventSystem", null, false).AddComponent<MyEventSystem>();
        MainMenuScreen screen = Screen<MainMenuScreen>("Main Menu Screen");
        Transform t = screen.transform;
        Label("Title", t, "Main Menu");
        Click("Play", t, "Play", screen.OnMainMenuButtonClicked);
        GameObject next = Make("Next Screen", t);
        next.AddComponent<CanvasGroup>();
        Set(screen, "nextScreen", next);
        // Once its transition is over the main menu opens World Select (the name its button asks for).
        UnityEvent close = new UnityEvent();
        close.AddListener(Opener(screen.gameObject, WORLD_SELECT).OpenNewScene);
        Set(screen, "OnScreenClose", close);
    }

    // ---- World select ----

    static void BuildWorldSelect()
    {
        WorldSelectManager screen = Screen<WorldSelectManager>(WORLD_SELECT);
        Transform t = screen.transform;
        HeaderUI header = Make<HeaderUI>("Header", t);
        Set(header, "starsText", Label("Levels Completed", header.transform));
        TextMeshProUGUI worldNumber = Label("World Number", t, "1");
        ScrollRect scroll = Carousel(t, out RectTransform page, out RectTransform content);
        // The background tint fades through the worlds' colours as the carousel scrolls.
        ColorFading fading = scroll.gameObject.AddComponent<ColorFading>();
        // One colour per world; the count is read off the SaveDataManager asset (its Awake runs when the game first uses it).
        int worlds = ((GameObject)Resources.Load(typeof(SaveDataManager).ToString())).GetComponent<SaveDataManager>().GetNumberOfWorlds();
        string[] tags = new string[worlds];
        for (int i = 0; i < worlds; i++)
            tags[i] = "World " + (i + 1);
        Set(fading, "colorTags", tags);
        scroll.onValueChanged.AddListener(fading.OnValueUpdated);

        Set(screen, "unlockedWorldButton", Card<UnlockedWorldSelectButton>("World", go =>
        {
            UnlockedWorldSelectButton prefab = go.AddComponent<UnlockedWorldSelectButton>();
            Set(prefab, "backgroundImage", Img("Background", go.transform));
            Set(prefab, "overallProgressImage", Img("Progress Ring", go.transform));
            Set(prefab, "backgroundTapsRing", Img("Taps Ring", go.transform));
            Set(prefab, "backgroundTimeRing", Img("Time Ring", go.transform));
            Set(prefab, "currentWorldSprite", Blank("current world"));
            Set(prefab, "worldProgress", Label("World Progress", go.transform));
            Set(prefab, "worldNumberText", Label("World Name", go.transform));
            MakeButton("Open World", go.transform);
        }));
        Set(screen, "lockedWorldButton", Card<LockedWorldSelectButton>("Locked World", go =>
        {
            LockedWorldSelectButton prefab = go.AddComponent<LockedWorldSelectButton>();
            Set(prefab, "worldNumberText", Label("Locked World Number", go.transform));
            Set(prefab, "worldLevelsRequiredText", Label("Levels Required", go.transform));
        }));
        Set(screen, "scrollParent", content);
        Set(screen, "snapHelper", scroll.GetComponent<ScrollRectSnapHelper>());
        Set(screen, "openScene", Opener(screen.gameObject, LEVEL_SELECT));
        Set(screen, "group", content.GetComponent<HorizontalLayoutGroup>());
        Set(screen, "parentRect", page);
        Set(screen, "worldNumberText", worldNumber);
        Footer(t);
        // NetworkPrompt, LogInScreen and GameSparksManager are the main menu's "Main Scripts". No code shows this screen
        // (NetworkPrompt uses POP_UP_generic's refresh pop-up); it hides itself in Awake.
        NetworkIssueScreen issue = Make<NetworkIssueScreen>("Network Issue", t);
        Label("Network Issue Text", issue.transform, "No connection");
        Set(issue, "confirmButton", Click("Retry", issue.transform, "Retry", issue.OnRetryPressed));
    }

    // A carousel card prefab of the world and level select: CARD-sized, grows when centred; fill adds its T and parts.
    static T Card<T>(string name, Action<GameObject> fill) where T : Component
    {
        return Engine.Prefab(name, go =>
        {
            Rect(go, CARD);
            go.AddComponent<ScaleWhenCentred>();
            fill(go);
        }).GetComponent<T>();
    }

    // The footer shared by the menu screens (SharedUI moves it onto the screen that becomes active).
    static void Footer(Transform screen)
    {
        GameObject go = Make("Footer", screen);
        Rect(go, new Vector2(1080, 200));
        SharedUI shared = go.AddComponent<SharedUI>();
        Set(shared, "sceneNamesToListenFor", new[] { WORLD_SELECT, SHOP, SETTINGS_PUBLIC, SETTINGS_DEV, PROFILE, ONLINE });
        FooterButtons footer = go.AddComponent<FooterButtons>();
        Set(footer, "settingsScene", Opener(go, SETTINGS_PUBLIC));
        Set(footer, "editorScene", Opener(go, LEVEL_EDITOR));
        Set(footer, "onlineScene", Opener(go, ONLINE));
        Set(footer, "shopScene", Opener(go, SHOP));
        Set(footer, "profileScene", Opener(go, PROFILE));
        Set(footer, "iapScene", Opener(go, SHOP));
        Click("Settings", go.transform, "Settings", footer.OnSettingsPressed);
        Click("Shop", go.transform, "Shop", footer.OnShopPressed);
        Click("Profile", go.transform, "Profile", footer.OnProfilePressed);
        Click("Online", go.transform, "Online", footer.OnOnlinePressed);
        Click("Editor", go.transform, "Editor", footer.OnEditorPressed);
    }

    // ---- Level select ----

    static void BuildLevelSelect()
    {
        LevelSelectManager screen = Screen<LevelSelectManager>(LEVEL_SELECT);
        Transform t = screen.transform;
        Back(t);
        TextMeshProUGUI progress = Label("World Progress", t);
        TextMeshProUGUI levelNumber = Label("Level Number", t, "1");
        Make<TapsForWorldUI>("Taps Objectives", t).gameObject.AddComponent<TextMeshProUGUI>();
        Make<TimeForWorldUI>("Time Objectives", t).gameObject.AddComponent<TextMeshProUGUI>();
        ScrollRect scroll = Carousel(t, out RectTransform page, out RectTransform content);
        Set(screen, "levelSelectButton", Card<LevelSelectButton>("Level", go =>
        {
            go.AddComponent<Image>();
            LevelSelectButton prefab = go.AddComponent<LevelSelectButton>();
            go.AddComponent<Button>().onClick.AddListener(prefab.OnSelected);
            Set(prefab, "tapsTakenImage", Img("Taps Taken", go.transform));
            Set(prefab, "timeTakenImage", Img("Time Taken", go.transform));
        }));
        Set(screen, "lockedLevelPrefab", Card<OfflineLevelSelectButtonBase>("Locked Level", go =>
        {
            go.AddComponent<Image>();
            go.AddComponent<OfflineLevelSelectButtonBase>();
            Label("Locked", go.transform, "Locked");
        }));
        Set(screen, "pageCanvas", page);
        Set(screen, "scrollViewContent", content);
        Set(screen, "scrollRect", scroll);
        Set(screen, "openScene", Opener(screen.gameObject, GAME_SCENE));
        Set(screen, "worldProgressText", progress);
        Set(screen, "nextLevelSprite", Blank("next level"));
        Set(screen, "levelNumberText", levelNumber);
    }

    // GameScene calls this for its UI. Opened from Level Select, the game scene is a screen on the stack (GameUIScreen): its back
    // button removes it, which unloads the game scene and brings Level Select back.
    public static void GameScreen(Transform ui)
    {
        if (!Engine.Roots().Exists(go => go.scene.name == MAIN_MENU_SCREEN))
            return;
        Set(ui.gameObject.AddComponent<GameUIScreen>(), "OnScreenClose", new UnityEvent());
        Back(ui);
    }

    // ---- Shop, settings, profile, online ----

    static void BuildShop()
    {
        ShopScreen screen = Screen<ShopScreen>(SHOP);
        Transform t = screen.transform;
        Back(t);
        Label("Shop Title", t, "Shop");
        foreach (int coins in new[] { 100, 500, 1000 })
            Click("Coins " + coins, t, "+" + coins + " coins", () => screen.OnCoinsButtonPressed(coins));
    }

    static void BuildSettings(bool developer)
    {
        BaseUIScreen screen = developer ? Screen<PreGameUIScreen>(SETTINGS_DEV) : Screen<SettingsScreenPublic>(SETTINGS_PUBLIC);
        Transform t = screen.transform;
        Back(t);
        Label("Settings Title", t, developer ? "Developer Settings" : "Settings");
        SettingsScreen settings = screen.gameObject.AddComponent<SettingsScreen>();
        Click("Music", t, "Music", settings.ToggleMusic);
        Click("Quality", t, "Quality", settings.ToggleQuality);
        Click("Credits", t, "Credits", settings.ToggleCredits);
        Click("Rate", t, "Rate", settings.RateGame);
        Click("Facebook", t, "Facebook", settings.OnFacebookPressed);
        Click("Twitter", t, "Twitter", settings.OnTwitterPressed);
        Click("Instagram", t, "Instagram", settings.OnInstagramPressed);
        Click("Reset Login", t, "Reset Login", settings.ResetLogin);
        // The debug controls; the public screen has them hidden.
        GameObject debug = Make("Developer", t);
        Set(settings, "debugWorldIndexUI", Label("Minimum World", debug.transform));
        Click("World Down", debug.transform, "-", () => settings.OnWorldIndexDirection(-1));
        Click("World Up", debug.transform, "+", () => settings.OnWorldIndexDirection(1));
        Set(settings, "debugLevelIndexUI", Label("Minimum Level", debug.transform));
        Click("Level Down", debug.transform, "-", () => settings.OnLevelIndexDirection(-1));
        Click("Level Up", debug.transform, "+", () => settings.OnLevelIndexDirection(1));
        Click("Reset Data", debug.transform, "Reset Data", settings.ResetData);
        foreach ((string name, string field, string key, UnityAction toggle) in new (string, string, string, UnityAction)[] {
            ("Melody One", "melodyOneText", "MELODY_ONE_ENABLED", settings.ToggleMelodyOne),
            ("Melody Two", "melodyTwoText", "MELODY_TWO_ENABLED", settings.ToggleMelodyTwo),
            ("Kick", "kickText", "KICK_DRUM_ENABLED", settings.ToggleKick), ("Snare", "snareText", "SNARE_ENABLED", settings.ToggleSnare),
            ("Hi Hat", "hiHatText", "HI_HAT_ENABLED", settings.ToggleHiHat),
            ("Coin Sounds", "coinSoundEffectsText", "COIN_SFX_ENABLED", settings.ToggleCoinSoundEffects) })
        {
            Button button = Click(name, debug.transform, null, toggle);
            Set(settings, field, Label(name + " State", button.transform, PlayerPrefsX.GetBool(key, true) ? "On" : "Off"));
        }
        debug.SetActive(developer);
    }

    static void BuildProfile()
    {
        ProfileScreen screen = Screen<ProfileScreen>(PROFILE);
        Back(screen.transform);
        Label("Profile Title", screen.transform, "Profile");
        Set(screen, "profileText", Label("Player Name", screen.transform));
    }

    static void BuildOnline()
    {
        PreGameUIScreen screen = Screen<PreGameUIScreen>(ONLINE);
        Set(screen, "onlineScene", true);
        Back(screen.transform);
        Label("Online Title", screen.transform, "Online");
        Make<OnlineHeader>("Online Header", screen.transform);
    }

    // ---- Editor screens ----

    // The editor screen with the editor proper (host/EditorScene.cs: the ring, camera, painting). Its play button asks for
    // "GAME"; save, load and download open their screens on top.
    static void BuildLevelEditorScreen()
    {
        LevelEditor screen = Screen<LevelEditor>("Level Editor Screen", false);
        Transform t = screen.transform;
        LevelEditorLevelGenerator generator = BuildEditor(t).GetComponent<LevelEditorLevelGenerator>();
        Back(t);
        Label("Editor Title", t, "Level Editor");
        Set(screen, "nextSceneOpenScene", Opener(screen.gameObject, GAME_SCENE));
        GameObject player = Make("Player Controls", t);
        OpenScene save = Opener(player, EDITOR_SAVE), load = Opener(player, EDITOR_LOAD), shared = Opener(player, SHARED_LEVELS);
        Click("Save", player.transform, "Save", save.OpenNewScene);
        Click("Load", player.transform, "Load", load.OpenNewScene);
        Click("Download", player.transform, "Download", shared.OpenNewScene);
        // As the wheel editor's play (POP_UP_generic): the level is saved for the test, GAME opens, the solution is recorded.
        Button play = Click("Test Level", player.transform, "Play", generator.SaveLevelForTesting);
        play.onClick.AddListener(() => screen.StartTransitionToNewScene(GAME_SCENE));
        play.onClick.AddListener(() => SceneSingleton<Solution_Manager>.Instance.start_recording());
        GameObject admin = Make("Admin Controls", t);
        Set(screen, "playerControls", new[] { player });
        Set(screen, "adminControls", new[] { admin });
        admin.SetActive(GlobalSettings.IS_ADMIN);
        InvalidDesignPopUp invalid = Make<InvalidDesignPopUp>("Invalid Design", t);
        Label("Invalid Design Text", invalid.transform, "This level can't be played");
        Click("Invalid Design OK", invalid.transform, "OK", invalid.OnButtonPressed);
    }

    // The twelve slots, saving (with LevelNamePrompt) or loading.
    static void BuildSaveLoad(bool load)
    {
        LevelEditorSaveLoad screen = Screen<LevelEditorSaveLoad>(load ? "Load Level" : "Save Level", false);
        Transform t = screen.transform;
        Back(t);
        ScrollRect scroll = Carousel(t, out RectTransform page, out RectTransform content);
        scroll.onValueChanged.AddListener(screen.OnScroll);
        Set(screen, "load", load);
        Set(screen, "buttonPrefab", Engine.Prefab("Slot", go =>
        {
            Rect(go, CARD);
            go.AddComponent<Image>();
            go.AddComponent<SaveLoadIndividualButton>();
            Label("Slot Number", go.transform);
        }).AddComponent<Button>());
        Set(screen, "pageCanvas", page);
        Set(screen, "scrollViewContent", content);
        Set(screen, "scrollRect", scroll);
        Set(screen, "headingText", Label("Slot Name", t));
        Set(screen, "newSlotSprite", Blank("new slot"));
        Set(screen, "preexistingSlotSprite", Blank("saved slot"));
        if (!load)
        {
            LevelNamePrompt prompt = Make<LevelNamePrompt>("Level Name", t);
            Make<InputField>("Level Name Input", prompt.transform).onValueChanged.AddListener(prompt.OnTextEntryUpdated);
            Click("Use Name", prompt.transform, "OK", () => prompt.OnConfirmPressed(true));
            Click("Keep Name", prompt.transform, "Keep", () => prompt.OnConfirmPressed(false));
            Click("Cancel Name", prompt.transform, "Cancel", prompt.OnCancelPressed);
        }
    }

    // The shared levels list (FileDownloader): the levels players uploaded; choosing one loads it into the editor.
    static void BuildSharedLevels()
    {
        FileDownloader screen = Screen<FileDownloader>(SHARED_LEVELS, false);
        Transform t = screen.transform;
        Back(t);
        ScrollRect scroll = Carousel(t, out RectTransform page, out RectTransform content);
        scroll.onValueChanged.AddListener(screen.OnScroll);
        DownloadLevelButton prefab = null;
        Engine.Prefab("Shared Level", go =>
        {
            Rect(go, CARD);
            go.AddComponent<Image>();
            prefab = go.AddComponent<DownloadLevelButton>();
            go.AddComponent<Button>().onClick.AddListener(prefab.OnClicked);
        });
        Set(screen, "buttonPrefab", prefab);
        Set(screen, "scrollRect", scroll);
        Set(screen, "scrollViewContent", content);
        Set(screen, "pageCanvas", page);
        Set(screen, "playerNameText", Label("Creator", t));
        Set(screen, "levelNameText", Label("Shared Level Name", t));
    }
}
