using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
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

        // Wheel menu
        Create_Main_Menu menu = scripts.AddComponent<Create_Main_Menu>();
        MenuBuildWheel(menu, menuCanvas, fixedCanvas, textPrefab, imagePrefab, coinsPrefab);

        Transition_Manager transition = scripts.AddComponent<Transition_Manager>();
        OpenScene openGame = scripts.AddComponent<OpenScene>();
        openGame.SceneToLoad = GAME_SCENE;
        Set(openGame, "loadSceneMode", LoadSceneMode.Additive);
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
        scripts.AddComponent<Screen_capture>().screenshot_titles = Make("Screenshot Titles", popUpCanvas.transform);

        Text_Data text = scripts.AddComponent<Text_Data>();
        text.text_file = Resources.Load("localisation_script") as localisation_script;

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
        GameObject dynamicButton = Engine.Prefab("Button", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
            go.AddComponent<Button>();
        });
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

        MenuBuildPopUps(scripts, popUpCanvas, tutorialCanvas, textPrefab, imagePrefab, coinsPrefab, likesPrefab, dynamicButton);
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

    static void MenuBuildPopUps(GameObject scripts, GameObject popUpCanvas, GameObject tutorialCanvas, GameObject textPrefab, GameObject imagePrefab, GameObject coinsPrefab, GameObject likesPrefab, GameObject dynamicButton)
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
