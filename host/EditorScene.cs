using System;
using TMPro;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The level editor. In the wheel menu it lives inside MENU: the create wedge (menu 8) ends with Create_Main_Menu.active_camera
// 2 and UI_Fixed_Switch_on_off.editor_UI_on(); the editor's menus, palette and pop-ups are POP_UP_generic's.
public static partial class Scenes
{
    // Builds the ring being painted (LevelEditorLevelGenerator), its backdrop, the editor camera, the touch surface with
    // PaintListener and the editor's own buttons. parent: the object holding POP_UP_generic, UI_layout, UI_Fixed_Switch_on_off
    // and TUTORIALS (the wheel menu's "Main Scripts"), whose editor fields it fills; or a screen (the screen-stack editor).
    public static GameObject BuildEditor(Transform parent)
    {
        POP_UP_generic popUps = parent.GetComponent<POP_UP_generic>();
        UI_Fixed_Switch_on_off panels = parent.GetComponent<UI_Fixed_Switch_on_off>();
        Transform main = panels != null ? panels.EDITOR_main.transform : parent;

        // The ring: layers 2-25, a block prefab per layer (inner layers of 32 segments, outer of 64), a material per cell type.
        GameObject ring = Make("Level Editor", null, false);
        GameObject block32 = Engine.Prefab("Block 32", go => go.AddComponent<Renderer>());
        GameObject block64 = Engine.Prefab("Block 64", go => go.AddComponent<Renderer>());
        GameObject[] blocks = new GameObject[26];
        for (int i = 0; i < blocks.Length; i++)
            blocks[i] = i < GlobalSettings.LAYER_RESOLUTION_CUTOFF ? block32 : block64;
        Material[] mats = new Material[(int)CELL_ID.MAX];
        for (int i = 0; i < mats.Length; i++)
            mats[i] = new Material { name = ((CELL_ID)i).ToString() };
        LevelEditorLevelGenerator generator = ring.AddComponent<LevelEditorLevelGenerator>();
        Set(generator, "blocks", blocks);
        Set(generator, "blockMats", mats);
        Button undo = MakeButton("Undo", main, "Undo");
        undo.onClick.AddListener(generator.OnUndoClicked);
        Set(generator, "undoButton", undo);

        // Admin controls (world/level of the level file, targets, daily challenge options): shown to admins only.
        GameObject admin = Make("Admin Controls", main);
        admin.SetActive(GlobalSettings.IS_ADMIN);
        foreach (string field in new[] { "adminWorldHeadingText", "adminLevelHeadingText", "taps_Text", "time_Text", "daily_option_number_text",
            "daily_challenge_type_text", "daily_challenge_condition_text", "daily_challenge_target_text", "challenge_mode_state", "coinLimitTextMesh" })
            Set(generator, field, Make<Text>(field, admin.transform));

        // The canvas backdrop (four quarter images) and the start arrow, rebuilt for each canvas size.
        Editor_web_manager web = Make<Editor_web_manager>("Editor Web", null);
        web.canvas_web = Engine.Prefab("Canvas Web", go =>
        {
            go.AddComponent<RectTransform>();
            for (int i = 0; i < 4; i++)
                Make<Image>("Quarter " + i, go.transform);
        });
        web.start_arrow = Engine.Prefab("Start Arrow", go => go.AddComponent<SpriteRenderer>());
        web.parent_for_web_image = web.transform;
        web.canvas_small = Blank("canvas small");
        web.canvas_medium = Blank("canvas medium");
        web.canvas_large = Blank("canvas large");

        // The editor camera looks at the ring down +z from (0, 0, -35) (UI_layout places it), so a touch maps onto z = 0.
        GameObject camera = Make("Editor Camera", null, false);
        camera.transform.position = new Vector3(0, 0, -35);
        Camera cam = camera.AddComponent<Camera>();
        Camera_set_active active = camera.AddComponent<Camera_set_active>();
        active.this_camera_index = 2;
        active.this_camera = cam;

        // The touch surface, live while the editor panel shows: a tap, a one-finger drag (paint, or pan in pan mode) and the
        // two-finger pinch/pan; the host's drags are one-finger, so the pinch gesture stays off.
        GameObject touch = Make("Editor Touch", main);
        TapGesture tap = touch.AddComponent<TapGesture>();
        ScreenTransformGesture oneFinger = touch.AddComponent<ScreenTransformGesture>();
        ScreenTransformGesture twoFingers = touch.AddComponent<ScreenTransformGesture>();
        twoFingers.enabled = false;

        CameraController camControl = camera.AddComponent<CameraController>();
        Set(camControl, "cam", camera.transform);
        camControl.ManipulationGesture = twoFingers;
        camControl.oneFingerMoveGesture = oneFinger;

        PaintListener paint = touch.AddComponent<PaintListener>();
        paint.ManipulationGesture = oneFinger;
        paint.TappedGesture = tap;
        Set(paint, "moveGesture", twoFingers);
        Set(paint, "cam", cam);
        Set(paint, "levelCentre", ring.transform);

        Button pan = MakeButton("Pan", main, "Pan");
        pan.gameObject.AddComponent<ColorTag>().colorTag = "Background Tint Default";
        LevelEditorInteractionManager interaction = touch.AddComponent<LevelEditorInteractionManager>();
        Set(interaction, "paintListener", paint);
        Set(interaction, "panButton", pan.gameObject.AddComponent<ActiveToggleSwitchColor>());
        Set(interaction, "toggleGroup", touch.AddComponent<ToggleGroup>());
        Set(interaction, "cameraController", camControl);
        pan.onClick.AddListener(interaction.ChangeToPanState);
        MakeButton("Zoom In", main, "+").onClick.AddListener(() => camControl.OnZoomPressed(1));
        MakeButton("Zoom Out", main, "-").onClick.AddListener(() => camControl.OnZoomPressed(-1));
        Set(touch.AddComponent<ColorToggle>(), "interactionManager", interaction);

        // The level's name over the editor.
        Text_level_name levelName = Make<Text_level_name>("Level Name Text", panels != null ? panels.EDITOR_top_panel.transform : main);
        levelName.text_generic = Engine.Prefab("Level Name Label", go => { go.AddComponent<RectTransform>(); go.AddComponent<TextMeshProUGUI>(); });
        levelName.parent_container = levelName.gameObject;

        if (popUps != null)
            EditorPopUps(parent, popUps, cam);
        return ring;
    }

    // The wheel menu's editor: the LevelEditor screen that opens "GAME" for a test, and the editor's pop-up pieces.
    static void EditorPopUps(Transform parent, POP_UP_generic popUps, Camera cam)
    {
        // The editor's canvas is the screen: it hides itself when the test opens "GAME"; Active_Inactive shows it again.
        UI_layout layout = parent.GetComponent<UI_layout>();
        LevelEditor screen = layout.canvas_editor.AddComponent<LevelEditor>();
        Set(screen, "OnScreenClose", new UnityEvent());
        OpenScene open = screen.gameObject.AddComponent<OpenScene>();
        open.SceneToLoad = GAME_SCENE;
        Set(open, "loadSceneMode", LoadSceneMode.Additive);
        Set(open, "onSceneChange", new UnityEvent());
        Set(screen, "nextSceneOpenScene", open);
        Set(screen, "adminControls", new GameObject[0]);
        Set(screen, "playerControls", new GameObject[0]);
        popUps.this_editor_object = screen;
        layout.editor_camera = cam;
        // The editor's own buttons: the pencil opens the palette, the options the menu; back returns to the title wheel.
        UI_Fixed_Switch_on_off panels = parent.GetComponent<UI_Fixed_Switch_on_off>();
        MakeButton("Pencil", panels.EDITOR_top_panel.transform, "Palette").onClick.AddListener(panels.editor_left_on_off);
        MakeButton("Options", panels.EDITOR_top_panel.transform, "Options").onClick.AddListener(panels.editor_right_on_off);
        Button back = layout.editor_back_button.GetComponent<Button>() ?? layout.editor_back_button.AddComponent<Button>();
        back.onClick.AddListener(() => SceneSingleton<android_back_button_controller>.Instance.retun_to_main_menu());

        popUps.button_palette_colours.GetComponent<change_toggle_selection>().palette_colour = true;
        // Load/save: twelve slots with their number.
        popUps.content_load_save = Engine.Prefab("Slots", go => { go.AddComponent<RectTransform>(); go.AddComponent<GridLayoutGroup>(); });
        popUps.button_CREATE = Engine.Prefab("Slot", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
            go.AddComponent<Button>();
            Label("Slot Number", go.transform);
        });
        // Canvas sizes and background colours: toggles for the owned ones, buttons that offer the locked ones
        // (an icon child; the pop-up adds the label as child 1).
        popUps.content_canvas_size = EditorGroup("Canvas Sizes");
        popUps.button_canvas_resize = EditorToggle("Canvas Size", t => t.canvas_size = true);
        popUps.button_canvas_resize_locked = EditorLocked("Locked Canvas Size");
        popUps.scrollable_container = Engine.Prefab("Background Scroll", go => { go.AddComponent<RectTransform>(); go.AddComponent<ScrollRect>(); });
        popUps.content_empty = Engine.Prefab("Background Content", go => go.AddComponent<RectTransform>());
        popUps.content_backgrounds = EditorGroup("Backgrounds");
        popUps.button_backgrounds = EditorToggle("Background", t => t.background_colour = true);
        popUps.button_backgrounds_locked = EditorLocked("Locked Background");
        popUps.button_backgrounds_empty = Engine.Prefab("No Background", go => { go.AddComponent<RectTransform>(); go.AddComponent<Image>(); });
    }

    static GameObject EditorGroup(string name)
    {
        return Engine.Prefab(name, go => { go.AddComponent<RectTransform>(); go.AddComponent<GridLayoutGroup>(); go.AddComponent<ToggleGroup>(); });
    }

    static GameObject EditorToggle(string name, Action<change_toggle_selection> kind)
    {
        return Engine.Prefab(name, go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
            go.AddComponent<Toggle>();
            kind(go.AddComponent<change_toggle_selection>());
            Make<Image>("Icon", go.transform);
        });
    }

    static GameObject EditorLocked(string name)
    {
        return Engine.Prefab(name, go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
            go.AddComponent<Button>();
            Make<Image>("Padlock", go.transform);
        });
    }
}
