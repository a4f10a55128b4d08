/*
 * Builds the main menu out of rotating wheels of UI panels. On Awake it lays out the eight-segment
 * title wheel, with one coloured wedge and icon per section, and checks the daily-challenge reset
 * and the theme-world unlocks. setup_submenu reads the static menu_type and fills
 * menu_offset_angle and number_of_menus through update_menu_data. It then creates a static
 * container, a rotating sub-wheel and one scroller panel per entry, using create_menu_panel to
 * choose the content, title and subtitle builders for that menu type. Panel text passes through
 * the shared fields this_text, this_sub_text and fontSize, so each text helper must run just
 * before the panel it feeds; the refresh methods rebuild single panels on the existing sub-wheel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UnityEngine.Purchasing;

/// <summary>
/// Scene-wide singleton, so other components reach the menu builder through
/// SceneSingleton&lt;Create_Main_Menu&gt;.Instance rather than holding a reference.
/// </summary>
public class Create_Main_Menu : SceneSingleton<Create_Main_Menu>
{
    public GameObject fixedCanvas;
    public GameObject canvas;
    public GameObject scroller;
    public GameObject viewport;
    public GameObject content_play;
    public GameObject content_explore;
    public GameObject content_achievements;
    public GameObject content_settings;
    public GameObject content_store;
    public GameObject content_create;
    public GameObject content_empty;
    public GameObject content_menu_locked;
    public GameObject content_text;

    /// <summary>
    /// The most recently built panel; create_menu_panel overwrites it on every call, so it only
    /// points at the last panel made.
    /// </summary>
    GameObject newScroller;
    public GameObject UI_menu_top_panel;
    public GameObject content_music;
    public GameObject content_paddle_index;
    public GameObject paddle_index_icon;
    public GameObject back_panel;

    public GameObject Button_music;

    public GameObject panel;
    public GameObject main_menu_panel;
    public GameObject button_1;
    public GameObject button_2;
    public GameObject button_3;
    public GameObject button_explore;
    public GameObject button_settings;

    public GameObject button_empty;
    public GameObject button_create;
    public TextMeshProUGUI title;
    public TextMeshProUGUI main_menu_text;
    public Image image_button;
    public Image image_title_menus;
    public GameObject button_exit;
    public GameObject button_zoom;
    public GameObject new_button_exit;
    public GameObject manager_explore;

    public GameObject wheel;
    public GameObject sub_menu_container;
    public GameObject sub_menu_container_static;
    public GameObject wedge;
    public GameObject wedge_med;
    public GameObject wedge_mask;
    public GameObject thisWheelLocal;
    public GameObject thisWedgeLocal;
    public GameObject image_wedge_title;

    /// <summary>
    /// Chooses which submenu setup_submenu builds. Going by the content each branch creates: 2 play
    /// worlds, 3 explore, 4 store, 5 settings, 6 achievements, 7 friends, 8 create. Awake sets it
    /// to 1 for the title wheel.
    /// </summary>
    public static int menu_type;
    public static int current_menu_setup;
    public static int current_menu;
    public static int game_state;

    /// <summary>
    /// Angles in degrees for the title wheel segments; setup_title_menu fills only the first eight
    /// of the ten slots.
    /// </summary>
    public static float[] circle_offset_angle = new float[10];
    /// <summary>
    /// Per-panel angles on the sub-wheel, written by update_menu_data; play and friends use ten of
    /// the twelve slots.
    /// </summary>
    public static int[] menu_offset_angle = new int[12];
    public static int[] current_level_this_world = new int[10];
    public static int[,] current_level_this_taps = new int[10, 15];
    public static int[,] current_level_this_time = new int[10, 15];
    public static float[] menu_rotation = new float[20];

    public string this_text;
    public string this_sub_text;
    Color this_colour;
    int this_paddle;

    int fontSize;
    int fontSize_sub;

    int button_type;

    /// <summary>
    /// Only slot 0 is written here, set to 1 for the create menu.
    /// </summary>
    int[] button_count_menu = new int[16];

    public static bool destroy_current_paddle = false;

    public static List<int> list_of_uploaded_level_indexs = new List<int>();

    public Sprite play;
    public Sprite explore;
    public Sprite achievements;
    public Sprite settings;
    public Sprite store;
    public Sprite create;
    public Sprite friends;
    public Sprite daily;
    public Sprite no_ads;
    /// <summary>
    /// A field that none of the code here reads or writes.
    /// </summary>
    int j;
    /// <summary>
    /// Static, so the chosen background option survives scene reloads while the app runs.
    /// </summary>
    public static int BACKGROUND_COLOUR_OPTION = 1;

    int current_menu_button_count;
    int number_of_circle_menus;
    public static int number_of_menus;
    public static int number_of_paddles;

    public static int MENU_OPTION;

    public static int title_menu_rotation_index = 0;

    /// <summary>
    /// Awake starts this at -10 and sets the target to 0, so the menu begins away from its resting
    /// zoom layer.
    /// </summary>
    public static int current_menu_zoom_layer;
    public static int target_menu_zoom_layer;
    public static int buttons_loaded;
    public static int CURRENT_WORLD;

    public static int index_to_rotate_to;
    int total_likes;

    /// <summary>
    /// Local offsets used for every content block and title: content sits 360 up and 160 forward in
    /// its scroller, and titles add text_world_z_pos, giving z 160 - 60 = 100.
    /// </summary>
    int content_y_pos = 360;
    int content_z_pos = 160;
    int text_world_z_pos = -60;

    public static int active_camera = 1;

    GameObject newWheel_sub;
    GameObject new_static_sub;

    public ScrollRect myViewport;

    public static string[] levelNamesALL = null;

    public static string[] creatorNamesALL = null;

    public static string[] uploadIdsALL = null;

    public static string[] entryIdsALL = null;

    public static int[] ratingsALL = null;
    public static int[] times_played_ALL = null;

    public static float cam_scroller_offset = 0;
    public TextMeshProUGUI user_name;
    /// <summary>
    /// Private and not assigned in this class, so it stays 0 and both wheels are centred on y 0,
    /// with the sub-wheel lowered by UI_layout.paddle_container_offset_y.
    /// </summary>
    int circle_centre;
    ScrollRect[] myScrollRect = new ScrollRect[20];

    /// <summary>
    /// Passed to NetworkPrompt as the callback for the login attempt in OnDownloadComplete.
    /// </summary>
    [SerializeField] UnityEvent afterLogIn = null;
    public static bool play_button_active = true;
    /// <summary>
    /// Frame delay handed to the static sub-menu container's Change_Alpha.
    /// </summary>
    int scroller_alpha_delay;
    int number_uploaded_levels;
    public static bool themes_unlocked = false;
    public static bool theme_worlds_open = false;
    public static int theme_worlds_opening_count = 0;
    /// <summary>
    /// Starting defaults for the world counts; nothing in this class changes them.
    /// </summary>
    public static int number_of_new_platform_worlds = 6;
    public static int number_of_themed_worlds = 3;
    public static int number_segments;
    /// <summary>
    /// Order matters: the title wheel is built before menu_type is set to 1, and TRANSITIONING is
    /// raised once the zoom layers are set.
    /// </summary>
    void Awake()
    {
        scroller_alpha_delay = 15;
        game_state = 1;
        active_camera = 1;
        setup_title_menu();
        menu_type = 1;
        current_menu_zoom_layer = -10;
        target_menu_zoom_layer = 0;
        Transition_Manager.TRANSITIONING = true;
        // Runs on every main-menu load, so the daily-challenge reset check happens each time the
        // scene opens.
        SceneSingleton<DAILY_challenges>.Instance.check_days_since_last_reset();
        //check theme worlds have been unlocked
        if (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[1]) == 1 &
             PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[2]) == 1 &
             PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[3]) == 1 &
            PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[4]) == 1 &
            PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[5]) == 1)
        {
            // The condition uses the non-short-circuit &, so all five PlayerPrefs keys are read.
            // Both flags turn on only when worlds 1 through 5 each store 1; a missing key reads as
            // 0 and keeps the themes locked.
            themes_unlocked = true;
            theme_worlds_open = true;
        }
    }

    /// <summary>
    /// Builds the title wheel: one wheel object, optional paddle indicators on narrow screens, then
    /// one wedge per segment with a coloured pulsing image and an icon sprite.
    /// </summary>
    private void setup_title_menu()
    {
        number_segments = 8;
        //calculate offset angle
        circle_offset_angle[0] = 0;
        // 360 / number_segments is integer division before conversion to float; with 8 segments
        // this gives 45, so the offsets run 0, 45, 90 up to 315.
        circle_offset_angle[1] = 360 / number_segments;
        circle_offset_angle[2] = 360 / number_segments * 2;
        circle_offset_angle[3] = 360 / number_segments * 3;
        circle_offset_angle[4] = 360 / number_segments * 4;
        circle_offset_angle[5] = 360 / number_segments * 5;
        circle_offset_angle[6] = 360 / number_segments * 6;
        circle_offset_angle[7] = 360 / number_segments * 7;

        GameObject newWheel = Instantiate(wheel, new Vector3(0, circle_centre, 0), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
        newWheel.transform.SetParent(canvas.transform, false);
        Rotate_main_menus thisWheelCode = newWheel.GetComponent<Rotate_main_menus>();
        // Mode 1 marks this as the title wheel; setup_submenu passes 2 for sub-wheels.
        thisWheelCode.setup_object(1);
        // Indicator dots are only added when the aspect ratio is below 0.6, which is a tall,
        // narrow portrait screen; wider screens get the wheel alone.
        if (UI_layout.aspect_ratio < 0.6f)
        {
            //paddle indicators
            GameObject paddleIndicator = Instantiate(content_paddle_index, new Vector3(0, 280, -200), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
            paddleIndicator.transform.SetParent(canvas.transform, false);
            //list paddle info
            for (int i = 0; i < number_segments; i++)
            {
                GameObject paddle_index = Instantiate(paddle_index_icon, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
                paddle_index.transform.SetParent(paddleIndicator.transform, false);
                Change_paddle_indicator_colour thisPaddleIndicatorInfo = paddle_index.GetComponent<Change_paddle_indicator_colour>();
                // Mode 1 and the segment index tie each dot to its title segment; the submenu
                // version passes 2.
                thisPaddleIndicatorInfo.setup_object(1, i);
            }
        }
        for (int i = 0; i < number_segments; i++)
        {
            // The Z rotation is negative, so segments are laid out clockwise: segment 3 sits at
            // -135 degrees.
            GameObject newWedge = Instantiate(wedge_med, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, -circle_offset_angle[i]))) as GameObject;
            newWedge.transform.SetParent(newWheel.transform, false);
            wedge_button_control thisWedgeControl = newWedge.GetComponent<wedge_button_control>();
            // i + 2 matches the menu_type number whose branch builds the content this segment is
            // coloured and labelled for: segment 0 (play) gets 2, segment 1 (explore) gets 3, up
            // to segment 6 (create) with 8. Segment 7 (daily) gets 9.
            thisWedgeControl.setup(i + 2);
            GameObject image_wedge = Instantiate(image_wedge_title, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
            image_wedge.transform.SetParent(thisWedgeControl.transform, false);
            pulsing_object thisImage = image_wedge.transform.GetComponent<pulsing_object>();
            // Each wedge image gets its segment index as its first argument, so each wedge is set
            // up with its own index.
            thisImage.setup(i, 1, false, 1f, 1);
            //set colours
            if (i == 0)
            {
                image_wedge.transform.GetComponent<Image>().color = (Colours.UI_play);
            }
            if (i == 1)
            {
                image_wedge.transform.GetComponent<Image>().color = (Colours.UI_explore);
            }
            if (i == 2)
            {
                image_wedge.transform.GetComponent<Image>().color = (Colours.UI_store);
            }
            if (i == 3)
            {
                image_wedge.transform.GetComponent<Image>().color = (Colours.UI_settings);
            }
            if (i == 4)
            {
                image_wedge.transform.GetComponent<Image>().color = (Colours.UI_achievements);
            }
            if (i == 5)
            {
                image_wedge.transform.GetComponent<Image>().color = (Colours.UI_friends);
            }
            if (i == 6)
            {
                image_wedge.transform.GetComponent<Image>().color = (Colours.UI_create);
            }
            if (i == 7)
            {
                image_wedge.transform.GetComponent<Image>().color = (Colours.UI_daily);
            }
            // The icon sits 14 units up and slightly in front of the wedge image, so it draws on
            // top.
            Image label_image = Instantiate(image_title_menus, new Vector3(0, 14.0f, -0.1f), Quaternion.Euler(new Vector3(0, 0, (0)))) as Image;
            label_image.transform.SetParent(image_wedge.transform, false);
            if (i == 0)
            {
                label_image.sprite = (play);
            }

            if (i == 1)
            {
                label_image.sprite = explore;
            }
            if (i == 2)
            {
                label_image.sprite = store;
            }
            if (i == 3)
            {
                label_image.sprite = settings;
            }
            if (i == 4)
            {
                label_image.sprite = achievements;
            }
            if (i == 5)
            {
                label_image.sprite = friends;
            }
            if (i == 6)
            {
                label_image.sprite = create;
            }
            if (i == 7)
            {
                label_image.sprite = daily;
            }

            // Every icon is tinted with the background colour, so icons read as cut-outs against
            // the coloured wedge.
            label_image.color = (Colours.background);
        }
    }

    /// <summary>
    /// Fills number_of_menus and menu_offset_angle for the current menu_type; menu types with no
    /// branch here leave the previous values in place.
    /// </summary>
    void update_menu_data()
    {
        if (menu_type == 2)
        {
            number_of_menus = 10;
            for (int i = 0; i < number_of_menus; i++)
            {
                // Ten panels 36 degrees apart cover the full circle: 0, 36, up to 324.
                menu_offset_angle[i] = i * 36;
            }
        }
        if (menu_type == 3)
        {
            if (GlobalSettings.DOWNLOADING_ACTIVE)
                number_of_menus = 8;
            else
                number_of_menus = 7;
            // 360 / number_of_menus is integer division, so rounding has nothing left to round: 7
            // menus give 51 and angles 0 to 357, while 8 menus give an even 45.
            int segment_angle = Mathf.RoundToInt(360 / number_of_menus);
            // Always fills eight slots, even when only seven menus are shown.
            for (int i = 0; i < 8; i++)
            {
                menu_offset_angle[i] = segment_angle * i;
            }
        }
        if (menu_type == 6)
        {
            number_of_menus = 4;
            // Four hand-set angles that are not evenly spaced.
            menu_offset_angle[0] = 0;
            menu_offset_angle[1] = 120;
            menu_offset_angle[2] = 190;
            menu_offset_angle[3] = 240;
        }
        if (menu_type == 5)
        {
            if (GlobalSettings.TESTING_ACTIVE)
                number_of_menus = 3;
            else
                number_of_menus = 2;
            // All three angles are written even when only two settings panels are shown, so a
            // third panel has its angle ready.
            menu_offset_angle[0] = 0;
            menu_offset_angle[1] = 180;
            menu_offset_angle[2] = 270;
        }
        if (menu_type == 4)
        {
            number_of_menus = 2;
            menu_offset_angle[0] = 0;
            menu_offset_angle[1] = 180;
        }
        if (menu_type == 7)
        {
            number_of_menus = 10;
            for (int i = 0; i < number_of_menus; i++)
            {
                menu_offset_angle[i] = i * 36;
            }
        }
        if (menu_type == 8)
        {
            number_of_menus = 1;
            menu_offset_angle[0] = 0;
            // The create menu has a single panel.
            number_of_paddles = 1;
            button_count_menu[0] = 1;
        }
    }

    /// <summary>
    /// Builds the submenu for menu_type. Except for the create menu, it makes a static container on
    /// the canvas, a rotating sub-wheel inside it, a row of indicator dots, and then one panel per
    /// entry at the angles from update_menu_data.
    /// </summary>
    public void setup_submenu()
    {
        // Must run first: the loops below read number_of_menus and menu_offset_angle.
        update_menu_data();
        if (menu_type != 8)
        {
            new_static_sub = Instantiate(sub_menu_container_static, new Vector3(0, 0, 43), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
            new_static_sub.transform.SetParent(canvas.transform, false);
            destroy_object thisDestroyer = new_static_sub.GetComponent<destroy_object>();
            // The container is registered with destroy_object under the same "scroller" tag used
            // for each panel in create_menu_panel.
            thisDestroyer.setup_object(2, "scroller", 13456);
            Change_Alpha thisAlphaChanger = new_static_sub.GetComponent<Change_Alpha>();
            thisAlphaChanger.setup_object(scroller_alpha_delay);
        }

        // The sub-wheel is parented to new_static_sub, so the static container must be created
        // first. For the create menu neither is made, and newWheel_sub keeps whatever it held
        // before.
        if (menu_type != 8)
        {
            newWheel_sub = Instantiate(sub_menu_container, new Vector3(0, circle_centre - UI_layout.paddle_container_offset_y, 0), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
            newWheel_sub.transform.SetParent(new_static_sub.transform, false);
            Rotate_main_menus thisWheelCode = newWheel_sub.GetComponent<Rotate_main_menus>();
            thisWheelCode.setup_object(2);
        }

        if (menu_type != 8)
        {
            //paddle indicators
            GameObject paddleIndicator = Instantiate(content_paddle_index, new Vector3(0, 310, (0)), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
            paddleIndicator.transform.SetParent(new_static_sub.transform, false);
            //list paddle info
            for (int i = 0; i < number_of_menus; i++)
            {
                GameObject paddle_index = Instantiate(paddle_index_icon, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
                paddle_index.transform.SetParent(paddleIndicator.transform, false);
                Change_paddle_indicator_colour thisPaddleIndicatorInfo = paddle_index.GetComponent<Change_paddle_indicator_colour>();
                thisPaddleIndicatorInfo.setup_object(2, i);
            }
        }

        if (menu_type == 2)
        {
            // text_for_play sets this_text and this_sub_text; create_menu_panel takes the title as
            // an argument but reads the subtitle straight from the field, so the two calls must
            // stay in this order.
            for (int i = 0; i < number_of_menus; i++)
            {
                //text
                text_for_play(i);
                this_paddle = i;
                //position
                create_menu_panel(this_paddle, this_text, this_colour, menu_offset_angle[i], menu_type, newWheel_sub.transform);
            }
        }

        if (menu_type == 3)
        {
            // this_colour is set before text_for_explore, which fills both title and subtitle for
            // this index.
            for (int i = 0; i < number_of_menus; i++)
            {
                //colour
                this_colour = Colours.white;
                //text
                text_for_explore(i);
                this_paddle = i;
                //position
                create_menu_panel(this_paddle, this_text, this_colour, menu_offset_angle[i], menu_type, newWheel_sub.transform);
            }
        }
        if (menu_type == 6)
        {
            for (int i = 0; i < number_of_menus; i++)
            {
                //text
                this_text = Text_Data.MENU_achievements_title_[i];
                //colour
                if (i == 0)
                {
                    this_colour = Colours.white;
                }
                if (i == 1)
                {
                    this_colour = Colours.white;
                }
                if (i == 2)
                {
                    this_colour = Colours.white;
                }
                if (i == 3)
                {
                    this_colour = Colours.white;
                }
                this_paddle = i;
                create_menu_panel(this_paddle, this_text, this_colour, menu_offset_angle[i], menu_type, newWheel_sub.transform);
            }
        }
        if (menu_type == 5)
        {
            for (int i = 0; i < number_of_menus; i++)
            {
                //text
                this_text = Text_Data.MENU_setup_title_[i];
                //colour
                if (i == 0)
                {
                    this_colour = Colours.white;
                }
                if (i == 1)
                {
                    this_colour = Colours.white;
                }
                if (i == 2)
                {
                    this_colour = Colours.white;
                }
                this_paddle = i;
                create_menu_panel(this_paddle, this_text, this_colour, menu_offset_angle[i], menu_type, newWheel_sub.transform);
            }
        }
        if (menu_type == 4)
        {
            for (int i = 0; i < number_of_menus; i++)
            {
                //text
                this_text = Text_Data.MENU_shop_title_[i];
                //colour
                this_colour = Colours.white;
                this_paddle = i;
                create_menu_panel(this_paddle, this_text, this_colour, menu_offset_angle[i], menu_type, newWheel_sub.transform);
            }
        }
        if (menu_type == 7)
        {
            for (int i = 0; i < number_of_menus; i++)
            {
                //colour
                this_colour = Colours.white;
                //text
                this_text = ResourcesSingleton<SaveDataManager>.Instance.get_friend_name(i);
                this_paddle = i;
                create_menu_panel(this_paddle, this_text, this_colour, menu_offset_angle[i], menu_type, newWheel_sub.transform);
            }
        }
        if (menu_type == 8)
        {
            // For the create menu no panel is built here; only this_paddle is reset.
            this_paddle = 0;
        }
    }

    /// <summary>
    /// Builds one scroller panel rotated to angle on parent, fills it with content chosen by
    /// menu_type and paddleNumber, then adds its title, and for play and explore its subtitle.
    /// fontSize and fontSize_sub are fields, so any branch that does not set them reuses the values
    /// from the previous panel.
    /// </summary>
    void create_menu_panel(int paddleNumber, string title_text, Color this_text_colour, float angle, int menu_type, Transform parent)
    {
        newScroller = Instantiate(scroller, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, (-angle)))) as GameObject;
        newScroller.transform.SetParent(parent.transform, false);
        destroy_object thisDestroyer = newScroller.GetComponent<destroy_object>();
        // Each panel is registered with destroy_object under the "scroller" tag and its own paddle
        // number.
        thisDestroyer.setup_object(2, "scroller", paddleNumber);

        if (menu_type == 2)
        {
            // A world panel is checked against its unlock flag when it is 1 to 8, or any number
            // above 0 while testing is on. Paddle 3 with testing off reads worlds_unlocked[3];
            // paddle 9 goes to the else branch unless testing is on.
            if ((paddleNumber > 0 && GlobalSettings.TESTING_ACTIVE) || (paddleNumber > 0 && paddleNumber < 9))
            {
                if (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[paddleNumber]) == 1)
                {
                    create_content_play(newScroller.transform, paddleNumber);
                }
                else
                {
                    create_content_menu_locked(newScroller.transform, paddleNumber);
                }
            }
            else
            {
                // Paddle 0 is always playable without an unlock check.
                if (paddleNumber == 0)
                {
                    create_content_play(newScroller.transform, paddleNumber);
                }
                // With testing off, paddle 9 shows locked-style future content.
                if ((paddleNumber == 9 && !GlobalSettings.TESTING_ACTIVE))
                {
                    create_content_menu_future(newScroller.transform, paddleNumber);
                }
            }
            // Paddles 0 to 5 use the first large title size and 6 and above the second; both use
            // the same subtitle size.
            if (paddleNumber <= 5)
            {
                fontSize = UI_layout.title_ply_large_font_size_1;
                fontSize_sub = UI_layout.title_ply_med_font_size_2;
            }
            if (paddleNumber >= 6)
            {
                fontSize = UI_layout.title_ply_large_font_size_2;
                fontSize_sub = UI_layout.title_ply_med_font_size_2;
            }
            create_text(newScroller.transform, title_text, fontSize, paddleNumber, 0);
            create_sub_text(newScroller.transform, this_sub_text, fontSize_sub, paddleNumber);
        }
        if (menu_type == 3)
        {
            if (paddleNumber == 1 || paddleNumber == 2)
            {
                // Online worlds are offset by one: paddle 1 reads worlds_online_unlocked[0] and
                // paddle 2 reads [1]. The locked branch sets no font size, so the title keeps the
                // size from the previous panel.
                if (PlayerPrefs.GetInt(SaveDataManager.worlds_online_unlocked[paddleNumber - 1]) == 1)
                {
                    create_content_explore(newScroller.transform, paddleNumber);
                    fontSize = UI_layout.title_exp_large_font_size_1;
                    fontSize_sub = UI_layout.title_exp_med_font_size_1;
                }
                else
                {
                    create_content_menu_locked(newScroller.transform, paddleNumber);
                }
            }

            if (paddleNumber == 0 || paddleNumber == 3)
            {
                create_content_explore(newScroller.transform, paddleNumber);
                fontSize = UI_layout.title_exp_large_font_size_1;
                fontSize_sub = UI_layout.title_exp_med_font_size_1;
            }
            if (paddleNumber == 4 | paddleNumber == 5 | paddleNumber == 7)
            {
                create_content_empty(newScroller.transform, paddleNumber);
                fontSize = UI_layout.title_exp_large_font_size_1;
                fontSize_sub = UI_layout.title_exp_med_font_size_1;
            }
            // Paddle 6 gets the same sizes as the other empty panels; its different placement
            // comes from create_content_empty and create_text.
            if (paddleNumber == 6)
            {
                create_content_empty(newScroller.transform, paddleNumber);
                fontSize = UI_layout.title_exp_large_font_size_1;
                fontSize_sub = UI_layout.title_exp_med_font_size_1;
            }
            create_text(newScroller.transform, title_text, fontSize, paddleNumber, 0);
            create_sub_text(newScroller.transform, this_sub_text, fontSize_sub, paddleNumber);
        }
        if (menu_type == 4)
        {
            // Called once for each store panel being built, before its content.
            SceneSingleton<Likes_UI>.Instance.refresh_new_likes();
            // The second store panel (index 1) is the empty, likes-conversion page.
            int pad_empty = 1;
            if (paddleNumber == 0)
            {
                create_content_store(newScroller.transform, paddleNumber);
                fontSize = UI_layout.title_shop_font_size;
            }
            if (paddleNumber == pad_empty)
            {
                create_content_empty(newScroller.transform, paddleNumber);
                fontSize = UI_layout.title_shop_font_size;
            }

            // The remove-ads line only appears on the main store page while
            // SaveDataManager.ads_showing equals 1.
            if (paddleNumber == 0 && SaveDataManager.ads_showing == 1)
            {
                // Placed 195 above the usual content height, at y 555.
                GameObject new_content_text = Instantiate(content_text, new Vector3(0, (content_y_pos + 195), content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
                new_content_text.transform.SetParent(newScroller.transform, false);
                TextMeshProUGUI involve_text = Instantiate(main_menu_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
                involve_text.transform.SetParent(new_content_text.transform, false);
                new_content_text.GetComponentInChildren<TextMeshProUGUI>().text = Text_Data.SHOP_purchases_remove_ads;
                new_content_text.GetComponentInChildren<TextMeshProUGUI>().color = Colours.white;
                new_content_text.GetComponentInChildren<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
                new_content_text.GetComponentInChildren<TextMeshProUGUI>().fontSize = UI_layout.details_world_font_size;
            }

            if (paddleNumber == pad_empty)
            {
                GameObject new_content_text = Instantiate(content_text, new Vector3(0, 800, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
                new_content_text.transform.SetParent(newScroller.transform, false);
                TextMeshProUGUI involve_text = Instantiate(main_menu_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
                involve_text.transform.SetParent(new_content_text.transform, false);
                // The conversion text ends with " X " and the remote CONVERT_MULTIPLIER value, for
                // example " X 3" when the multiplier is 3.
                involve_text.text = Text_Data.SHOP_convert_likes_to_coins_1 + " X " + RemoteVariables.CONVERT_MULTIPLIER;
                involve_text.color = Colours.white;
                involve_text.characterSpacing = UI_layout.main_font_kerning;
                involve_text.fontSize = UI_layout.fontsize_small_canvas;
                // A fixed 220 by 350 box so the longer conversion text wraps inside the panel.
                involve_text.GetComponent<RectTransform>().sizeDelta = new Vector2(220, 350);
            }

            create_text(newScroller.transform, title_text, fontSize, paddleNumber, 0);
        }
        if (menu_type == 5)
        {
            // Settings content decides on its own between credits and option buttons, based on the
            // paddle number.
            create_content_settings(newScroller.transform, paddleNumber);
            fontSize = UI_layout.title_settings_font_size;
            create_text(newScroller.transform, title_text, fontSize, paddleNumber, 0);
        }
        if (menu_type == 6)
        {
            create_content_achievements(newScroller.transform, paddleNumber);
            fontSize = UI_layout.title_achieve_font_size;
            create_text(newScroller.transform, title_text, fontSize, paddleNumber, 0);
        }
        // Friends panels get a title but no subtitle, even though fontSize_sub is set.
        if (menu_type == 7)
        {
            create_content_empty(newScroller.transform, paddleNumber);
            fontSize = UI_layout.title_exp_med_font_size_1;
            fontSize_sub = UI_layout.title_exp_med_font_size_1;
            create_text(newScroller.transform, title_text, fontSize, paddleNumber, 0);
        }
        if (menu_type == 8)
        {
            print("did CREATE here");
            create_content_create(newScroller.transform, paddleNumber);
            // The create menu gets no title text, so this size is only carried over into whichever
            // panel is built next.
            fontSize = 110;
        }
    }

    /// <summary>
    /// Play-world content: a grid whose buttons are created by Create_Buttons, one per level in the
    /// world.
    /// </summary>
    void create_content_play(Transform parent, int paddleNumber)
    {
        GameObject new_content = Instantiate(content_play, new Vector3(0, content_y_pos, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
        new_content.transform.SetParent(parent.transform, false);
        Create_Buttons thisButton = new_content.GetComponent<Create_Buttons>();
        thisButton.setup_object(menu_type, GlobalSettings.NUMBER_LEVELS_PER_PLAY_WORLD, new_content, paddleNumber);
        //if more than 15,reduce space (remove vertical)
        int vert_reducer = 5;
        // Worlds with more than 15 levels get negative vertical spacing so the rows overlap: 20
        // levels gives spacing (30, -15), while 15 or fewer gives (30, 5).
        if (GlobalSettings.NUMBER_LEVELS_PER_PLAY_WORLD > 15)
            vert_reducer = -15;
        new_content.GetComponent<GridLayoutGroup>().spacing = new Vector2(30, vert_reducer);
    }

    void create_content_explore(Transform parent, int paddleNumber)
    {
        GameObject new_content = Instantiate(content_explore, new Vector3(0, content_y_pos, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
        new_content.transform.SetParent(parent.transform, false);
        Create_Buttons thisButton = new_content.GetComponent<Create_Buttons>();
        // Create_Buttons receives the menu type, a button count (12 here), the content object and
        // the paddle.
        thisButton.setup_object(menu_type, 12, new_content, paddleNumber);
    }

    void create_content_achievements(Transform parent, int paddleNumber)
    {
        GameObject new_content = Instantiate(content_achievements, new Vector3(0, content_y_pos, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
        new_content.transform.SetParent(parent.transform, false);
        Create_Buttons thisButton = new_content.GetComponent<Create_Buttons>();
        thisButton.setup_object(menu_type, 12, new_content, paddleNumber);
    }

    void create_content_settings(Transform parent, int paddleNumber)
    {
        if (paddleNumber == 1)
        {
            GameObject creditsText = Instantiate(content_text, new Vector3(0, content_y_pos + 385, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
            creditsText.transform.SetParent(parent.transform, false);
            TextMeshProUGUI involve_text = Instantiate(main_menu_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            involve_text.transform.SetParent(creditsText.transform, false);
            creditsText.GetComponentInChildren<TextMeshProUGUI>().text = Text_Data.SETUP_credits_details;
            creditsText.GetComponentInChildren<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
            creditsText.GetComponentInChildren<TextMeshProUGUI>().fontSize = UI_layout.credits_body;
            creditsText.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.TopLeft;
            // A 280 by 350 box for the credits body, which is top-left aligned so long text runs
            // downward.
            involve_text.GetComponentInChildren<RectTransform>().sizeDelta = new Vector2(280, 350);
            creditsText.GetComponentInChildren<TextMeshProUGUI>().color = Colours.white;
            TextMeshProUGUI versionText = Instantiate(main_menu_text, new Vector3(0, content_y_pos + 100, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0))));
            versionText.transform.SetParent(parent.transform, false);
            versionText.GetComponentInChildren<TextMeshProUGUI>().text = "© NORVANO Limited";
            versionText.fontSize = 15;
            versionText.GetComponentInChildren<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
            versionText.GetComponentInChildren<TextMeshProUGUI>().color = Colours.background_light;
        }
        else
        {
            GameObject new_content = Instantiate(content_settings, new Vector3(0, content_y_pos, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
            new_content.transform.SetParent(parent.transform, false);
            Create_Buttons thisButton = new_content.GetComponent<Create_Buttons>();
            thisButton.setup_object(menu_type, 9, new_content, paddleNumber);
            TextMeshProUGUI versionText = Instantiate(main_menu_text, new Vector3(0, content_y_pos + 100, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0))));
            versionText.transform.SetParent(parent.transform, false);
            // Application.version is the version set in the Unity build settings.
            versionText.GetComponentInChildren<TextMeshProUGUI>().text = "version: " + Application.version;
            versionText.fontSize = 20;
            versionText.GetComponentInChildren<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
            versionText.GetComponentInChildren<TextMeshProUGUI>().color = Colours.background_light;
        }
    }

    void create_content_store(Transform parent, int paddleNumber)
    {
        GameObject new_content = Instantiate(content_store, new Vector3(0, content_y_pos, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
        new_content.transform.SetParent(parent.transform, false);
        Create_Buttons thisButton = new_content.GetComponent<Create_Buttons>();
        thisButton.setup_object(menu_type, 6, new_content, paddleNumber);
    }

    /// <summary>
    /// Builds music content and asks the generic pop-up to add its audio-pack buttons to it.
    /// </summary>
    void create_content_music(GameObject parent, int paddleNumber)
    {
        GameObject new_content = Instantiate(content_music, new Vector3(0, content_y_pos, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
        new_content.transform.SetParent(parent.transform, false);
        Create_Buttons thisButton = new_content.GetComponent<Create_Buttons>();
        thisButton.setup_object(menu_type, 6, new_content, paddleNumber);
        SceneSingleton<POP_UP_generic>.Instance.create_audio_pack_buttons(new_content);
    }

    void create_content_create(Transform parent, int paddleNumber)
    {
        // Instantiated with no position or rotation and then parented without keeping world
        // position, so the prefab's own local layout is used inside the panel.
        GameObject new_content = Instantiate(content_create);
        new_content.transform.SetParent(parent.transform, false);
    }
    void create_content_empty(Transform parent, int paddleNumber)
    {
        // Empty content sits 300 above the normal content height, at y 660.
        GameObject new_content = Instantiate(content_empty, new Vector3(0, content_y_pos + 300, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
        new_content.transform.SetParent(parent.transform, false);
        Create_Buttons thisButton = new_content.GetComponent<Create_Buttons>();
        thisButton.setup_object(menu_type, 1, new_content, paddleNumber);
        // Explore panel 6 is moved higher again, to y 720.
        if (menu_type == 3 && paddleNumber == 6)
        {
            new_content.transform.localPosition = new Vector3(0, 720, content_z_pos);
        }
    }

    /// <summary>
    /// Locked content is tagged "content_play" for destroy_object, and Locked_World_Manager gets
    /// the menu type and paddle so it can show that world's lock.
    /// </summary>
    void create_content_menu_locked(Transform parent, int paddleNumber)
    {
        GameObject new_content = Instantiate(content_menu_locked, new Vector3(0, content_y_pos, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
        new_content.transform.SetParent(parent.transform, false);
        destroy_object thisButton = new_content.GetComponent<destroy_object>();
        thisButton.setup_object(2, "content_play", paddleNumber);
        Locked_World_Manager thisButton2 = new_content.GetComponent<Locked_World_Manager>();
        thisButton2.setup_object(menu_type, paddleNumber);
    }

    /// <summary>
    /// Uses the same locked prefab and setup as a locked world; only the caller's condition
    /// differs.
    /// </summary>
    void create_content_menu_future(Transform parent, int paddleNumber)
    {
        GameObject new_content = Instantiate(content_menu_locked, new Vector3(0, content_y_pos, content_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as GameObject;
        new_content.transform.SetParent(parent.transform, false);
        destroy_object thisButton = new_content.GetComponent<destroy_object>();
        thisButton.setup_object(2, "content_play", paddleNumber);
        Locked_World_Manager thisButton2 = new_content.GetComponent<Locked_World_Manager>();
        thisButton2.setup_object(menu_type, paddleNumber);
    }

    /// <summary>
    /// Adds a white title at content_y_pos + paddle_text_offset_y + 15, then moves it by menu type:
    /// +7 for play, -5 for explore, +0 for store and above. The +15 only remains for menu types
    /// below 2.
    /// </summary>
    void create_text(Transform parent, string title_text, int fontSize, int paddle_num, int x_pos)
    {
        TextMeshProUGUI created_text = Instantiate(title, new Vector3(x_pos, content_y_pos + UI_layout.paddle_text_offset_y + 15, content_z_pos + text_world_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as TextMeshProUGUI;
        created_text.transform.SetParent(parent.transform, false);
        created_text.color = Colours.white;
        created_text.text = title_text;
        created_text.fontSize = fontSize;
        created_text.characterSpacing = UI_layout.main_font_kerning;
        if (menu_type == 2)
        {
            created_text.transform.localPosition = new Vector3(x_pos, content_y_pos + UI_layout.paddle_text_offset_y + 7, content_z_pos + text_world_z_pos);
        }
        if (menu_type == 3)
        {
            created_text.transform.localPosition = new Vector3(x_pos, content_y_pos + UI_layout.paddle_text_offset_y - 5, content_z_pos + text_world_z_pos);
        }
        if (menu_type >= 4)
        {
            created_text.transform.localPosition = new Vector3(x_pos, content_y_pos + UI_layout.paddle_text_offset_y, content_z_pos + text_world_z_pos);
        }
        // Comes after the menu_type 3 move, so it wins for explore panel 6: y offset -3, a fixed
        // 210 by 80 box, auto sizing and no wrapping, so long titles shrink to fit on one line.
        if (menu_type == 3 && paddle_num == 6)
        {
            created_text.transform.localPosition = new Vector3(x_pos, content_y_pos + UI_layout.paddle_text_offset_y - 3, content_z_pos + text_world_z_pos);
            created_text.GetComponent<RectTransform>().sizeDelta = new Vector2(210, 80);
            created_text.GetComponent<TextMeshProUGUI>().enableAutoSizing = true;
            created_text.GetComponent<TextMeshProUGUI>().enableWordWrapping = false;
        }
    }
    /// <summary>
    /// Adds the subtitle 25 below the title baseline in the main menu font. Explore drops it to
    /// -30, and colours depend on menu type, with play using each world's own colour.
    /// </summary>
    void create_sub_text(Transform parent, string title_text, int fontSize, int paddle_num)
    {
        TextMeshProUGUI created_text = Instantiate(main_menu_text, new Vector3(0, content_y_pos + UI_layout.paddle_text_offset_y - 25, content_z_pos + text_world_z_pos), Quaternion.Euler(new Vector3(0, 0, (0)))) as TextMeshProUGUI;
        created_text.transform.SetParent(parent.transform, false);
        created_text.color = Colours.white;
        created_text.characterSpacing = UI_layout.main_font_kerning;
        if (menu_type == 2)
        {
            // Indexed by paddle number, so PLAY_menu_colour_ needs an entry for each of the ten
            // play panels.
            created_text.GetComponentInChildren<TextMeshProUGUI>().color = Colours.PLAY_menu_colour_[paddle_num];
        }
        if (menu_type == 3)
        {
            created_text.GetComponentInChildren<TextMeshProUGUI>().color = Colours.UI_explore;
            created_text.transform.localPosition = new Vector3(0, content_y_pos + UI_layout.paddle_text_offset_y - 30, content_z_pos + text_world_z_pos);
        }
        if (menu_type == 7)
        {
            created_text.color = Colours.UI_friends;
        }
        // Text and size are applied after positioning and colouring, so the branches above only
        // change placement and colour.
        created_text.text = title_text;
        created_text.fontSize = fontSize;
    }

    /// <summary>
    /// Loads the play title and subtitle for world i into the shared fields that setup_submenu and
    /// the refresh methods pass on to create_menu_panel.
    /// </summary>
    void text_for_play(int i)
    {
        this_text = Text_Data.MENU_play_title_[i];
        this_sub_text = Text_Data.MENU_play_subtitle_[i];
    }

    void text_for_explore(int text_number)
    {
        this_text = Text_Data.MENU_explore_title_[text_number];
        //override text with PLAYER NAME if available
        if (text_number == 5 && (Singleton<GameSparksManager>.Instance.playerName != null && Singleton<GameSparksManager>.Instance.playerName != string.Empty))
            this_text = string.Empty + Singleton<GameSparksManager>.Instance.playerName;
        this_sub_text = Text_Data.MENU_explore_subtitle_[text_number];
        // For the friends menu, the friend's stored name replaces the explore title.
        if (menu_type == 7)
        {
            this_text = ResourcesSingleton<SaveDataManager>.Instance.get_friend_name(text_number);
        }
        // Checked last, so entry 6 is blanked whenever no live event is running, even over a name
        // set above.
        if (text_number == 6 && (!(SceneSingleton<LIVE_EVENTS>.Instance.check_if_live_event_active())))
        {
            this_text = string.Empty;
        }
    }

    /// <summary>
    /// Stores the number as the subtitle text, for example 7 becomes "7".
    /// </summary>
    void OnLevelNumber(int number)
    {
        this_sub_text = number.ToString();
    }

    public void refresh_user_name(string the_name)
    {
        // The label is filled from the GameSparksManager player name; the string argument is not
        // read.
        user_name.text = Singleton<GameSparksManager>.Instance.playerName;
    }
    /// <summary>
    /// Rebuilds the panel the sub-wheel currently shows, taken from
    /// Rotate_main_menus.sub_menu_index for this menu type, at the same angle on the existing
    /// sub-wheel. It needs setup_submenu to have run first, so newWheel_sub and the offsets are
    /// set.
    /// </summary>
    public void refresh_this_paddle()
    {
        //refresh page
        int i = Rotate_main_menus.sub_menu_index[menu_type];
        // One-based label: index 2 gives "3". Only the achievements branch uses it, as the title.
        string number = (i + 1).ToString();
        if (menu_type == 2)
        {
            text_for_play(i);
            create_menu_panel(i, this_text, this_colour, menu_offset_angle[i], menu_type, newWheel_sub.transform);
        }
        if (menu_type == 3 || menu_type == 7)
        {
            // The explore flags are raised before the panel is rebuilt, so Explore_Manager reloads
            // level info and buttons for the new content.
            Explore_Manager.update_level_info = true;
            Explore_Manager.load_explore_buttons = 1;
            text_for_explore(i);
            create_menu_panel(i, this_text, this_colour, menu_offset_angle[i], menu_type, newWheel_sub.transform);
            print("refresh paddle explorer OR friends");
        }

        if (menu_type == 6)
        {
            create_menu_panel(i, number, this_colour, menu_offset_angle[i], menu_type, newWheel_sub.transform);
        }
    }

    /// <summary>
    /// On the play menu, rebuilds panels 6, 7 and 8 on the current sub-wheel using their play
    /// titles. They get the second large font size and, as usual, are checked against their unlock
    /// flags.
    /// </summary>
    public void destroy_theme_worlds()
    {
        if (menu_type == 2)
        {
            //refresh theme worlds
            text_for_play(6);
            create_menu_panel(6, this_text, this_colour, menu_offset_angle[6], menu_type, newWheel_sub.transform);
            text_for_play(7);
            create_menu_panel(7, this_text, this_colour, menu_offset_angle[7], menu_type, newWheel_sub.transform);
            text_for_play(8);
            create_menu_panel(8, this_text, this_colour, menu_offset_angle[8], menu_type, newWheel_sub.transform);
        }
    }

    /// <summary>
    /// After a download, asks NetworkPrompt to log in if no player is logged in yet; afterLogIn
    /// runs once the login completes. A player who is already logged in gets no further action.
    /// </summary>
    public void OnDownloadComplete()
    {
        if (!Singleton<GameSparksManager>.Instance.playerLoggedIn)
        {
            SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.LOGIN, afterLogIn, null);
        }
    }

    /// <summary>
    /// A failed download is only written to the log; the menu is left unchanged.
    /// </summary>
    public void OnDownloadFailed()
    {
        Debug.Log("Download Failed");
    }
}
