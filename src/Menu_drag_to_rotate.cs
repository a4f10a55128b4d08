using UnityEngine;

public class Menu_drag_to_rotate : MonoBehaviour {

	public static float swipe_angle = 0;
	private float touch_x;
	Vector2 mousePosition;
	private float delta_x;
	private float start_pressed_x;
	private float current_pressed_x;
	private float delta_x_per_screen;
	public static float target_main_menu_angle_swipe;
	private int drag_dist_before_change_menu = 6;
	private bool go_to_next_index = false;
	private bool go_to_previous_index = false;
	private int timer_swipe_length;
	private int timer_since_last_swipe;
	public static bool swiping = false;
	private float swiping_threshold = 10f;
	private float target_angle;

	/// <summary>
	/// Turns horizontal drags into a rotation offset and, when a drag ends past the threshold,
	/// steps the menu index with wraparound.
	/// </summary>
	void Update () {


		// Cleared each frame so the icon-swap flag stays set for only the one frame an index
		// change happens.
		Rotate_main_menus.paddle_icon_switch = false;

		if (!Input.GetMouseButton (0) && Create_Main_Menu.game_state != 2) {

			//----- REACHED CRITICAL SWIPE LENGTH - SWITCH MENU ------//
			if (target_angle - target_main_menu_angle_swipe > drag_dist_before_change_menu && Create_Main_Menu.menu_type != 8) {
				go_to_next_index = true;
				Rotate_main_menus.current_main_menu_index = -1;
				Rotate_main_menus.current_sub_menu_index = -1;
			}


			//----- REACHED CRITICAL SWIPE LENGTH - SWITCH MENU ------//
			if (target_angle - target_main_menu_angle_swipe < -drag_dist_before_change_menu && Create_Main_Menu.menu_type != 8) {
				go_to_previous_index = true;
				Rotate_main_menus.current_main_menu_index = -1;
				Rotate_main_menus.current_sub_menu_index = -1;
			}


			//----- BLANK OVER CURSOR START POS ------//
			start_pressed_x = 0;
			current_pressed_x = 0;

			//----- DELAY 'SWIPING = FALSE', THIS ALLOWS MENU CLICKS TO WORK ------//
			timer_since_last_swipe++;

			// Keeping swiping true for a few frames after release stops the same release from
			// firing button clicks.
			if (timer_since_last_swipe > 2) {
				swiping = false;
			}

		}


		if (Input.GetMouseButtonDown (0)) {
		
			Rotate_main_menus.rotation_finished = false;
			timer_swipe_length = 0;
			timer_since_last_swipe = 0;


			//------ GET START POS -------//
			mousePosition = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			start_pressed_x = mousePosition.x;
		}

	

		// A second finger on the screen freezes current_pressed_x.
		if (Input.GetMouseButton(0) & Input.touchCount == 1) {

			//------ ANNOUNCE WE ARE SWIPING ------//
			if (Mathf.Abs (delta_x) > swiping_threshold & Transition_Manager.auto_nav == false) {
				swiping = true;
			}
			mousePosition = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			current_pressed_x = mousePosition.x;

		}


		//------ CALC SWIPE LENGTH, CONVERT TO % OF SCREEN ------//
		delta_x = start_pressed_x - current_pressed_x;
		// Dividing by screen height rather than width keeps swipe angles equal across aspect
		// ratios; a drag of half the height gives 1.0.
		delta_x_per_screen = 2*(delta_x/Screen.height);


		//------ SWIPE ANGLE CONFIG ------//
		if (Create_Main_Menu.menu_type == 1) {
			swipe_angle = 90 * delta_x_per_screen;
		}


		if (Create_Main_Menu.menu_type >= 2) {
			swipe_angle = 50 * delta_x_per_screen;
		}


		//------ UNLESS POP-UP IS ACTIVE, WE CANNOT HAVE A SWIPE_ANGLE, OR TRANSITIONING, SET TUTORIAL ------//
		bool node = true;
		if (POP_UP_generic.first_pop_up_onscreen > 0 | Transition_Manager.auto_nav == node | Transition_Manager.TRANSITIONING == node | TUTORIALS.tutorial_active == node | INTRO_SEQUENCE.intro_sequence_active == node) {
			swipe_angle = 0;
		}




		//------ UPDATE TARGET ANGLE -AMALGAMATE WITH CLICK TO ROTATE, AND ADD SWIPE DELTA ------//
		target_angle = Create_Main_Menu.circle_offset_angle [Create_Main_Menu.index_to_rotate_to];
		target_main_menu_angle_swipe = target_angle + swipe_angle;




		//------ REACHED CRITICAL LENGTH ------//
		bool paddle = true;
		// Next steps the index down and previous steps it up; both wrap at the ends.
		if (Input.GetMouseButtonUp(0) & go_to_next_index == node) {

			if (Create_Main_Menu.menu_type == 1) {	
				Create_Main_Menu.index_to_rotate_to--;
				if (Create_Main_Menu.index_to_rotate_to < 0) {
					Create_Main_Menu.index_to_rotate_to = Create_Main_Menu.number_segments - 1;
				}
			}


			if (Create_Main_Menu.menu_type >= 2) {
			
				Rotate_main_menus.sub_menu_index [Create_Main_Menu.menu_type]--;

				if (Rotate_main_menus.sub_menu_index [Create_Main_Menu.menu_type] < 0) {
					Rotate_main_menus.sub_menu_index [Create_Main_Menu.menu_type] = Create_Main_Menu.number_of_menus - 1;
				}

			}



			// Set after the index change so it holds for the rest of this frame only.
			Rotate_main_menus.paddle_icon_switch = paddle; // Triggers the image to swap out rather than reset on swipe gestures	
			go_to_next_index = false;
		}



		//------ REACHED CRITICAL LENGTH ------//
		if (Input.GetMouseButtonUp(0) & go_to_previous_index == node) {

			
			if (Create_Main_Menu.menu_type == 1) {	
				Create_Main_Menu.index_to_rotate_to++;
				if (Create_Main_Menu.index_to_rotate_to > Create_Main_Menu.number_segments - 1) {
					Create_Main_Menu.index_to_rotate_to = 0;
				}
			}
				
			if (Create_Main_Menu.menu_type >= 2) {

				Rotate_main_menus.sub_menu_index [Create_Main_Menu.menu_type]++;

				if (Rotate_main_menus.sub_menu_index [Create_Main_Menu.menu_type] > Create_Main_Menu.number_of_menus-1) {
					Rotate_main_menus.sub_menu_index [Create_Main_Menu.menu_type] = 0;
				}

			}

			Rotate_main_menus.paddle_icon_switch = paddle; // Triggers the image to swap out rather than reset on swipe gestures	
			go_to_previous_index = false;
		}



	}



}
