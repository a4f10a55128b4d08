/*
 * Builds and runs the level editor's on-screen controls and its load/save pop-ups. Start builds
 * three things in order: the left palette of nine cell types, the right menu of eight actions and
 * the top panel. Unlocked palette entries are toggles in one group, and locked ones are buttons
 * that open a purchase confirmation. Most click handlers do nothing while
 * TUTORIALS.tutorial_active is set, except at certain tutorial_create_index steps, where they also
 * advance the tutorial. The load/save pop-up and the naming pop-up share state through is_load_on,
 * newContent, levelEntries and selectedIndex: the slot list records the chosen slot, and the
 * naming pop-up saves into it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using UnityEngine.Networking;

public partial class POP_UP_generic : SceneSingleton<POP_UP_generic> {

    /// <summary>
    /// Root canvas under which create_load_popup parents its fade layer; the pop-up frame and
    /// content hang below that layer.
    /// </summary>
    public GameObject parentCanvas;
    public GameObject tutorial_canvas;

    //DIFFERENT BACKGROUND SIZES
    public GameObject popup_background_notifications;
    public GameObject popup_background;
    public GameObject popup_background_large;
    public GameObject popup_background_share;
    public GameObject popup_background_tutorial;
    public GameObject popup_background_small;
    public GameObject popup_background_medium;
    public GameObject popup_background_colours;

    //BTTONS
    public GameObject button_close;
    public GameObject button_close_circle;
    public GameObject button_confirm;
    public GameObject button_retry;
    public GameObject button_share;
    public GameObject button_more_coins;
    public GameObject button_go_to_explore;
    public GameObject button_buy;
    public GameObject Button_upload;

    //EDITOR MENU
    public GameObject editor_top_panel;
    public GameObject editor_level_name;
    public GameObject editor_play_button;

    public GameObject button_dynamic;
    GameObject button_close_questions;
    GameObject button_confirm_questions;
    GameObject button_skip_left;
    GameObject button_skip_right;
    GameObject button_AD_right;
    //fade the screen object
    public GameObject pop_up_back_fade;
    public GameObject pop_up_back_fade_empty;
    GameObject coins_from_likes;
    public Sprite share_sprite_ios;
    public Sprite share_sprite_android;
    public Text text_left_justified;
    public Text text_right_justified;
    public Text winTapsTimeText;
    public Text text_world_num;

    //type of pop up displayed
    public static int pop_up_type;
    public Image image_circle;
    public Image image_circle_music;

    public Sprite achievement;
    public Sprite achievement_complete;
    public Sprite achievement_complete_outside_1;
    public Sprite achievement_complete_outside_2;
    public Sprite achievement_complete_outside_3;
    public Sprite achievement_complete_outside_4;

    public Sprite image_pallette_jump;
    public Sprite image_pallette_speed;
    public Sprite image_pallette_death;
    public Sprite image_pallette_float;
    public Sprite image_pallette_warp;
    public Sprite image_pallette_stick;

    public Sprite image_pallette_jump_platform;
    public Sprite image_pallette_speed_platform;
    public Sprite image_pallette_death_platform;
    public Sprite image_pallette_float_platform;
    public Sprite image_pallette_warp_platform;
    public Sprite image_pallette_stick_platform;


    public Sprite image_background_unlock_grey;
    public Sprite image_background_unlock_grey_missing1;
    public Sprite image_background_unlock_colour;
    public Sprite image_solution_play;
    public Sprite image_solution_play_double;
    public Sprite image_editor_info;
    public Sprite image_close;
    public Sprite image_retry;
    public Sprite image_resume;
    public Sprite image_DALVIBEX;
    public Sprite image_likes;
    public Sprite convert_arrow_image;


    public GameObject COINS;
    public GameObject LIKES;
    GameObject coins_world_complete;


    public Sprite image_tick;
    public Image image_fail;

    public Image image_trans;
    private int num_background_buttons = 50;
    /// <summary>
    /// One entry per save slot, 0 to 11. create_buttons_load_save refills it each time it runs, and
    /// a null entry marks an empty slot that the load handler ignores.
    /// </summary>
    private IndividualUserGeneratedLevelEntry[] levelEntries = new IndividualUserGeneratedLevelEntry[12];
    bool share_screenshot_open = false;

    GameObject new_background_load_save;
    GameObject new_background_add_lv_name;
    GameObject new_background_add_user_name;
    GameObject new_background_refesh_network;
    GameObject new_background_success_fail;
    GameObject new_background_confirm_upload;
    GameObject new_background_music;
    GameObject new_background_achievement;
    GameObject new_background_confirm_purchase;
    GameObject new_background_choose_colour;
    GameObject new_background_not_enough_coins;
    GameObject new_background_select_canvas_size;
    GameObject new_popup_background_questions;
    GameObject this_confirm;
    GameObject new_background_pause;
    GameObject new_background_tutorial;
    GameObject more_coins_please;
    GameObject new_background_editor_info;
    GameObject new_background_notifications;
    GameObject new_background_remove_ads;
    GameObject button_close_unlock;
    GameObject new_background_skip_level;
    GameObject new_background_accept_privacy;
    GameObject new_background_add_live_event_code;
    GameObject new_back_fade;
    GameObject new_back_fade_tutorials;
    public GameObject scrollable_container;
    GameObject background_buttons;
    GameObject background_text;
    GameObject background_empty;

    // Use this for initialization
    void Start()
    {


        pop_up_start_y = 0f;
        // The palette reads each entry's unlock flag only here, when its buttons are built, so its
        // locked or unlocked state is fixed for these buttons.
        create_palette_buttons();
        create_editor_menu_buttons();
        create_editor_top_panel();
        // Asks the save data manager to unlock editor background 0 on every Start.
        ResourcesSingleton<SaveDataManager>.Instance.unlock_editor_background(0);

    }

    public void create_editor_top_panel()
    {

        // Instantiate places the object at world (0,50,0) while it has no parent, and SetParent
        // with worldPositionStays false keeps those values as local ones, so the button sits 50
        // units above the panel's origin. The other Instantiate-then-SetParent pairs below follow
        // the same pattern.
        GameObject new_level_name = Instantiate(editor_level_name, new Vector3(0f, 50f, 0f), Quaternion.Euler(new Vector3(0f, 0f, 0f)));
        new_level_name.transform.SetParent(editor_top_panel.transform, false);
        // Opens the naming pop-up in type 0, which only renames the level in the editor, and only
        // outside a tutorial.
        new_level_name.GetComponentInChildren<Button>().onClick.AddListener(() => {
            if (!TUTORIALS.tutorial_active)
            {
                create_add_lv_name_popup(0);
            }
        });

        GameObject play_button = Instantiate(editor_play_button, new Vector3(0f, -30f, 0f), Quaternion.Euler(new Vector3(0f, 0f, 0f)));
        play_button.transform.SetParent(editor_top_panel.transform, false);
        play_button.GetComponentInChildren<Button>().onClick.AddListener(() => {
            // Play works outside a tutorial, or during one only at create-tutorial steps 3 and 9.
            if (!TUTORIALS.tutorial_active || TUTORIALS.tutorial_create_index == 3 || TUTORIALS.tutorial_create_index == 9) {

                // The level is saved for testing before the GAME scene transition starts, and
                // solution recording starts right after.
                SceneSingleton<LevelEditorLevelGenerator>.Instance.SaveLevelForTesting();
                //open game and play this lv
                this_editor_object.StartTransitionToNewScene("GAME");
                SceneSingleton<Solution_Manager>.Instance.start_recording();
                // At step 3 or 9 the tutorial is advanced with the same step number it was on.
                if (TUTORIALS.tutorial_create_index == 3) {
                    TUTORIALS.Instance.TUTORIAL_CREATE(3);
                }
                if (TUTORIALS.tutorial_create_index == 9) {
                    TUTORIALS.Instance.TUTORIAL_CREATE(9);
                }
            }
            });
    }

    public void create_palette_buttons()
    {

        // The palette container sits at local x 50 under the left menu. Its ToggleGroup, kept in
        // t_group, lets only one unlocked entry be on at a time.
        this_toggle_group_left = Instantiate(content_editor_palette, new Vector3(50f, 0f, 0f), Quaternion.Euler(new Vector3(0f, 0f, 0f)));
        this_toggle_group_left.transform.SetParent(editor_left_menu_parent.transform, false);
        this_toggle_group_left.GetComponent<Image>().color = Colours.background;

        t_group = this_toggle_group_left.GetComponent<ToggleGroup>();
        // The loop runs 0 to 8 inclusive, nine entries, matching the nine CELL_ID cases below and
        // the nine labels in create_editor_pallette_text.
        for (int i = 0; i <= 8; i++) {

            // A C# for loop keeps one variable for all passes, so each lambda below captures this
            // per-pass copy; without it every handler would see the final value, 9.
            int index = i;

            
            // The entry is unlocked only when the PlayerPrefs value under its palette_unlocked key
            // is 1. A missing key reads as GetInt's default 0, so it shows as locked.
            int colour_to_unlock = PlayerPrefs.GetInt(SaveDataManager.palette_unlocked[index]);
            if (colour_to_unlock == 1) {

                GameObject newButton = Instantiate(button_palette_colours);
                newButton.transform.SetParent(this_toggle_group_left.transform, false);


                Toggle this_toggle = newButton.GetComponent<Toggle>();
                this_toggle.group = t_group;

                newButton.GetComponent<change_toggle_selection>().set_up(index);

                // palette_colour_selected is static, so the last choice is restored when the
                // palette is rebuilt. isOn is set before the listener is added, so the restore
                // does not call ColorToggle.
                if (index == palette_colour_selected) {
                    this_toggle.isOn = true;
                }

                newButton.GetComponent<Image>().color = (Color)Colours.UI_editor_palette_[index];
                //some tweaking for the eraser
                if (index == 1) {
                    newButton.GetComponent<Image>().sprite = sprite_erase;
                    newButton.GetComponent<Image>().color = Colours.white;
                }
                // this_bool is never checked, so the handler runs both for the toggle turning on
                // and for the one its group turns off; each call sets its own CELL_ID and
                // palette_colour_selected.
                newButton.GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool this_bool) {
                    // Index maps to cell type: 0 NORMAL, 1 NONE (the eraser, which also sends an
                    // analytics event), 2 COIN, 3 JUMP, 4 SPEED, 5 DEATH, 6 FLOAT, 7 TELEPORT, 8
                    // STICKY.
                    if (index == 0) {
                        ColorToggle.Instance.OnToggle(CELL_ID.NORMAL);
                    }
                    if (index == 1) {
                        ColorToggle.Instance.OnToggle(CELL_ID.NONE);
                        Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.EDITOR_eraser);
                    }
                    if (index == 2) {
                        ColorToggle.Instance.OnToggle(CELL_ID.COIN);
                    }
                    if (index == 3) {
                        ColorToggle.Instance.OnToggle(CELL_ID.JUMP);
                    }
                    if (index == 4) {
                        ColorToggle.Instance.OnToggle(CELL_ID.SPEED);
                    }
                    if (index == 5) {
                        ColorToggle.Instance.OnToggle(CELL_ID.DEATH);
                    }
                    if (index == 6) {
                        ColorToggle.Instance.OnToggle(CELL_ID.FLOAT);
                    }
                    if (index == 7) {
                        ColorToggle.Instance.OnToggle(CELL_ID.TELEPORT);
                    }
                    if (index == 8) {
                        ColorToggle.Instance.OnToggle(CELL_ID.STICKY);
                    }
                    palette_colour_selected = index;
                    // Create-tutorial step 7 waits for the coin entry (index 2). It sets COIN
                    // again, advances the tutorial and resets the drawn-segment count to 0.
                    if (TUTORIALS.tutorial_active && TUTORIALS.tutorial_create_index == 7 && index == 2) {
                        ColorToggle.Instance.OnToggle(CELL_ID.COIN);

                        TUTORIALS.Instance.TUTORIAL_CREATE(7);
                        TUTORIALS.num_segments_drawn = 0;
                    }
                        });
            } else {
                //locked blocks

                GameObject newButton = Instantiate(button_palette_colours_locked);

                // Locked entries are plain buttons kept out of the ToggleGroup, so they can't
                // become the drawing tool. The button and its first child both take the palette
                // colour.
                newButton.transform.SetParent(this_toggle_group_left.transform, false);
                newButton.GetComponent<Image>().color = (Color)Colours.UI_editor_palette_[index];
                newButton.transform.GetChild(0).GetComponent<Image>().color = (Color)Colours.UI_editor_palette_[index];
                // The cost is copied into this int when the palette is built, so the lambda keeps
                // that value even if the remote cost array changes later.
                int cost_of_special_platform = RemoteVariables.SPECIAL_PLATFORMS_COSTS[i];
                newButton.GetComponent<Button>().onClick.AddListener(() => {
                    if (!TUTORIALS.tutorial_active) {
                        // Outside a tutorial this opens purchase confirmation type 5 with the
                        // palette index and cost, plus the button's world position.
                        create_confirm_purchase_popup(5, index, 0, cost_of_special_platform, 0, newButton.transform.position.x, newButton.transform.position.y);
                    }
                        });
            }
        }

        // Coin counter 160 units up in the left menu. It shows 20 until update_coins_left writes a
        // value.
        this_num_coins_left = Instantiate(GenericText, new Vector3(0f, 160f, 0f), Quaternion.Euler(new Vector3(0f, 0f, 0f)));
        this_num_coins_left.transform.SetParent(editor_left_menu_parent.transform, false);
        this_num_coins_left.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
        this_num_coins_left.GetComponent<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
        this_num_coins_left.GetComponent<TextMeshProUGUI>().fontSize = 25f;
        this_num_coins_left.GetComponent<Graphic>().color = Colours.background;
        this_num_coins_left.text = "" + 20;


    }
    public static bool likes_are_this_currency = false;
    public static int this_coin_cost;
    TextMeshProUGUI this_num_coins_left;
    int tutorial_type;
    bool editor_menu_text_exists = false;
    bool editor_pallette_text_exists = false;
    public GameObject editor_left_menu_parent;
    public GameObject editor_right_menu_parent;
    public GameObject content_editor_palette;
    GameObject this_toggle_group_left;
    GameObject this_toggle_group_right;
    GameObject editor_text_right;
    GameObject editor_text_left;
    public LevelEditor this_editor_object;
    public GameObject content_editor_menu;
    public GameObject button_editor_menu_right;
    public GameObject button_palette_colours;
    public GameObject button_palette_colours_locked;
    /// <summary>
    /// Static, so the selected palette entry survives a rebuild of the palette buttons and is read
    /// when they are built.
    /// </summary>
    public static int palette_colour_selected;
    GameObject likes_image;
    float pop_up_start_y;
    float pop_up_y_pos;

    ToggleGroup t_group_palette;
    ToggleGroup t_group;

    int button_colour_index = 0;

    public void create_editor_pallette_text()
    {
        // The flag stops a second column from being built until destroy_editor_pallette_text
        // clears it.
        if (!editor_pallette_text_exists)
        {
            // Label column at local x 250, beside the palette at 50. Its background Image is
            // disabled so only the text shows.
            editor_text_left = Instantiate(content_editor_palette, new Vector3(250f, 0f, 0f), Quaternion.Euler(new Vector3(0f, 0f, 0f)));
            editor_text_left.transform.SetParent(editor_left_menu_parent.transform, false);
            editor_text_left.GetComponent<Image>().enabled = false;
            editor_pallette_text_exists = true;
            // Nine labels in the same order as the palette entries 0 to 8.
            for (int i = 0; i < 9; i++)
            {
                int index = i;
                TextMeshProUGUI button_text = Instantiate(GenericText, new Vector3(0f, UI_layout.title_largeback_y, 0f), Quaternion.Euler(0f, 0f, 0f));
                button_text.transform.SetParent(editor_text_left.transform, false);
                button_text.color = Colours.white;
                button_text.fontSize = UI_layout.fontsize_medium_canvas;
                button_text.characterSpacing = UI_layout.main_font_kerning;
                button_text.alignment = TextAlignmentOptions.Left;
                // The grid cell size (300 by 70) spaces the labels. It gets the same value on each
                // pass.
                editor_text_left.GetComponent<GridLayoutGroup>().cellSize = new Vector2(300f, 70f);
                if (index == 0)
                {
                    button_text.text = Text_Data.EDITOR_pallette_default;
                }
                if (index == 1)
                {
                    button_text.text = Text_Data.EDITOR_pallette_eraser;
                }
                if (index == 2)
                {
                    button_text.text = Text_Data.EDITOR_pallette_coins;
                }
                if (index == 3)
                {
                    // Indices 3 to 8 read MENU_play_title_ entries 0 to 5. For example, index 5
                    // (the DEATH cell) uses entry 2.
                    button_text.text = Text_Data.MENU_play_title_[index - 3];
                }
                if (index == 4)
                {
                    button_text.text = Text_Data.MENU_play_title_[index - 3];
                }
                if (index == 5)
                {
                    button_text.text = Text_Data.MENU_play_title_[index - 3];
                }
                if (index == 6)
                {
                    button_text.text = Text_Data.MENU_play_title_[index - 3];
                }
                if (index == 7)
                {
                    button_text.text = Text_Data.MENU_play_title_[index - 3];
                }
                if (index == 8)
                {
                    button_text.text = Text_Data.MENU_play_title_[index - 3];
                }
            }
        }
    }
    public void destroy_editor_pallette_text()
    {
        // Destroy takes effect at the end of the frame, but the flag is cleared at once, so a
        // create call in the same frame builds a fresh column.
        Destroy(editor_text_left);
        editor_pallette_text_exists = false;
    }
    public void update_coins_left(int coins_left)
    {
        // Changes only the shown text. this_num_coins_left is created by create_palette_buttons
        // during Start, so this must not be called before then.
        this_num_coins_left.text = "" + coins_left;
    }
    public void create_editor_menu_buttons()
    {
        // Action buttons sit at local x -50 under the right menu, mirroring the palette's position
        // on the left.
        this_toggle_group_right = Instantiate(content_editor_menu, new Vector3(-50f, 0f, 0f), Quaternion.Euler(new Vector3(0f, 0f, 0f)));
        this_toggle_group_right.transform.SetParent(editor_right_menu_parent.transform, false);
        this_toggle_group_right.GetComponent<Image>().color = Colours.background;
        // Eight actions. Their order fixes the sprite, the click case and the label in
        // create_editor_menu_text, so all three must change together.
        for (int i = 0; i < 8; i++)
        {
            int index = i;
            GameObject newButton = Instantiate(button_editor_menu_right);


            newButton.transform.SetParent(this_toggle_group_right.transform, false);


            // Every action button shares one green tint; only the sprite chosen by index tells
            // them apart.
            newButton.GetComponent<Image>().color = Colours.menu_green;
            if (index == 0)
            {
                newButton.GetComponent<Image>().sprite = sprite_new;
            }
            if (index == 1)
            {
                newButton.GetComponent<Image>().sprite = sprite_load;

            }
            if (index == 2)
            {
                newButton.GetComponent<Image>().sprite = sprite_save;

            }
            if (index == 3)
            {
                newButton.GetComponent<Image>().sprite = sprite_rotate_left;

            }
            if (index == 4)
            {
                newButton.GetComponent<Image>().sprite = sprite_rotate_right;

            }
            if (index == 5)
            {
                newButton.GetComponent<Image>().sprite = sprite_background;

            }
            if (index == 6)
            {
                newButton.GetComponent<Image>().sprite = sprite_canvas_increase;

            }
            if (index == 7)
            {
                newButton.GetComponent<Image>().sprite = sprite_question_mark;
            }

            newButton.GetComponentInChildren<Button>().onClick.AddListener(() => {
                // Outside a tutorial every action works. During one, only the save case further
                // down can run.
                if (!TUTORIALS.tutorial_active) {
                    
                    if (index == 0) {
                        // New clears the level and recenters the camera at once, with no
                        // confirmation step.
                        SceneSingleton<LevelEditorLevelGenerator>.Instance.ClearLevel();
                        SceneSingleton<CameraController>.Instance.reset_cam_poisition();

                    }
                    if (index == 1) {
                        //load level
                        create_load_popup(true, false, 0);
                    }
                    if (index == 2) {
                        //save level
                        create_load_popup(false, false, 0);
                    }
                    if (index == 3) {
                        //rotate left
                        SceneSingleton<LevelEditorLevelGenerator>.Instance.RotateWorld(1, 11.25f);
                    }
                    if (index == 4) {
                        //rotate right
                        SceneSingleton<LevelEditorLevelGenerator>.Instance.RotateWorld(-1, 11.25f);
                    }
                    if (index == 5) {
                        //background
                        
                        create_background_colour_popup(0, false, false);
                    }
                    if (index == 6) {
                        //increase size
                        
                        create_canvas_size_popup(0, false);
                    }
                    if (index == 7) {
                        //tuitorial
                        POP_UP_generic.Instance.questions("", Text_Data.QUESTION_create_tutorial, 7, 1);
                    }
                }
                // This check sits outside the tutorial guard above. At create-tutorial step 12 the
                // save button advances the tutorial and opens the save pop-up.
                if (TUTORIALS.tutorial_active && TUTORIALS.tutorial_create_index == 12 && index == 2)
                {
                    TUTORIALS.Instance.TUTORIAL_CREATE(12);
                    create_load_popup(false, false, 0);
                }
            });
        }

        


    }
    public void create_editor_menu_text()
    {
        if (!editor_menu_text_exists)
        {
            // Text column at local x -250, mirroring the palette labels. Its labels are
            // right-aligned in 300 by 50 cells, one per action in button order.
            editor_text_right = Instantiate(content_editor_menu, new Vector3(-250f, 0f, 0f), Quaternion.Euler(new Vector3(0f, 0f, 0f)));
            editor_text_right.transform.SetParent(editor_right_menu_parent.transform, false);
            editor_text_right.GetComponent<Image>().enabled = false;
            editor_menu_text_exists = true;
            for (int i = 0; i < 8; i++)
            {
                int index = i;
                TextMeshProUGUI button_text = Instantiate(GenericText, new Vector3(0f, UI_layout.title_largeback_y, 0f), Quaternion.Euler(0f, 0f, 0f));
                button_text.transform.SetParent(editor_text_right.transform, false);
                button_text.color = Colours.white;
                button_text.fontSize = UI_layout.fontsize_medium_canvas;
                button_text.characterSpacing = UI_layout.main_font_kerning;
                button_text.alignment = TextAlignmentOptions.Right;
                editor_text_right.GetComponent<GridLayoutGroup>().cellSize = new Vector2(300f, 50f);

                if (index == 0)
                {
                    button_text.text = Text_Data.EDITOR_new;
                }
                if (index == 1)
                {
                    button_text.text = Text_Data.EDITOR_load;
                }
                if (index == 2)
                {
                    button_text.text = Text_Data.EDITOR_save;
                }
                if (index == 3)
                {
                    button_text.text = Text_Data.EDITOR_rotate_left;
                }
                if (index == 4)
                {
                    button_text.text = Text_Data.EDITOR_rotate_right;
                }
                if (index == 5)
                {
                    button_text.text = Text_Data.EDITOR_select_background;
                }
                if (index == 6)
                {
                    button_text.text = Text_Data.EDITOR_select_canvas_size;
                }
                if (index == 7)
                {
                    button_text.text = Text_Data.EDITOR_tutorial;
                }
            }
        }
    }
    public void destroy_editor_menu_text()
    {
        // Same deferred Destroy as the palette labels; the flag is cleared straight away so the
        // column can be rebuilt.
        Destroy(editor_text_right);
        editor_menu_text_exists = false;
    }
    public Sprite sprite_new;
    public Sprite sprite_load;
    public Sprite sprite_save;
    public Sprite sprite_rotate_left;
    public Sprite sprite_rotate_right;
    public Sprite sprite_background;
    public Sprite sprite_music;
    public Sprite sprite_canvas_increase;
    public Sprite sprite_question_mark;
    public Sprite sprite_coin;
    public Sprite sprite_erase;
    public Sprite sprite_divider;
    public Sprite sprite_tick;
    public Text num_coins_left;
    public Sprite sprite_explore;
    public Sprite sprite_create;
    public Sprite sprite_down_arrow;

    public Sprite sprite_background_back;
    public Sprite sprite_background_default;
    public Sprite sprite_background_coins;
    public Sprite sprite_background_jump;
    public Sprite sprite_background_speed;
    public Sprite sprite_background_float;
    public Sprite sprite_background_death;
    public Sprite sprite_background_warp;
    public Sprite sprite_background_stick;

    /// <summary>
    /// Content holder of the most recent load/save pop-up. create_buttons_load_save adds the slot
    /// buttons to it, so create_load_popup must set it first.
    /// </summary>
    GameObject newContent;
    /// <summary>
    /// Mode of the most recent load/save pop-up. Slot handlers read it when clicked, not when
    /// built.
    /// </summary>
    bool is_load_on;
    /// <summary>
    /// Static layer flag passed to Scroll_pop_ups. create_load_popup only sets it to 1; a layer of
    /// 0 leaves the earlier value in place.
    /// </summary>
    public static int first_pop_up_onscreen = 0;

    public InputField text_input;
    InputField text_add;
    public GameObject content_load_save;
    public GameObject content_music;
    public GameObject content_backgrounds;
    public GameObject content_backgrounds_text;
    public GameObject content_canvas_size;
    public GameObject content_empty;
    Texture2D screenshot_saved;
    public TextMeshProUGUI GenericText;
    public GameObject button_CREATE;
    public GameObject button_backgrounds;
    public GameObject button_backgrounds_locked;
    public GameObject button_backgrounds_empty;
    public GameObject button_audio_pack;
    public GameObject button_audio_pack_locked;
    public GameObject button_canvas_resize;
    public GameObject button_canvas_resize_locked;
    public Image screen_image;
    public Sprite sprite_canvas_small;
    public Sprite sprite_canvas_medium;
    public Sprite sprite_canvas_large;
    public Sprite sprite_palette_coin;
    public Sprite sprite_palette_normal;
    public Sprite sprite_no_ads;
    public Sprite sprite_rate_game;
    public Sprite button_fade_out;
    public Sprite button_load_save_empty;
    public bool save_menu_open;
    int load_save_y_index;
    int music_y_index;
    int background_colour_y_index;
    public Text popup_num;
    /// <summary>
    /// Save slot picked in the save pop-up. Naming type 1 saves into this slot once a name is
    /// accepted.
    /// </summary>
    int selectedIndex;
    /// <summary>
    /// Live text of the naming pop-up's input. It is cleared when each naming pop-up opens and
    /// updated on each edit.
    /// </summary>
    public static string currentName;
    string user_name;
    int current_menu_index;
    bool receive_coins;
    public static int background_colour_selected;
    public static int audio_pack_selected;
    public static int canvas_size_selected;
    string completed_level_name;
    string lv_name_string;
    public static bool user_name_registered;
    public static bool level_name_added;
    public static int level_upload_step;
    bool name_exists;
    int timer5;
    public static float congrats_x;
    public static float congrats_y;
    float scroll_amount;
    public static float last_scroll_pos;
    GameObject background_button_container;
    public Image image_divider;
    public GameObject empty_object;
    TextMeshProUGUI title_notification;
    TextMeshProUGUI details_notification;
    TextMeshProUGUI title_questions;
    TextMeshProUGUI details_questions;
    TextMeshProUGUI title_tutorial;
    TextMeshProUGUI details_tutorial;
    string event_upload_code;
    bool likes_info_active;

    public void create_load_popup(bool load, bool refreshing, int pop_up_layer)
    {
   

        open_pop_up();
        // Stored before the slot buttons exist, because their click handlers read it later.
        is_load_on = load;

        // Hierarchy is parentCanvas, then the fade layer, then the frame at pop_up_y_pos, then the
        // content and title, so closing the frame carries its children with it.
        new_back_fade = Instantiate(pop_up_back_fade, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
        new_back_fade.transform.SetParent(parentCanvas.transform, false);
        new_background_load_save = Instantiate(popup_background_large, new Vector3(0f, pop_up_y_pos, 0f), Quaternion.Euler(0f, 0f, 0f));
        new_background_load_save.transform.SetParent(new_back_fade.transform, false);
        Scroll_pop_ups thisBackground = new_background_load_save.GetComponent<Scroll_pop_ups>();
        // Layer 1 marks this as the first pop-up on screen.
        if (pop_up_layer == 1)
        {
            first_pop_up_onscreen = 1;
        }
        thisBackground.set_up_OPEN(first_pop_up_onscreen, refreshing);

        GameObject newCloseParent = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(2, 1, 1, 3, 3,false, new_background_load_save);
        newCloseParent.GetComponentInChildren<Button>().onClick.AddListener(() => {
            // Outside a tutorial the close button marks the menu closed and runs the close
            // transition. At step 15 it does the same and advances the tutorial; that check does
            // not test tutorial_active.
            if (!TUTORIALS.tutorial_active) {
                save_menu_closed();
                thisBackground.start_close_transition(1);
            }
            if (TUTORIALS.tutorial_create_index == 15) {
                save_menu_closed();
                thisBackground.start_close_transition(1);
                TUTORIALS.Instance.TUTORIAL_CREATE(15);
            }
            });

        // newContent is replaced here, so the slot buttons built next go into this pop-up's
        // content.
        newContent = Instantiate(content_load_save, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
        newContent.transform.SetParent(new_background_load_save.transform, false);
        TextMeshProUGUI button_text = Instantiate(GenericText, new Vector3(0f, UI_layout.title_largeback_y, 0f), Quaternion.Euler(0f, 0f, 0f));
        button_text.transform.SetParent(new_background_load_save.transform, false);
        button_text.color = Colours.white;
        button_text.fontSize = UI_layout.fontsize_large_canvas;
        button_text.characterSpacing = UI_layout.main_font_kerning;
        if (load) {
            button_text.text = Text_Data.EDITOR_load;
        } else {
            button_text.text = Text_Data.EDITOR_save;
        }
        
        // Runs last, after newContent and is_load_on have been set for this pop-up.
        create_buttons_load_save();
    }

    /// <summary>
    /// Fills the load/save pop-up with the twelve level slots, numbered as in LevelEditorSaveLoad.
    /// Load opens a saved slot; save asks for the level name and then stores the level in the
    /// chosen slot.
    /// </summary>
    public void create_buttons_load_save()
    {
        // Stays true until save_menu_closed runs from a close or a load.
        save_menu_open = true;
        for (int i = 0; i < 12; i++)
        {
            int index = i;
            // Each pass reloads the slot from SaveDataManager, so the list reflects saves made
            // since the last opening.
            levelEntries[index] = ResourcesSingleton<SaveDataManager>.Instance.LoadUserLevelFromSlot(index);

            GameObject newButton = Instantiate(button_CREATE);
            newButton.transform.SetParent(newContent.transform, false);
            TextMeshProUGUI slot_text = newButton.GetComponentInChildren<TextMeshProUGUI>();
            slot_text.fontSize = UI_layout.button_generic_number_font_size;
            slot_text.characterSpacing = UI_layout.main_font_kerning;
            // Labels are 1-based: slot 0 shows 1 and slot 11 shows 12. An empty slot gets the
            // empty sprite and no number.
            slot_text.text = (index + 1).ToString();
            if (levelEntries[index] == null)
            {
                newButton.GetComponent<Image>().sprite = button_load_save_empty;
                slot_text.text = string.Empty;
            }

            newButton.GetComponentInChildren<Button>().onClick.AddListener(() => {
                if (is_load_on)
                {
                    // Load accepts only filled slots and works only outside a tutorial. It loads
                    // the level, marks the menu closed and closes the frame.
                    if (!TUTORIALS.tutorial_active && levelEntries[index] != null)
                    {
                        SceneSingleton<LevelEditorLevelGenerator>.Instance.LoadLevelPlayer(index);
                        save_menu_closed();
                        new_background_load_save.GetComponent<Scroll_pop_ups>().start_close_transition(1);
                    }
                }
                // In the create tutorial, picking the slot is step 13; naming it is step 14.
                else if (!TUTORIALS.tutorial_active || TUTORIALS.tutorial_create_index == 13)
                {
                    // Save accepts empty and filled slots, so it can fill a new slot or overwrite
                    // one. Nothing is saved until a name is accepted.
                    selectedIndex = index;
                    if (TUTORIALS.tutorial_active)
                    {
                        TUTORIALS.Instance.TUTORIAL_CREATE(13);
                    }
                    create_add_lv_name_popup(1);
                }
            });
        }
    }

    public void save_menu_closed()
    {
        save_menu_open = false;
    }

    /// <summary>
    /// Asks for a level name. Type 0 renames the level in the editor, type 1 names it and saves it
    /// in the slot picked in the save pop-up (confirm_purchase 7 then rebuilds the slot list), and
    /// type 2 names it before an upload, where a name already uploaded is refused. An empty name
    /// is refused too.
    /// </summary>
    public void create_add_lv_name_popup(int type)
    {
        // Cleared so that a name typed in an earlier naming pop-up cannot be confirmed unedited.
        currentName = string.Empty;
        // title is declared before the call so the confirm lambda can use it. The lambda runs only
        // on confirm, after title has been assigned.
        TextMeshProUGUI title = null;
        title = create_name_input_popup(Text_Data.EDITOR_add_level_name, delegate (string new_name) { currentName = new_name; }, () => {
            // The uploaded-name check applies only to type 2. If "Hill" is already in
            // level_names_uploaded, type 2 refuses it while type 1 accepts it.
            name_exists = type == 2 && SaveDataManager.level_names_uploaded.Contains(currentName);
            if (string.IsNullOrEmpty(currentName) || name_exists)
            {
                // On refusal the pop-up stays open and only its title changes, asking for a
                // different name.
                title.text = Text_Data.EDITOR_add_different_level_name;
                return;
            }
            // The name is set on the generator before the type 1 save below.
            SceneSingleton<LevelEditorLevelGenerator>.Instance.SetCurrentLevelName(currentName);
            level_name_added = true;
            if (type == 1)
            {
                SceneSingleton<LevelEditorLevelGenerator>.Instance.SaveLevelPlayer(selectedIndex);
                if (TUTORIALS.tutorial_active && TUTORIALS.tutorial_create_index == 14)
                {
                    TUTORIALS.Instance.TUTORIAL_CREATE(14);
                }
                // Type 1 does not close the naming pop-up here; it passes the slot to
                // confirm_purchase type 7.
                confirm_purchase(7, selectedIndex, 0, false);
            }
            else
            {
                // Types 0 and 2 close the naming pop-up, and type 2 then hands over to
                // UploadManager to continue the upload.
                new_background_add_lv_name.GetComponent<Scroll_pop_ups>().start_close_transition(1);
                if (type == 2)
                {
                    SceneSingleton<UploadManager>.Instance.check_if_level_name_added();
                }
            }
        }, null);
        // The naming pop-up's frame is the title's parent. It is stored once
        // create_name_input_popup returns, before any confirm click can use it at the close step.
        new_background_add_lv_name = title.transform.parent.gameObject;
    }

}
