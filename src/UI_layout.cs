/*
 * Sets up screen-dependent layout once, in Awake, and publishes it through static fields that
 * other UI code reads. It measures the aspect ratio as width over height, applies portrait
 * defaults, overrides them for very narrow screens, raises the wide and landscape flags, and fills
 * the font sizes by scaling base sizes by a common multiplier. Running in Awake puts these values
 * in place before Start methods in the same scene load read them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_layout : MonoBehaviour
{
    float screen_width;
    float screen_height;

    public static float aspect_ratio;
    public static float world_cam_angle;
    public static float pop_up_scale;
    public float default_aspect_ratio;
    float default_pop_up_scale;
    float default_world_cam_angle;

    /// <summary>
    /// Camera angle for the game world, kept apart from world_cam_angle: 40 by default, 45 on
    /// narrow screens.
    /// </summary>
    public static int game_world_cam_angle;

    //Common to all versions adjust per screen sizes

    //make sure all text games canvas [-165:165]

    public static int title_largeback_y = 440;

    /// <summary>
    /// These canvas positions keep their initial values; Awake does not adjust them for the screen.
    /// </summary>
    public static int button_largeback_footer_y = -360;
    public static int button_largeback_footer_left_x = -160;
    public static int button_largeback_footer_right_x = 160;

    public static int button_superlargeback_footer_y = -450;

    public static int paddle_container_offset_y = 217;
    public static int paddle_text_offset_y = 160;

    public static int title_medback_y = 240;

    public static int button_medback_footer_y = -235;
    public static int button_medback_footer_left_x = -180;
    public static int button_medback_footer_right_x = 180;

    public static int button_pause_footer_y = -275;

    public static int title_smallback_y = 100;

    public static int button_smallback_footer_y = -110;

    public static int pause_text_x = 245;

    public static int win_title_lvname_y = 345;
    public static int win_title_complete_y = 277;
    public static int win_title_number_x = 235;
    public static int win_title_number_y = 220;
    public static int win_title_likes_y = 175;

    public static int win_target_number_x = 245;
    public static int win_perfect_text_y = -150;
    public static int win_target_number_y = -190;
    public static int win_complete_text_y = -230;

    public static int upload_title_level_name_y = 135;
    public static int upload_title_creator_name_y = 70;

    public static int button_largeback_footer_share_y = -410;

    public static int achievements_details_y = -120;

    public static int buttons_convert_y = -50;

    //Adjust font sizes
    public static bool aspect_ratio_vertical;

    public static bool aspect_ratio_wide;

    public static bool aspect_ratio_landscape;

    public static float content_grid_spacing_load_save_x;
    public static float content_grid_spacing_load_save_y;

    public static float content_grid_spacing_backgrounds_x;
    public static float content_grid_spacing_backgrounds_y;

    public static float content_grid_spacing_music_x;
    public static float content_grid_spacing_music_y;

    public static float content_grid_spacing_canvas_x;
    public static float content_grid_spacing_canvas_y;

    /// <summary>
    /// Common scale for the font sizes computed in Awake, set there to 1.1.
    /// </summary>
    private float font_multiplier;
    public static int fontsize_very_large_canvas;
    public static int fontsize_largeR_canvas;
    public static int fontsize_large_canvas;
    public static int fontsize_medium_large_canvas;
    public static int fontsize_medium_plus_canvas;
    public static int fontsize_medium_canvas;
    public static int fontsize_small_medium_canvas;
    public static int fontsize_small_canvas;
    public static int fontsize_very_small_canvas;

   

    public static int subtitle_font_size;

    public static int super_large_pop_up_font_size;
    public static int title_pop_up_font_size;
    public static int title_world_font_size;
    public static int details_canvas_font_size;
    public static int details_world_font_size;

    public static int details_small_canvas_font_size;
    public static int details_small_world_font_size;

    public static int best_font_size;
    public static int target_font_size;

    public static int coins_world_font_size;
    public static int coins_shop_world_font_size;
    public static int coins_canvas_font_size;

    public static int unlock_world_number_font_size;
    public static int unlock_world_word_font_size;
    public static int unlock_world_details_font_size;

    public static int inputfield_font_size;

    public static int button_generic_number_font_size;
    public static int button_generic_name_font_size;

    public static int button_generic_number_WORLD_font_size;
    public static int button_generic_name_world_font_size;

    public static int win_font_size;

    public static int title_ply_large_font_size_1;
    public static int title_ply_large_font_size_2;

    public static int title_ply_med_font_size_1;
    public static int title_ply_med_font_size_2;

    public static int title_exp_large_font_size_1;
    public static int title_exp_med_font_size_1;

    public static int button_exp_all_font_size;

    public static int title_settings_font_size;

    public static int credits_body;

    public static int title_achieve_font_size;

    public static int title_shop_font_size;

    /// <summary>
    /// Kerning values are fixed like the positions above and not scaled by font_multiplier.
    /// </summary>
    public static int main_font_kerning = -2;
    public static int button_exp_all_font_kerning = -2;

    public static int upload_title_level_name_font_size;
    public static int upload_title_creator_name_font_size;

    /// <summary>
    /// Scene references that Awake moves, scales or reconfigures; each must be assigned, since
    /// Awake uses them without null checks.
    /// </summary>
    public GameObject editor_back_button;
    public GameObject editor_top_buttons;
    public GameObject canvas_coins;
    public GameObject canvas_pop_ups;
    public GameObject canvas_editor;
    public GameObject canvas_tutorials;
    public Camera editor_camera;

    // Use this for initialization
    void Awake()
    {
        // Statics keep their values across scene loads, so the vertical and wide flags are cleared
        // before being recomputed; aspect_ratio_landscape is only ever set to true here, so once
        // set it stays true for the rest of the run.
        aspect_ratio_vertical = false;
        aspect_ratio_wide = false;

        world_cam_angle = 83;

        screen_width = Screen.width;
        screen_height = Screen.height;
        // screen_width and screen_height are floats, so this is real division: 1080 x 1920 gives
        // 0.5625, where integer division of the raw Screen values would give 0.
        aspect_ratio = screen_width / screen_height;

        // Defaults for ordinary portrait screens; the narrow branch below overrides some of them.
        editor_back_button.transform.localPosition = new Vector3(0, -670, 0);
        editor_back_button.transform.localScale = new Vector3(4.1f, 4.1f, 1);

        // Placed 100 pixels below half the screen height, so a 1920-pixel screen puts it at y 860.
        editor_top_buttons.transform.localPosition = new Vector3(0, screen_height / 2 - 100, 0);

        // The editor camera sits at z -35 whatever the screen shape.
        editor_camera.transform.position = new Vector3(0, 0, -35);

        // matchWidthOrHeight 1 scales these canvases by screen height; the narrow branch sets 0 to
        // scale by width instead. canvas_tutorials is set only in that branch and otherwise keeps
        // its scene value.
        canvas_coins.GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
        canvas_pop_ups.GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
        canvas_editor.GetComponent<CanvasScaler>().matchWidthOrHeight = 1;

        game_world_cam_angle = 40;

        // Narrower than 1:2, for example 1125 x 2436 (about 0.46): wider camera angles (90 and
        // 45), a lower and larger editor back button, and width-matched canvases. A 1080 x 1920
        // screen (0.5625) does not qualify and keeps 83 and 40.
        if (aspect_ratio < 0.5)
        {

            world_cam_angle = 90;
            game_world_cam_angle = 45;

            editor_back_button.transform.localPosition = new Vector3(0, -720, 0);
            editor_back_button.transform.localScale = new Vector3(4.4f, 4.4f, 1);

            canvas_coins.GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
            canvas_pop_ups.GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
            canvas_editor.GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
            canvas_tutorials.GetComponent<CanvasScaler>().matchWidthOrHeight = 0;

            aspect_ratio_vertical = true;
        }

        // Above 0.7, such as 1536 x 2048 (0.75), counts as wide; above 1.0 is also landscape, so a
        // landscape screen sets both flags. Screens from 0.5 to 0.7 set none of the three.
        if (aspect_ratio > 0.7)
        {

            aspect_ratio_wide = true;

        }

        if (aspect_ratio > 1.0)
        {
            aspect_ratio_landscape = true;
        }

        //adjust GENERIC font sizes
        content_grid_spacing_load_save_x = 60f;
        // Grid spacings are the same for every screen; only the font sizes below go through
        // font_multiplier.
        content_grid_spacing_load_save_y = 60f;

        content_grid_spacing_backgrounds_x = 60f;
        content_grid_spacing_backgrounds_y = 70f;

        content_grid_spacing_music_x = 110f;
        content_grid_spacing_music_y = 110f;

        content_grid_spacing_canvas_x = 60f;
        content_grid_spacing_canvas_y = 110f;

        // Each scaled size is RoundToInt(base * font_multiplier): 90 gives 99, 50 gives 55, 10
        // gives 11. Changing this one value rescales all of them except credits_body.
        font_multiplier = 1.1f;

        fontsize_very_large_canvas = Mathf.RoundToInt(90 * font_multiplier);
        fontsize_largeR_canvas = Mathf.RoundToInt(65 * font_multiplier);
        fontsize_large_canvas = Mathf.RoundToInt(50 * font_multiplier);
        fontsize_medium_large_canvas = Mathf.RoundToInt(34 * font_multiplier);
        fontsize_medium_plus_canvas = Mathf.RoundToInt(30 * font_multiplier);
        fontsize_medium_canvas = Mathf.RoundToInt(25 * font_multiplier);
        fontsize_small_medium_canvas = Mathf.RoundToInt(20 * font_multiplier);
        fontsize_small_canvas = Mathf.RoundToInt(15 * font_multiplier);
        fontsize_very_small_canvas = Mathf.RoundToInt(10 * font_multiplier);
       

        subtitle_font_size = Mathf.RoundToInt(39 * font_multiplier);

        super_large_pop_up_font_size = Mathf.RoundToInt(95 * font_multiplier);
        title_pop_up_font_size = Mathf.RoundToInt(50 * font_multiplier);
        title_world_font_size = Mathf.RoundToInt(25 * font_multiplier);
        details_canvas_font_size = Mathf.RoundToInt(25 * font_multiplier);
        details_world_font_size = Mathf.RoundToInt(15 * font_multiplier);

        details_small_canvas_font_size = Mathf.RoundToInt(15 * font_multiplier);
        details_small_world_font_size = Mathf.RoundToInt(9 * font_multiplier);

        // Best and target text reuse the medium canvas size instead of a base of their own.
        best_font_size = fontsize_medium_canvas;
        target_font_size = fontsize_medium_canvas;

        coins_world_font_size = Mathf.RoundToInt(18 * font_multiplier);
        coins_shop_world_font_size = Mathf.RoundToInt(22 * font_multiplier);

        coins_canvas_font_size = Mathf.RoundToInt(25 * font_multiplier);

        unlock_world_number_font_size = Mathf.RoundToInt(140 * font_multiplier);
        unlock_world_word_font_size = Mathf.RoundToInt(70 * font_multiplier);
        unlock_world_details_font_size = Mathf.RoundToInt(50 * font_multiplier);

        inputfield_font_size = Mathf.RoundToInt(25 * font_multiplier);

        button_generic_number_font_size = Mathf.RoundToInt(35 * font_multiplier);
        button_generic_name_font_size = Mathf.RoundToInt(20 * font_multiplier);

        button_generic_number_WORLD_font_size = Mathf.RoundToInt(16 * font_multiplier);
        button_generic_name_world_font_size = Mathf.RoundToInt(12 * font_multiplier);

        win_font_size = Mathf.RoundToInt(28 * font_multiplier);

        title_ply_large_font_size_1 = Mathf.RoundToInt(37 * font_multiplier);
        title_ply_large_font_size_2 = Mathf.RoundToInt(37 * font_multiplier);

        title_ply_med_font_size_1 = Mathf.RoundToInt(30 * font_multiplier);
        title_ply_med_font_size_2 = Mathf.RoundToInt(18 * font_multiplier);

        title_exp_large_font_size_1 = Mathf.RoundToInt(30 * font_multiplier);
        title_exp_med_font_size_1 = Mathf.RoundToInt(20 * font_multiplier);

        button_exp_all_font_size = Mathf.RoundToInt(10 * font_multiplier);

        title_settings_font_size = Mathf.RoundToInt(25 * font_multiplier);

        // Not multiplied, so the credits body stays at 10 whatever font_multiplier holds.
        credits_body = Mathf.RoundToInt(10);

        title_achieve_font_size = Mathf.RoundToInt(25 * font_multiplier);

        title_shop_font_size = Mathf.RoundToInt(25 * font_multiplier);

        upload_title_level_name_font_size = Mathf.RoundToInt(50 * font_multiplier);
        upload_title_creator_name_font_size = Mathf.RoundToInt(50 * font_multiplier);
    }

}
