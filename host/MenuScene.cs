using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The wheel menu scene (build index 0): the title wheel, its sub-menus and level grids, the pop-ups and the
// results screen (Win_Menu_Manager_2); it opens the game scene additively and outlives it.
public static partial class Scenes
{
    static void BuildMenu()
    {
        // Scripts that set the static layout and colours wake first; Create_Main_Menu reads them in its Awake.
        GameObject scripts = Make("Main Scripts", null, false);
        UI_layout layout = scripts.AddComponent<UI_layout>();
        Colours colours = scripts.AddComponent<Colours>();
        colours.blockMaterials = new Material[8];
        for (int i = 0; i < 8; i++)
            colours.blockMaterials[i] = new Material();

        // Canvases
        GameObject menuCanvas = MenuCanvas("Menu Canvas");
        GameObject fixedCanvas = MenuCanvas("Fixed Canvas");
        GameObject popUpCanvas = MenuCanvas("Pop Up Canvas");
        GameObject editorCanvas = MenuCanvas("Editor Canvas");
        GameObject tutorialCanvas = MenuCanvas("Tutorial Canvas");
        GameObject winCanvas = MenuCanvas("Win Canvas");

        GameObject camera = Make("Main Camera", null, false);
        Camera cam = camera.AddComponent<Camera>();
        Cam_Movements camMovements = camera.AddComponent<Cam_Movements>();
        camMovements.main_SCRIPTS = scripts;
        camMovements.this_cam = cam;
        GameObject editorCamera = Make("Editor Camera", null, false);
        editorCamera.AddComponent<Camera>();
        editorCamera.SetActive(false);

        // Header: coins and likes
        GameObject header = Make("Header", fixedCanvas.transform);
        GameObject coinContainer = Make("Coin Container", header.transform);
        coinContainer.AddComponent<CanvasGroup>();
        GameObject likesContainer = Make("Likes Container", header.transform);
        likesContainer.AddComponent<CanvasGroup>();
        GameObject arrows = Make("Arrows", fixedCanvas.transform);

        // Editor panels (the editor itself is another job; they stay hidden)
        GameObject editorMain = Make("Editor Main", editorCanvas.transform);
        GameObject editorLeft = Make("Editor Left Panel", editorCanvas.transform);
        GameObject editorRight = Make("Editor Right Panel", editorCanvas.transform);
        GameObject editorBack = Make("Editor Back Panel", editorCanvas.transform);
        GameObject editorTop = Make("Editor Top Panel", editorCanvas.transform);
        GameObject editorBackButton = Make("Editor Back Button", editorBack.transform);

        layout.editor_back_button = editorBackButton;
        layout.editor_top_buttons = editorTop;
        layout.canvas_coins = fixedCanvas;
        layout.canvas_pop_ups = popUpCanvas;
        layout.canvas_editor = editorCanvas;
        layout.canvas_tutorials = tutorialCanvas;
        layout.editor_camera = editorCamera.GetComponent<Camera>();

        // Shared prefabs
        GameObject textPrefab = Engine.Prefab("Text", go => { go.AddComponent<RectTransform>(); go.AddComponent<TextMeshProUGUI>(); });
        GameObject imagePrefab = Engine.Prefab("Image", go => { go.AddComponent<RectTransform>(); go.AddComponent<Image>(); });
        GameObject coinsPrefab = Engine.Prefab("Coins", go =>
        {
            go.AddComponent<RectTransform>();
            COIN_generic_setup c = go.AddComponent<COIN_generic_setup>();
            c.generic_text = textPrefab;
            c.coin_image = imagePrefab;
            c.parent_container = go;
        });
        GameObject likesPrefab = Engine.Prefab("Likes", go =>
        {
            go.AddComponent<RectTransform>();
            LIKES_generic_setup c = go.AddComponent<LIKES_generic_setup>();
            c.generic_text = textPrefab;
            c.like_image = imagePrefab;
            c.parent_container = go;
        });

        GameObject dynamicButton = MenuPrefab("Button", typeof(Image), typeof(Button));
        // POP_UP_generic starts before UI_Fixed_Switch_on_off hides the editor panels it fills.
        POP_UP_generic popUps = MenuBuildPopUps(scripts, popUpCanvas, tutorialCanvas, textPrefab, imagePrefab, coinsPrefab, likesPrefab, dynamicButton);
        // The editor's palette, menu and top panel, which POP_UP_generic builds at Start.
        popUps.editor_left_menu_parent = editorLeft;
        popUps.editor_right_menu_parent = editorRight;
        popUps.editor_top_panel = editorTop;
        popUps.content_editor_palette = MenuPrefab("Palette", typeof(Image), typeof(ToggleGroup), typeof(GridLayoutGroup));
        popUps.button_palette_colours = MenuPrefab("Palette Colour", typeof(Image), typeof(Toggle), typeof(change_toggle_selection));
        popUps.button_palette_colours_locked = MenuPrefab("Locked Palette Colour", typeof(Image), typeof(Button));
        Make<Image>("Padlock", popUps.button_palette_colours_locked.transform);
        popUps.content_editor_menu = MenuPrefab("Editor Menu", typeof(Image), typeof(ToggleGroup), typeof(GridLayoutGroup));
        popUps.button_editor_menu_right = MenuPrefab("Editor Menu Button", typeof(Image), typeof(Button));
        popUps.editor_level_name = MenuPrefab("Level Name", typeof(Image), typeof(Button));
        popUps.editor_play_button = MenuPrefab("Test Level", typeof(Image), typeof(Button));
        // Wheel menu
        Create_Main_Menu menu = scripts.AddComponent<Create_Main_Menu>();
        MenuBuildWheel(menu, menuCanvas, fixedCanvas, textPrefab, imagePrefab, coinsPrefab);

        // The title: the logo fades with Alpha_oco_title; the wheel's centre names the wedge turned to.
        GameObject logo = Make("Title", menuCanvas.transform);
        logo.AddComponent<Image>().sprite = Blank("title");
        logo.AddComponent<CanvasGroup>();
        logo.AddComponent<Alpha_oco_title>().main_oco_title = true;
        change_title_text wheelTitle = Make("Wheel Title", fixedCanvas.transform).AddComponent<change_title_text>();
        wheelTitle.generic_text = menu.title;
        wheelTitle.this_parent = wheelTitle.gameObject;

        Transition_Manager transition = scripts.AddComponent<Transition_Manager>();
        OpenScene openGame = scripts.AddComponent<OpenScene>();
        openGame.SceneToLoad = GAME_SCENE;
        Set(openGame, "loadSceneMode", LoadSceneMode.Additive);
        Set(openGame, "onSceneChange", new UnityEvent());
        Set(transition, "openScene", openGame);

        UI_Fixed_Switch_on_off fixedSwitch = scripts.AddComponent<UI_Fixed_Switch_on_off>();
        fixedSwitch.UI_header = header;
        fixedSwitch.UI_arrows = arrows;
        fixedSwitch.EDITOR_main = editorMain;
        fixedSwitch.EDITOR_left_panel = editorLeft;
        fixedSwitch.EDITOR_right_panel = editorRight;
        fixedSwitch.EDITOR_back_panel = editorBack;
        fixedSwitch.EDITOR_top_panel = editorTop;

        scripts.AddComponent<INTRO_SEQUENCE>();
        scripts.AddComponent<Menu_drag_to_rotate>();
        scripts.AddComponent<TIMER_menu>();
        scripts.AddComponent<DAILY_challenges>();
        scripts.AddComponent<AUTO_POPUP_MANAGER>();
        scripts.AddComponent<LIVE_EVENTS>();
        scripts.AddComponent<themed_world_unlock_process>();
        scripts.AddComponent<Explore_Manager>();
        scripts.AddComponent<ACHIEVEMENTS>();
        scripts.AddComponent<adverts>();
        scripts.AddComponent<Solution_Manager>();
        scripts.AddComponent<android_back_button_controller>();

        MakeTextData(scripts);

        currency_alpha currency = scripts.AddComponent<currency_alpha>();
        currency.coin_container = coinContainer;
        currency.likes_container = likesContainer;
        CoinCollectedUI coinsUI = scripts.AddComponent<CoinCollectedUI>();
        coinsUI.COINS = coinsPrefab;
        coinsUI.parent_canvas = coinContainer;
        Likes_UI likesUI = scripts.AddComponent<Likes_UI>();
        likesUI.LIKES = likesPrefab;
        likesUI.parent_canvas = likesContainer;

        // Audio
        AUDIO_UI_play_controller uiAudio = scripts.AddComponent<AUDIO_UI_play_controller>();
        foreach (string source in new[] { "UI_sound_effects", "UI_background", "UI_submenu_drone", "UI_details_drone", "UI_buttons_sounds" })
            Set(uiAudio, source, Make(source, scripts.transform, false).AddComponent<AudioSource>());
        MenuArt(uiAudio);
        AUDIO_master_volume_controller volume = scripts.AddComponent<AUDIO_master_volume_controller>();
        volume.mixer_master = new AudioMixer { name = "Master" };

        // Buttons built from codes (pop-ups, results screen)
        BUTTONS buttons = scripts.AddComponent<BUTTONS>();
        buttons.button_dynamic = dynamicButton;
        buttons.button_static = dynamicButton;
        buttons.button_image = imagePrefab.GetComponent<Image>();
        buttons.COINS = coinsPrefab;
        buttons.LIKES = likesPrefab;
        buttons.generic_text = textPrefab.GetComponent<TextMeshProUGUI>();
        MenuArt(buttons);

        TUTORIALS tutorials = scripts.AddComponent<TUTORIALS>();
        tutorials.parentCanvas = tutorialCanvas;
        tutorials.image_tap_icon = Engine.Prefab("Tap Icon", go => { go.AddComponent<RectTransform>(); go.AddComponent<Image>(); });
        tutorials.editor_stuff_for_tutorial_access = editorMain;

        NetworkPrompt network = scripts.AddComponent<NetworkPrompt>();
        network.manager_explore = scripts;

    }

    static GameObject MenuCanvas(string name)
    {
        GameObject canvas = Make(name);
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasScaler>();
        return canvas;
    }

    // The title wheel with its wedges and the sub-menu pieces Create_Main_Menu instantiates.
    static void MenuBuildWheel(Create_Main_Menu menu, GameObject canvas, GameObject fixedCanvas, GameObject textPrefab, GameObject imagePrefab, GameObject coinsPrefab)
    {
        menu.canvas = canvas;
        menu.fixedCanvas = fixedCanvas;
        menu.wheel = Engine.Prefab("Wheel", go => { go.AddComponent<RectTransform>(); go.AddComponent<Rotate_main_menus>(); });
        menu.wedge_med = Engine.Prefab("Wedge", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
            go.AddComponent<Button>();
            go.AddComponent<wedge_button_control>();
        });
        menu.wedge = menu.wedge_med;
        menu.image_wedge_title = Engine.Prefab("Wedge Title", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
            go.AddComponent<CanvasGroup>();
            pulsing_object pulse = go.AddComponent<pulsing_object>();
            pulse.wedge_image = true;
            pulse.local_scale_multiplier = 1;
            MenuArt(pulse);
            // child 0; the label image becomes child 1 (pulsing_object swaps the daily streak sprite there)
            Make<Image>("Wedge Glow", go.transform);
        });
        menu.image_title_menus = Engine.Prefab("Wedge Label", go => { go.AddComponent<RectTransform>(); go.AddComponent<Image>(); }).GetComponent<Image>();
        menu.content_paddle_index = Engine.Prefab("Paddle Indicators", go => { go.AddComponent<RectTransform>(); go.AddComponent<HorizontalLayoutGroup>(); });
        menu.paddle_index_icon = Engine.Prefab("Paddle Icon", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
            go.AddComponent<Change_paddle_indicator_colour>().this_object_image = go;
        });
        menu.sub_menu_container_static = Engine.Prefab("Sub Menu", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<CanvasGroup>();
            go.AddComponent<destroy_object>();
            go.AddComponent<Change_Alpha>();
        });
        menu.sub_menu_container = Engine.Prefab("Sub Menu Wheel", go => { go.AddComponent<RectTransform>(); go.AddComponent<Rotate_main_menus>(); });
        menu.scroller = Engine.Prefab("Paddle", go => { go.AddComponent<RectTransform>(); go.AddComponent<destroy_object>(); });
        menu.title = Engine.Prefab("Paddle Title", go => { go.AddComponent<RectTransform>(); go.AddComponent<TextMeshProUGUI>(); }).GetComponent<TextMeshProUGUI>();
        menu.main_menu_text = Engine.Prefab("Paddle Text", go => { go.AddComponent<RectTransform>(); go.AddComponent<TextMeshProUGUI>(); }).GetComponent<TextMeshProUGUI>();
        menu.content_text = Engine.Prefab("Content Text", go => go.AddComponent<RectTransform>());

        // A level button: children 0 and 1 icons, 4 the level number (Button_Controller_Play.lock_button).
        GameObject levelButton = Engine.Prefab("Level", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
            go.AddComponent<Button>();
            Button_Controller_Play play = go.AddComponent<Button_Controller_Play>();
            MenuArt(play);
            Make<Image>("Icon 1", go.transform);
            Make<Image>("Icon 2", go.transform);
            Make<Image>("Taps Badge", go.transform);
            Make<Image>("Time Badge", go.transform);
            Label("Level Number", go.transform);
        });
        GameObject lockedLevel = Engine.Prefab("Locked Level", go => { go.AddComponent<RectTransform>(); go.AddComponent<Image>(); });
        menu.content_play = Engine.Prefab("Level Grid", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<GridLayoutGroup>();
            Create_Buttons grid = go.AddComponent<Create_Buttons>();
            grid.button = levelButton;
            grid.button_locked = lockedLevel;
        });

        // A locked world: a padlock button (child 0 pulses), the cost in coins.
        Button padlock = Engine.Prefab("Unlock World", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
            go.AddComponent<Button>();
            Make<Image>("Padlock", go.transform).gameObject.AddComponent<pulsing_object>().world_padlock = true;
        }).GetComponent<Button>();
        Button padlockThemed = Engine.Prefab("Unlock Themed World", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
            go.AddComponent<Button>();
            Make<Image>("Padlock Image", Make("Padlock", go.transform).transform);
        }).GetComponent<Button>();
        menu.content_menu_locked = Engine.Prefab("Locked World", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<destroy_object>();
            Locked_World_Manager locked = go.AddComponent<Locked_World_Manager>();
            locked.padlock_button = padlock;
            locked.padlock_button_themed = padlockThemed;
            locked.parent = go;
            locked.COINS_generic = coinsPrefab;
            locked.TEXT_generic = textPrefab;
        });
        MenuArt(menu);
    }

    static POP_UP_generic MenuBuildPopUps(GameObject scripts, GameObject popUpCanvas, GameObject tutorialCanvas, GameObject textPrefab, GameObject imagePrefab, GameObject coinsPrefab, GameObject likesPrefab, GameObject dynamicButton)
    {
        POP_UP_generic popUps = scripts.AddComponent<POP_UP_generic>();
        popUps.parentCanvas = popUpCanvas;
        popUps.tutorial_canvas = tutorialCanvas;
        popUps.pop_up_back_fade = Engine.Prefab("Pop Up Fade", go => { go.AddComponent<RectTransform>(); go.AddComponent<CanvasGroup>(); });
        popUps.pop_up_back_fade_empty = Engine.Prefab("Pop Up Fade Empty", go => { go.AddComponent<RectTransform>(); go.AddComponent<CanvasGroup>(); });
        popUps.GenericText = textPrefab.GetComponent<TextMeshProUGUI>();
        popUps.button_dynamic = dynamicButton;
        popUps.COINS = coinsPrefab;
        popUps.LIKES = likesPrefab;
        MenuArt(popUps);
        return popUps;
    }

    // Blank art for every Sprite, AudioClip and Material field the inspector would fill.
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

public static partial class Scenes
{
    // The results screen: GameManager instantiates it into the game scene as its offline and online
    // end-of-level UI; Win_Menu_Manager_2 hides itself in Start and opens on OnLevelCompleteEvent.
    public static GameObject WinMenuPrefab()
    {
        GameObject text = MenuPrefab("Text", typeof(TextMeshProUGUI));
        GameObject image = MenuPrefab("Image", typeof(Image));
        GameObject coins = Engine.Prefab("Coins", go =>
        {
            go.AddComponent<RectTransform>();
            COIN_generic_setup c = go.AddComponent<COIN_generic_setup>();
            c.generic_text = text;
            c.coin_image = image;
            c.parent_container = go;
        });
        return Engine.Prefab("Results Screen", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Canvas>();
            go.AddComponent<CanvasScaler>();
            OpenScene open = go.AddComponent<OpenScene>();
            open.SceneToLoad = GAME_SCENE;
            Set(open, "loadSceneMode", LoadSceneMode.Additive);
            Set(open, "onSceneChange", new UnityEvent());
            Win_Menu_Manager_2 win = go.AddComponent<Win_Menu_Manager_2>();
            win.parentCanvas = go;
            win.canvas_win_menu = go;
            win.openScene = open;
            win.coin_container = Make("Coin Container", go.transform);
            win.TEXT_general = text.GetComponent<TextMeshProUGUI>();
            win.winTitleText = MenuPrefab("Results Title", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
            win.level_title = MenuPrefab("Level Title", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
            win.text_bestfit = win.TEXT_general;
            win.COINS = coins;
            win.winCoinText = Engine.Prefab("Coin Bonus", b => { b.AddComponent<RectTransform>(); Label("Coins", b.transform); Make<Image>("Coin", b.transform); });
            win.rateScore = Engine.Prefab("Rating", r =>
            {
                r.AddComponent<RectTransform>();
                LIKES_generic_setup l = r.AddComponent<LIKES_generic_setup>();
                l.generic_text = text;
                l.like_image = image;
                l.parent_container = r;
            });
            win.win_circle = MenuPrefab("Win Circle", typeof(Image));
            win.win_circle_online = MenuPrefab("Win Circle Online", typeof(Image));
            win.empty_win_circle = MenuPrefab("Empty Win Circle", typeof(Image));
            win.tapsBackgroundSprite = MenuPrefab("Taps Circle", typeof(Image));
            win.timeBackgroundSprite = MenuPrefab("Time Circle", typeof(Image));
            // next level / like / daily: an Image button with an icon child; the next level and daily ones pulse
            win.win_next_level_button = MenuPrefab("Next Level", typeof(Image), typeof(Button), typeof(pulsing_next_level_button));
            Make<Image>("Icon", win.win_next_level_button.transform);
            win.win_like_button = MenuPrefab("Like", typeof(Image), typeof(Button));
            Make<Image>("Icon", win.win_like_button.transform);
            win.win_daily_challenge_button = MenuPrefab("Daily Reward", typeof(Image), typeof(Button), typeof(pulsing_next_level_button));
            Make<Image>("Icon", win.win_daily_challenge_button.transform);
            win.Button_rate = MenuPrefab("Rate", typeof(Image), typeof(Button));
            win.Button_hide = MenuPrefab("Hide Results", typeof(Image), typeof(Button));
            win.replay_button = MenuPrefab("Replay", typeof(Image), typeof(Button));
            win.popup_background = MenuPrefab("Results", typeof(CanvasGroup), typeof(Scroll_pop_ups), typeof(slide_menu_on_off));
            win.popup_background_fade = MenuPrefab("Results Fade", typeof(CanvasGroup));
            win.popup_background_small = win.popup_background;
            MenuArt(win);
        });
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
}
