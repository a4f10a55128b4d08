using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The wheel menu scene (build index 0): the title wheel, its sub-menus and level grids, the header, the pop-ups and
// the menu-wide singletons. It opens the game scene additively (Transition_Manager's OpenScene) and outlives it.
// The results screen is a game-scene prefab (WinMenuPrefab below, GameManager's end-of-level UI).
public static partial class Scenes
{
    static void BuildMenu()
    {
        GameObject scripts = BuildMenuScripts();
        POP_UP_generic popUps = scripts.GetComponent<POP_UP_generic>();
        GameObject menuCanvas = MenuCanvas("Menu Canvas");
        GameObject fixedCanvas = scripts.GetComponent<UI_layout>().canvas_coins;

        GameObject camera = Make("Main Camera", null, false);
        Cam_Movements camMovements = camera.AddComponent<Cam_Movements>();
        camMovements.main_SCRIPTS = scripts;
        camMovements.this_cam = camera.AddComponent<Camera>();

        Create_Main_Menu menu = scripts.AddComponent<Create_Main_Menu>();
        MenuBuildWheel(menu, menuCanvas, fixedCanvas, popUps.GenericText.gameObject, popUps.COINS);
        menu.manager_explore = scripts.GetComponent<GameSparksManager>().manager_explore;
        // Admins (a development build) list the reported levels on the explore search page, once signed in.
        Button reported = MakeButton("Reported Levels", popUps.parentCanvas.transform, "reported");
        reported.onClick.AddListener(scripts.GetComponent<GameSparksManager>().DEBUG_find_reported_levels);
        reported.gameObject.SetActive(GlobalSettings.IS_ADMIN);

        // The title: the logo fades with Alpha_oco_title; the wheel's centre names the wedge turned to.
        GameObject mainCanvas = MenuCanvas("Main Canvas");
        GameObject logo = Make("Title", mainCanvas.transform);
        logo.AddComponent<Image>().sprite = Blank("title");
        logo.AddComponent<CanvasGroup>();
        logo.AddComponent<Alpha_oco_title>().main_oco_title = true;
        change_title_text wheelTitle = Make("Wheel Title", fixedCanvas.transform).AddComponent<change_title_text>();
        wheelTitle.generic_text = menu.title;
        wheelTitle.this_parent = wheelTitle.gameObject;
        scripts.AddComponent<INTRO_SEQUENCE>();
        scripts.AddComponent<Menu_drag_to_rotate>();
        BuildEditor(scripts.transform);
        // Hides the menu's canvases while a level plays (game_state 2), the editor's with its touch surface too. The wheel's
        // canvas stays on: leaving a level rebuilds its paddle before game_state is 1 again. Pop-ups and coins stay on.
        Active_Inactive canvases = scripts.AddComponent<Active_Inactive>();
        canvases.main_canvas = mainCanvas;
        canvases.fixed_canvas_menu = fixedCanvas;
        canvases.fixed_canvas_editor = scripts.GetComponent<UI_layout>().canvas_editor;

        // The unlock sequence (a world bought on the wheel, shop items): a fade over the pop-ups, ripples on the wheel.
        Congratulations congrats = scripts.AddComponent<Congratulations>();
        congrats.canvas_parent = popUps.parentCanvas.GetComponent<Canvas>();
        congrats.canvas_unlock_world_parent = menuCanvas.GetComponent<Canvas>();
        congrats.back_fade = MenuPrefab("Unlock Fade", typeof(Image));
        congrats.ripples_large = MenuPrefab("Ripples", typeof(Image));
        MenuArt(congrats);
    }

    // "Main Scripts": the menu-wide singletons with their canvases, without the wheel, its camera and the intro.
    // The wheel menu builds on it; the screen-stack menus' first scene holds it for the game scene and the pop-ups.
    public static GameObject BuildMenuScripts()
    {
        // The layout and colour statics are set first: Create_Main_Menu reads them in its Awake.
        GameObject scripts = Make("Main Scripts", null, false);
        UI_layout layout = scripts.AddComponent<UI_layout>();
        // RemoteVariables starts first: the pop-ups and the wheel read the prices it sets when they build their buttons.
        scripts.AddComponent<RemoteVariables>();
        Colours colours = scripts.AddComponent<Colours>();
        colours.blockMaterials = new Material[8];
        for (int i = 0; i < 8; i++)
            colours.blockMaterials[i] = new Material();

        GameObject fixedCanvas = MenuCanvas("Fixed Canvas");
        GameObject popUpCanvas = MenuCanvas("Pop Up Canvas");
        GameObject editorCanvas = MenuCanvas("Editor Canvas");
        GameObject tutorialCanvas = MenuCanvas("Tutorial Canvas");

        GameObject editorCamera = Make("Editor Camera", null, false);
        editorCamera.SetActive(false);

        // The header shows the coins and likes.
        GameObject header = Make("Header", fixedCanvas.transform);
        GameObject coinContainer = Make("Coin Container", header.transform);
        coinContainer.AddComponent<CanvasGroup>();
        GameObject likesContainer = Make("Likes Container", header.transform);
        likesContainer.AddComponent<CanvasGroup>();

        // The editor's panels (UI_Fixed_Switch_on_off shows them for the create menu).
        GameObject editorMain = Make("Editor Main", editorCanvas.transform);
        GameObject editorLeft = Make("Editor Left Panel", editorCanvas.transform);
        GameObject editorRight = Make("Editor Right Panel", editorCanvas.transform);
        GameObject editorBack = Make("Editor Back Panel", editorCanvas.transform);
        GameObject editorTop = Make("Editor Top Panel", editorCanvas.transform);

        layout.editor_back_button = Make("Editor Back Button", editorBack.transform);
        layout.editor_top_buttons = editorTop;
        layout.canvas_coins = fixedCanvas;
        layout.canvas_pop_ups = popUpCanvas;
        layout.canvas_editor = editorCanvas;
        layout.canvas_tutorials = tutorialCanvas;
        layout.editor_camera = editorCamera.AddComponent<Camera>();

        GameObject text = MenuPrefab("Text", typeof(TextMeshProUGUI));
        GameObject image = MenuPrefab("Image", typeof(Image));
        GameObject coins = MenuCurrency("Coins", text, image, false);
        GameObject likes = MenuCurrency("Likes", text, image, true);
        GameObject button = MenuPrefab("Button", typeof(Image), typeof(Button));

        // POP_UP_generic starts before UI_Fixed_Switch_on_off hides the editor panels it fills.
        POP_UP_generic popUps = scripts.AddComponent<POP_UP_generic>();
        popUps.parentCanvas = popUpCanvas;
        popUps.tutorial_canvas = tutorialCanvas;
        popUps.pop_up_back_fade = MenuPrefab("Pop Up Fade", typeof(CanvasGroup));
        popUps.pop_up_back_fade_empty = MenuPrefab("Pop Up Fade Empty", typeof(CanvasGroup));
        popUps.GenericText = text.GetComponent<TextMeshProUGUI>();
        popUps.button_dynamic = button;
        popUps.COINS = coins;
        popUps.LIKES = likes;
        popUps.editor_left_menu_parent = editorLeft;
        popUps.editor_right_menu_parent = editorRight;
        popUps.editor_top_panel = editorTop;
        popUps.button_palette_colours = MenuPrefab("Palette Colour", typeof(Image), typeof(Toggle), typeof(change_toggle_selection));
        popUps.editor_level_name = MenuPrefab("Level Name", typeof(Image), typeof(Button));
        popUps.editor_play_button = MenuPrefab("Test Level", typeof(Image), typeof(Button));
        // The name field of the name pop-ups (user, level, friend): an input with its placeholder and text children.
        popUps.text_input = MenuPrefab("NameInput", typeof(Image), typeof(InputField)).GetComponent<InputField>();
        MenuChild("Placeholder", popUps.text_input.gameObject, typeof(Text));
        MenuChild("Text", popUps.text_input.gameObject, typeof(Text));
        MenuArt(popUps);
        MenuFill(popUps);
        // The tutorial hints' background holds its box first (the smaller hints resize it).
        MenuChild("Box", popUps.popup_background_tutorial, typeof(Image));

        Transition_Manager transition = scripts.AddComponent<Transition_Manager>();
        Set(transition, "openScene", MenuOpenScene(scripts));

        UI_Fixed_Switch_on_off fixedSwitch = scripts.AddComponent<UI_Fixed_Switch_on_off>();
        fixedSwitch.UI_header = header;
        fixedSwitch.UI_arrows = Make("Arrows", fixedCanvas.transform);
        fixedSwitch.EDITOR_main = editorMain;
        fixedSwitch.EDITOR_left_panel = editorLeft;
        fixedSwitch.EDITOR_right_panel = editorRight;
        fixedSwitch.EDITOR_back_panel = editorBack;
        fixedSwitch.EDITOR_top_panel = editorTop;

        foreach (Type t in new[] { typeof(set_frame_rate), typeof(NOTIFICATIONS), typeof(TIMER_menu),
            typeof(DAILY_challenges), typeof(AUTO_POPUP_MANAGER), typeof(LIVE_EVENTS), typeof(themed_world_unlock_process),
            typeof(ACHIEVEMENTS), typeof(LogInScreen), typeof(adverts), typeof(Solution_Manager), typeof(android_back_button_controller) })
            scripts.AddComponent(t);
        Quality_Controller quality = scripts.AddComponent<Quality_Controller>();
        quality.canvas = popUpCanvas;
        quality.text_generic = text.GetComponent<TextMeshProUGUI>();
        MakeTextData(scripts);

        currency_alpha currency = scripts.AddComponent<currency_alpha>();
        currency.coin_container = coinContainer;
        currency.likes_container = likesContainer;
        CoinCollectedUI coinsUI = scripts.AddComponent<CoinCollectedUI>();
        coinsUI.COINS = coins;
        coinsUI.parent_canvas = coinContainer;
        Likes_UI likesUI = scripts.AddComponent<Likes_UI>();
        likesUI.LIKES = likes;
        likesUI.parent_canvas = likesContainer;

        AUDIO_UI_play_controller uiAudio = scripts.AddComponent<AUDIO_UI_play_controller>();
        foreach (string source in new[] { "UI_sound_effects", "UI_background", "UI_submenu_drone", "UI_details_drone", "UI_buttons_sounds" })
            Set(uiAudio, source, Make(source, scripts.transform, false).AddComponent<AudioSource>());
        MenuArt(uiAudio);
        scripts.AddComponent<AUDIO_master_volume_controller>().mixer_master = new AudioMixer { name = "Master" };

        // Buttons built from codes (pop-ups, results screen, pause menu).
        BUTTONS buttons = scripts.AddComponent<BUTTONS>();
        buttons.button_dynamic = button;
        buttons.button_static = button;
        buttons.button_image = image.GetComponent<Image>();
        buttons.COINS = coins;
        buttons.LIKES = likes;
        buttons.generic_text = text.GetComponent<TextMeshProUGUI>();
        MenuArt(buttons);

        TUTORIALS tutorials = scripts.AddComponent<TUTORIALS>();
        tutorials.parentCanvas = tutorialCanvas;
        tutorials.image_tap_icon = MenuPrefab("Tap Icon", typeof(Image), typeof(CanvasGroup), typeof(tutorial_tap_icon_controller));
        tutorials.editor_stuff_for_tutorial_access = editorMain;

        // The online side: GameSparksManager creates the Explore_Manager from its prefab once signed in;
        // NetworkPrompt shows the busy screen while a request runs.
        GameObject explore = MenuPrefab("Explore Manager", typeof(Explore_Manager));
        // It comes with the player's online name (username_controller reads it as it starts, after the sign-in).
        username_controller userName = MenuChild("User Name", explore, typeof(username_controller)).GetComponent<username_controller>();
        userName.text_generic = text;
        userName.parent_container = userName.gameObject;
        scripts.AddComponent<GameSparksManager>().manager_explore = explore;
        GameObject busy = Make("Network Busy", popUpCanvas.transform);
        network_busy_popup busyPopUp = busy.AddComponent<network_busy_popup>();
        busyPopUp.this_popup = busy;
        busyPopUp.this_canvasgroup = busy.AddComponent<CanvasGroup>();
        busy.SetActive(false);
        NetworkPrompt network = scripts.AddComponent<NetworkPrompt>();
        network.manager_explore = explore;
        Set(network, "networkBusyScreen", busy);
        // An upload signs the player in by name first (registering one) and then asks for the level's name.
        UploadManager upload = scripts.AddComponent<UploadManager>();
        // The inspector's listener after the sign-in by name: the name label under the explore menu shows the new name.
        UnityEvent afterLogIn = new UnityEvent();
        afterLogIn.AddListener(() => SceneSingleton<username_controller>.Instance.refresh_user_name(string.Empty));
        Set(upload, "afterLogIn", afterLogIn);
        Set(upload, "afterName", new UnityEvent());
        return scripts;
    }

    // The title wheel with its wedges and the sub-menu pieces Create_Main_Menu instantiates.
    static void MenuBuildWheel(Create_Main_Menu menu, GameObject canvas, GameObject fixedCanvas, GameObject text, GameObject coins)
    {
        menu.canvas = canvas;
        menu.fixedCanvas = fixedCanvas;
        menu.wheel = MenuPrefab("Wheel", typeof(Rotate_main_menus));
        menu.wedge_med = menu.wedge = MenuPrefab("Wedge", typeof(Image), typeof(Button), typeof(wedge_button_control));
        menu.image_wedge_title = MenuPrefab("Wedge Title", typeof(Image), typeof(CanvasGroup), typeof(pulsing_object));
        pulsing_object pulse = menu.image_wedge_title.GetComponent<pulsing_object>();
        pulse.wedge_image = true;
        pulse.local_scale_multiplier = 1;
        MenuArt(pulse);
        // child 0; the label image becomes child 1, where pulsing_object shows the daily streak
        MenuChild("Wedge Glow", menu.image_wedge_title, typeof(Image));
        menu.image_title_menus = MenuPrefab("Wedge Label", typeof(Image)).GetComponent<Image>();
        menu.content_paddle_index = MenuPrefab("Paddle Indicators", typeof(HorizontalLayoutGroup));
        menu.paddle_index_icon = MenuPrefab("Paddle Icon", typeof(Image), typeof(Change_paddle_indicator_colour));
        menu.paddle_index_icon.GetComponent<Change_paddle_indicator_colour>().this_object_image = menu.paddle_index_icon;
        menu.sub_menu_container_static = MenuPrefab("Sub Menu", typeof(CanvasGroup), typeof(destroy_object), typeof(Change_Alpha));
        menu.sub_menu_container = MenuPrefab("Sub Menu Wheel", typeof(Rotate_main_menus));
        menu.scroller = MenuPrefab("Paddle", typeof(destroy_object));
        menu.title = MenuPrefab("Paddle Title", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        menu.main_menu_text = MenuPrefab("Paddle Text", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        menu.content_text = MenuPrefab("Content Text");

        // A level (or online level) button: children 0 and 1 icons, child 4 its text (Button_Controller_Play.lock_button).
        GameObject level = MenuPrefab("Level", typeof(Image), typeof(Button), typeof(Button_Controller_Play));
        MenuArt(level.GetComponent<Button_Controller_Play>());
        foreach (string child in new[] { "Icon 1", "Icon 2", "Taps Badge", "Time Badge" })
            MenuChild(child, level, typeof(Image));
        MenuChild("Level Number", level, typeof(TextMeshProUGUI));
        menu.content_play = MenuGrid("Level Grid", level, MenuPrefab("Locked Level", typeof(Image)));
        menu.content_explore = MenuGrid("Online Level Grid", level, null);

        GameObject achievement = MenuPrefab("Achievement", typeof(Image), typeof(Button), typeof(Button_achievements));
        MenuArt(achievement.GetComponent<Button_achievements>());
        MenuChild("Icon", achievement, typeof(Image));
        MenuChild("Achievement Title", achievement, typeof(TextMeshProUGUI));
        menu.content_achievements = MenuGrid("Achievements", achievement, null);

        GameObject setting = MenuPrefab("Setting", typeof(Image), typeof(Button), typeof(Button_Controller_Settings));
        MenuArt(setting.GetComponent<Button_Controller_Settings>());
        MenuChild("Icon", setting, typeof(Image));
        menu.content_settings = MenuGrid("Settings", setting, null);

        GameObject product = MenuPrefab("Product", typeof(Image), typeof(Button), typeof(Button_store));
        MenuChild("Price", product, typeof(Text));
        menu.content_store = MenuGrid("Shop", product, null);
        menu.content_music = MenuGrid("Music Packs", null, null);
        menu.content_empty = MenuGrid("Empty", null, null);
        // A friend's panel asks for a friend's name (Text_Data.FRIENDS_add_friend).
        GameObject addFriend = MenuPrefab("Add Friend", typeof(Image), typeof(Button));
        MenuChild("Text", addFriend, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>().text = "add friend";
        menu.content_empty.GetComponent<Create_Buttons>().button_add_friend = addFriend;
        menu.content_empty.GetComponent<Create_Buttons>().button_level = level;
        menu.content_create = MenuPrefab("Create");

        // A locked world: the padlock button (its child pulses when affordable) and the cost in coins.
        Button padlock = MenuPrefab("Unlock World", typeof(Image), typeof(Button)).GetComponent<Button>();
        MenuChild("Padlock", padlock.gameObject, typeof(Image), typeof(pulsing_object)).GetComponent<pulsing_object>().world_padlock = true;
        Button padlockThemed = MenuPrefab("Unlock Themed World", typeof(Image), typeof(Button)).GetComponent<Button>();
        MenuChild("Padlock Image", MenuChild("Padlock", padlockThemed.gameObject), typeof(Image));
        menu.content_menu_locked = MenuPrefab("Locked World", typeof(destroy_object), typeof(Locked_World_Manager));
        Locked_World_Manager locked = menu.content_menu_locked.GetComponent<Locked_World_Manager>();
        locked.padlock_button = padlock;
        locked.padlock_button_themed = padlockThemed;
        locked.parent = menu.content_menu_locked;
        locked.COINS_generic = coins;
        locked.TEXT_generic = text;
        MenuArt(menu);
    }

    // A paddle's content: a grid that Create_Buttons fills with copies of button.
    static GameObject MenuGrid(string name, GameObject button, GameObject locked)
    {
        GameObject grid = MenuPrefab(name, typeof(GridLayoutGroup), typeof(Create_Buttons));
        grid.GetComponent<Create_Buttons>().button = button;
        grid.GetComponent<Create_Buttons>().button_locked = locked;
        return grid;
    }

    // The coins or likes counter: the setup script puts the text (child 0) and its icon (the text's child 0) in itself.
    static GameObject MenuCurrency(string name, GameObject text, GameObject image, bool likes)
    {
        GameObject go = MenuPrefab(name);
        if (likes)
        {
            LIKES_generic_setup l = go.AddComponent<LIKES_generic_setup>();
            l.generic_text = text;
            l.like_image = image;
            l.parent_container = go;
        }
        else
        {
            COIN_generic_setup c = go.AddComponent<COIN_generic_setup>();
            c.generic_text = text;
            c.coin_image = image;
            c.parent_container = go;
        }
        return go;
    }

    static GameObject MenuCanvas(string name)
    {
        GameObject canvas = Make(name);
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasScaler>();
        return canvas;
    }

    // An OpenScene that opens the game scene over the menu.
    static OpenScene MenuOpenScene(GameObject go)
    {
        OpenScene open = go.AddComponent<OpenScene>();
        open.SceneToLoad = GAME_SCENE;
        Set(open, "loadSceneMode", LoadSceneMode.Additive);
        Set(open, "onSceneChange", new UnityEvent());
        return open;
    }

    // The results screen: GameManager instantiates it into the game scene as its offline and online end-of-level
    // UI; Win_Menu_Manager_2 hides itself in Start, opens on OnLevelCompleteEvent and goes with the game scene.
    public static GameObject WinMenuPrefab()
    {
        GameObject text = MenuPrefab("Text", typeof(TextMeshProUGUI));
        GameObject image = MenuPrefab("Image", typeof(Image));
        GameObject go = MenuPrefab("Results Screen", typeof(Canvas), typeof(CanvasScaler), typeof(Win_Menu_Manager_2));
        Win_Menu_Manager_2 win = go.GetComponent<Win_Menu_Manager_2>();
        win.parentCanvas = go;
        win.canvas_win_menu = go;
        win.openScene = MenuOpenScene(go);
        win.coin_container = MenuChild("Coin Container", go);
        win.TEXT_general = win.text_bestfit = text.GetComponent<TextMeshProUGUI>();
        win.winTitleText = MenuPrefab("Results Title", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        win.level_title = MenuPrefab("Level Title", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        win.COINS = MenuCurrency("Coins", text, image, false);
        win.rateScore = MenuCurrency("Rating", text, image, true);
        win.winCoinText = MenuPrefab("Coin Bonus");
        MenuChild("Coins", win.winCoinText, typeof(TextMeshProUGUI));
        MenuChild("Coin", win.winCoinText, typeof(Image));
        win.win_circle = MenuPrefab("Win Circle", typeof(Image));
        win.win_circle_online = MenuPrefab("Win Circle Online", typeof(Image));
        win.empty_win_circle = MenuPrefab("Empty Win Circle", typeof(Image));
        win.tapsBackgroundSprite = MenuPrefab("Taps Circle", typeof(Image));
        win.timeBackgroundSprite = MenuPrefab("Time Circle", typeof(Image));
        // next level, like and daily reward: a button with an icon child that pulses (the like one once the coins are counted)
        win.win_next_level_button = MenuPrefab("Next Level", typeof(Image), typeof(Button), typeof(pulsing_next_level_button));
        win.win_like_button = MenuPrefab("Like", typeof(Image), typeof(Button), typeof(pulsing_next_level_button));
        win.win_daily_challenge_button = MenuPrefab("Daily Reward", typeof(Image), typeof(Button), typeof(pulsing_next_level_button));
        foreach (GameObject b in new[] { win.win_next_level_button, win.win_like_button, win.win_daily_challenge_button })
            MenuChild("Icon", b, typeof(Image));
        win.Button_rate = MenuPrefab("Rate", typeof(Image), typeof(Button), typeof(Button_Controller_Rate));
        win.Button_hide = MenuPrefab("Hide Results", typeof(Image), typeof(Button));
        win.replay_button = MenuPrefab("Replay", typeof(Image), typeof(Button));
        win.popup_background = win.popup_background_small = MenuPrefab("Results", typeof(CanvasGroup), typeof(Scroll_pop_ups), typeof(slide_menu_on_off));
        win.popup_background_fade = MenuPrefab("Results Fade", typeof(CanvasGroup));
        MenuArt(win);
        return go;
    }

    // A prefab with a RectTransform and these components.
    static GameObject MenuPrefab(string name, params Type[] components)
    {
        return Engine.Prefab(name, go =>
        {
            go.AddComponent<RectTransform>();
            foreach (Type t in components)
                go.AddComponent(t);
        });
    }

    // A child of a prefab (itself a prefab object, outside every scene).
    static GameObject MenuChild(string name, GameObject parent, params Type[] components)
    {
        GameObject child = MenuPrefab(name, components);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    // The rest of the pop-up pieces the inspector gives POP_UP_generic, each a prefab named after its field:
    // backgrounds that scroll in, buttons with an icon child, button grids, texts, images and input fields.
    static void MenuFill(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(c) is UnityEngine.Object set && set != null)
                continue;
            string n = f.Name;
            if (f.FieldType == typeof(GameObject))
            {
                GameObject go;
                if (n.StartsWith("popup_background"))
                    go = MenuPrefab(n, typeof(Image), typeof(CanvasGroup), typeof(Scroll_pop_ups), typeof(audio_details_popup));
                else if (n.StartsWith("button") || n.StartsWith("Button"))
                {
                    go = MenuPrefab(n, typeof(Image), typeof(Button));
                    MenuChild("Icon", go, typeof(Image));
                }
                else if (n.StartsWith("content"))
                    go = MenuPrefab(n, typeof(Image), typeof(GridLayoutGroup), typeof(ToggleGroup));
                else
                    go = MenuPrefab(n);
                f.SetValue(c, go);
            }
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(LevelEditor))
                f.SetValue(c, MenuPrefab(n, f.FieldType).GetComponent(f.FieldType));
        }
    }

    // Blank art for every Sprite and AudioClip field the inspector would fill.
    static void MenuArt(Component c)
    {
        for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                    continue;
                if (f.FieldType == typeof(Sprite) && f.GetValue(c) == null)
                    f.SetValue(c, Blank(f.Name));
                else if (f.FieldType == typeof(AudioClip) && f.GetValue(c) == null)
                    f.SetValue(c, AudioClip.Create(f.Name, 1f));
                else if (f.FieldType == typeof(Sprite[]) && f.GetValue(c) is Sprite[] sprites)
                    for (int i = 0; i < sprites.Length; i++)
                        sprites[i] = sprites[i] ?? Blank(f.Name + i);
            }
        }
    }
}
