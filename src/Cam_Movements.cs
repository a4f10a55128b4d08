/*
 * Moves the world camera between four preset poses: start, main menu, sub menu and in game. Each
 * frame it eases y and z by a fraction of the remaining gap. Other scripts ask for a move by
 * setting Create_Main_Menu.target_menu_zoom_layer and Transition_Manager.TRANSITIONING. Update
 * maps that layer to preset targets. On arrival it copies the target layer into
 * current_menu_zoom_layer, calls transition_finished and switches the header, editor and currency
 * UI. Start fills the presets and picks main-menu values from the aspect-ratio flags, so those
 * flags must already be set.
 */
using UnityEngine;

public class Cam_Movements : SceneSingleton<Cam_Movements>
{    
    //CAMERA TWIST PARAMETERS
    public float cam_x_target;
    /// <summary>
    /// cam_x is set only in Start. Update writes it to the transform but eases only y and z toward
    /// their targets.
    /// </summary>
    public float cam_x;
    public float cam_y_target;
    public float cam_y;
    public float cam_z_target;
    public float cam_z;

    //Camera start x, y, z
    public float cam_x_start;
    public float cam_y_start;
    public float cam_z_start;
    float camera_speed_twist_y;
    float camera_speed_twist_y_new;
    float camera_speed_twist_X;
    float camera_speed_twist_X_new;
    int zoom_speed;

    //CAMERA ZOOM PARMETERS
    public static int TransitionNow = 0;
    public static bool zoom_transitions_completed = false;
    public static bool transitioning = false;



    //where it rests and zooms in game
    public static int cam_z_target_game;

    //where it rests and zooms in submenus
    public static int cam_z_target_sub_menu;
    
    /// <summary>
    /// These main-menu values depend on aspect ratio and are assigned in Start. Until then they
    /// hold 0.
    /// </summary>
    public static int cam_z_target_main_menu;
    public static int cam_y_target_main_menu;
    public static int cam_y_target_sub_menu;

    public GameObject main_SCRIPTS;
    public Camera this_cam;
    /// <summary>
    /// With this at 1 and zoom_speed at 5, each frame closes one fifth of the gap to the target.
    /// </summary>
    float delta_multiplier = 1;

    int timer_start = 0;

    /// <summary>
    /// A static that records which pose preset the current transition aims for. 0 is start, 1 is
    /// main menu, 2 is sub menu and 3 is in game.
    /// </summary>
    public static int preset_cam_position = 0;

    // Use this for initialization
    void Start()
    {     
        

        cam_x_start = 0;
        cam_x_target = cam_x_start;
        cam_x = cam_x_start;

        cam_y_start = 500;
        cam_y_target = cam_y_start;
        cam_y = cam_y_start;

        cam_z_start = -350;
        cam_z_target = cam_z_start;
        cam_z = cam_z_start;

        zoom_speed = 5;
        
        cam_z_target_game = -190;

        this_cam.fieldOfView = UI_layout.world_cam_angle;

        cam_z_target_sub_menu = -156;
        cam_y_target_sub_menu = 455;
        
        // The three aspect checks run in order, so landscape values override whichever of the wide
        // or narrow values was set first.
        if (!UI_layout.aspect_ratio_wide)
        {
            cam_y_target_main_menu = 432;
            cam_z_target_main_menu = -380;
        }

        if (UI_layout.aspect_ratio_wide)
        {
            cam_y_target_main_menu = 435;
            cam_z_target_main_menu = -360;
        }

        if (UI_layout.aspect_ratio_landscape)
        {
            cam_y_target_main_menu = 490;
            cam_z_target_main_menu = -350;
        }

    }


    

    public void change_cam_z(float new_z)
    {
        cam_z = new_z;
    }

    public void change_cam_z_target(float new_z)
    {        
        cam_z_target = new_z;
    }

    /// <summary>
    /// Only raises flags and indexes. The camera move itself happens in the next Update that sees
    /// TRANSITIONING true and target layer 1.
    /// </summary>
    public void begin_start_sequence()
    {
        Create_Main_Menu.target_menu_zoom_layer = 1;
        Transition_Manager.TRANSITIONING = true;
        AUDIO_UI_play_controller.Instance.play_start_game_intro();
        Create_Main_Menu.index_to_rotate_to = 0;
        INTRO_SEQUENCE.intro_sequence_index = 2;
    } 
    
    // Update is called once per frame
    void Update()
    {
        //transition to menu

        bool new_camera_movements = true;
        
        





        // zoom_speed is the divisor in the easing below. It is reset to 5 whenever the current
        // layer is 1.
        if (Create_Main_Menu.current_menu_zoom_layer == 1)
            zoom_speed = 5;




        

        // This block runs on every frame of a transition, not just the first. It keeps
        // re-asserting the targets and calling Transition_Manager.transitioning until arrival.
        if (Transition_Manager.TRANSITIONING == true)
        {
            //toggles the UI off and on, except when leaving UI(lose)
            UI_Fixed_Switch_on_off UI_FIXED_SWITCH = main_SCRIPTS.GetComponent<UI_Fixed_Switch_on_off>();




            //Start_UI SETTINGS MAIN - TO - MON MENU

            if (Create_Main_Menu.target_menu_zoom_layer == 0)
            {
                preset_cam_position = 0;
                transitioning = true;
            }

            //START - TO - MAIN MENU

            if (Create_Main_Menu.target_menu_zoom_layer == 1)
            {


                preset_cam_position = 1;

                transitioning = true;
            }


            //START - TO - SUB MENU
            if (Create_Main_Menu.target_menu_zoom_layer == 2)
            {
                preset_cam_position = 2;

                
                transitioning = true;
            }

            //START - TO - PLAYING
            if (Create_Main_Menu.target_menu_zoom_layer == 3)
            {

                preset_cam_position = 3;
                
                    transitioning = true;
            }

           


            //MAIN MENU to EDITOR
            if (Create_Main_Menu.menu_type == 7)
            {
                // Menu type 7 hides the header UI during the move. Every other type hides the
                // editor UI instead.
                UI_FIXED_SWITCH.header_UI_off();
            }

            if (Create_Main_Menu.menu_type != 7)
            {
                UI_FIXED_SWITCH.editor_UI_off();
            }

            Transition_Manager.Instance.transitioning();
            
            delta_multiplier = 1;
            




            //preset start coordinates
            if (preset_cam_position == 0)
            {
                // Preset 0 returns to the start pose stored in Start.
                cam_x_target = cam_x_start;
                cam_y_target = cam_y_start;
                cam_z_target = cam_z_start;
            }

            //preset main menu coordinates
            if (preset_cam_position == 1)
            {
                cam_x_target = 0;
				cam_y_target = cam_y_target_main_menu;
				cam_z_target = cam_z_target_main_menu;
            }

            //preset sub menu coordinates
            if (preset_cam_position == 2)
            {
                cam_x_target = 0;
                cam_y_target = cam_y_target_sub_menu;
                cam_z_target = cam_z_target_sub_menu;
            }

            //preset game coordinates           
            if (preset_cam_position == 3)
            {
                cam_x_target = 0;
                // The in-game y of 530 is written inline rather than taken from a static like the
                // other presets.
                cam_y_target = 530;
                cam_z_target = cam_z_target_game;
            }
        }


        










        //Set camera zoom position

        
        //zooming in
        if (cam_z_target < (cam_z))
            cam_z -= (cam_z - cam_z_target) * delta_multiplier / zoom_speed;

        //zooming out
        if (cam_z_target > (cam_z))
            cam_z += (cam_z_target - cam_z) * delta_multiplier / zoom_speed;

        //zooming in
        if (cam_y_target < (cam_y))
            cam_y -= (cam_y - cam_y_target) * delta_multiplier / zoom_speed;

        //zooming out
        if (cam_y_target > (cam_y))
            cam_y += (cam_y_target - cam_y) * delta_multiplier / zoom_speed;




        // Worked easing from z -350 toward -190: the gap of 160 gives a step of 32, so z becomes
        // -318. The gap of 128 then gives 25.6, so z becomes -292.4. The gap shrinks geometrically
        // and is never closed exactly.
        transform.position = new Vector3(cam_x, cam_y, cam_z);


        // The factor is 1 + (sub - z) / (main - sub). With sub -156 and narrow main -380, z = -156
        // gives 1 and z = -380 gives 0. The sub-menu volume therefore fades out as the camera
        // pulls back to the main menu.
        if (cam_z < cam_z_target_sub_menu)
        {
            AUDIO_master_volume_controller.Instance.change_submenu_vol(1 + (float)(cam_z_target_sub_menu - cam_z) / (float)(cam_z_target_main_menu - cam_z_target_sub_menu));
        }


        //Stop moving when target reached
        if (((Mathf.Round(cam_z) == Mathf.Round(cam_z_target)) && Transition_Manager.TRANSITIONING == new_camera_movements))
        {
            
                // Arrival needs the rounded z to match the rounded target, which is true once the
                // gap is under about half a unit. y is not checked, so it can still be easing
                // after the transition is reported finished.
                Create_Main_Menu.current_menu_zoom_layer = Create_Main_Menu.target_menu_zoom_layer;
            

            
            
            
            transitioning = false;             
            
            Transition_Manager.Instance.transition_finished();           
            
           

            UI_Fixed_Switch_on_off UI_FIXED_SWITCH = main_SCRIPTS.GetComponent<UI_Fixed_Switch_on_off>();

            


            //see if returning from editor to sub menu


            if (Create_Main_Menu.menu_type == 8)
            {
                // Returning from the editor selects camera index 2. Camera_set_active components
                // enable only the camera whose index matches.
                Create_Main_Menu.active_camera = 2;
                UI_FIXED_SWITCH.editor_UI_on();
                currency_alpha.Instance.hide_currency_likes();
            }

            if (Create_Main_Menu.menu_type != 8)
            {
                UI_FIXED_SWITCH.header_UI_on();
            }

            if (Create_Main_Menu.menu_type == 4)
            {
                currency_alpha.Instance.show_currency_likes();
            }


            // After any transition that lands above layer 0 while game_state is 1, the
            // return-to-sub-menu popup check runs and the intro is marked inactive.
            if (Create_Main_Menu.game_state == 1 && Create_Main_Menu.current_menu_zoom_layer > 0)
            {
                AUTO_POPUP_MANAGER.Instance.auto_popup_return_to_sub_menu();
                INTRO_SEQUENCE.intro_sequence_active = false;
            }

            // Coins are shown only when menu type 1 lands on layer 1 or 2.
            if (Create_Main_Menu.menu_type == 1 && Create_Main_Menu.target_menu_zoom_layer < 3 && Create_Main_Menu.target_menu_zoom_layer > 0)
                currency_alpha.Instance.show_currency_coins();
        }
    }
}
