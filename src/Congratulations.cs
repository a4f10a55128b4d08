/*
 * Runs a timed "unlock" sequence: unlock_padlock records the unlock type and position, raises the
 * shared pop-up flag and adds a fading backdrop, and Update then counts frames until the unlock
 * completes. For type 1 the camera eases in while the count runs, and on completion the menu
 * paddle is refreshed, themed worlds are checked and a large ripple effect plays. Types 2 to 5
 * swap one pop-up for another and play the generic unlock sound. Every type ends by removing the
 * backdrop and clearing both the unlocking state and the pop-up flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Congratulations :  SceneSingleton <Congratulations>  {
    public Canvas canvas_parent;
	public GameObject back_fade;
	public GameObject unlocking_image;
	private GameObject local_unlocking_image;
	private GameObject local_back_fade;
	
	public Canvas canvas_unlock_world_parent;
	
	private int timer1;
	/// <summary>
	/// Duration in frames, reset by each unlock_padlock call.
	/// </summary>
	private int unlock_complete = 60;
	private float scaler;
	private int this_unlock_type;
	private int this_index;
	private float this_x_pos;
	private float this_y_pos;
	private float shake_x;
	private float shake_y;
	public Sprite world_padlock;
	private bool unlocking;
	public	static float temp_x;
	public static float temp_y;
	
	public GameObject exploding_bits;
	public GameObject ripples_large;
	public GameObject ripples_small;
	
	private float zoom_cam_z;
	private float zoom_cam_z_this_target;
	
	// Initialization
	void Start () {
	}

	/// <summary>
	/// Type 1 waits 60 frames and every other type waits 10; a new call restarts the timer and
	/// replaces the stored backdrop reference.
	/// </summary>
	public  void unlock_padlock (int unlock_type,int index, float x_pos , float y_pos)
	{
		if (unlock_type==1){unlock_complete = 60;}
		else {unlock_complete = 10;}
		POP_UP_generic.first_pop_up_onscreen = 1;
		unlocking = true;
		this_unlock_type = unlock_type;
		this_index = index;
		this_x_pos = x_pos;
		this_y_pos = y_pos;
		
		temp_x = this_x_pos;
		temp_y = this_y_pos;
		
		local_back_fade  = (GameObject)Instantiate(back_fade, new Vector3(0,0,0), Quaternion.Euler (new Vector3(0,0,0)));
		local_back_fade.transform.SetParent(canvas_parent.transform, false);
		timer1 = 0;
		// The zoom starts at the sub-menu camera depth and heads 20 units below it.
		zoom_cam_z = Cam_Movements.cam_z_target_sub_menu;
		zoom_cam_z_this_target = Cam_Movements.cam_z_target_sub_menu-20;
	}
	
	public  void create_explosion_large ()
	{
		GameObject local_object1;
		// The ripples spawn at a fixed spot (0, 500, -20) inside the world-unlock canvas rather
		// than at the unlock position.
		local_object1 = (GameObject)Instantiate(ripples_large, new Vector3(0,500,-20), Quaternion.Euler(new Vector3(0,0,0)));
		local_object1.transform.SetParent(canvas_unlock_world_parent.transform, false);
		SceneSingleton<Cam_Movements>.Instance.change_cam_z_target(Cam_Movements.cam_z_target_sub_menu);
		// The target is set back to the sub-menu depth while the camera itself is placed 50 units
		// beyond it.
		SceneSingleton<Cam_Movements>.Instance.change_cam_z(Cam_Movements.cam_z_target_sub_menu+50);
	}
	
	
	public  void create_explosion_small ()
	{
	}
	
	
	// Update is called once per frame
	void Update () {
		if (unlocking == true)
		{
			// The count is per frame, so real-time length depends on frame rate.
			timer1++;
			if (this_unlock_type == 1){
				// Each frame closes 1/40 of the remaining gap: a 20-unit gap shrinks by 0.5 to
				// 19.5, and after 60 frames about 4.4 units remain.
				zoom_cam_z = zoom_cam_z - (zoom_cam_z-zoom_cam_z_this_target)/40f;
				SceneSingleton<Cam_Movements>.Instance.change_cam_z(zoom_cam_z);
			}
			// A type outside 1 to 5 matches no branch below and only gets the cleanup.
			if (timer1 >= unlock_complete)
			{

				if (this_unlock_type == 1){
					Create_Main_Menu.destroy_current_paddle = true;
					SceneSingleton<Create_Main_Menu>.Instance.refresh_this_paddle();
					SceneSingleton<themed_world_unlock_process>.Instance.check_to_unlock_themed_worlds(1);
					create_explosion_large();
					SceneSingleton<AUDIO_UI_play_controller>.Instance.play_unlock_world_sound();
				}
				
				if (this_unlock_type == 2){
					SceneSingleton<POP_UP_generic>.Instance.destroy_pop_up(3);	
					SceneSingleton<POP_UP_generic>.Instance.create_background_colour_popup(1,true,true);
					create_explosion_small();
					SceneSingleton<AUDIO_UI_play_controller>.Instance.play_unlock_generic_sound();
				}
				
				if (this_unlock_type == 3){
					SceneSingleton<POP_UP_generic>.Instance.destroy_pop_up(4);
					SceneSingleton<POP_UP_generic>.Instance.create_music_popup(1,true);
					create_explosion_small();
					SceneSingleton<AUDIO_UI_play_controller>.Instance.play_unlock_generic_sound();
				}
				
				
				if (this_unlock_type == 4){
					SceneSingleton<POP_UP_generic>.Instance.destroy_pop_up(5);
					SceneSingleton<POP_UP_generic>.Instance.create_palette_buttons();
					create_explosion_small();
					SceneSingleton<AUDIO_UI_play_controller>.Instance.play_unlock_generic_sound();
				}
				
				if (this_unlock_type == 5){
					SceneSingleton<POP_UP_generic>.Instance.destroy_pop_up(7);
					SceneSingleton<POP_UP_generic>.Instance.create_canvas_size_popup(1,true);
					create_explosion_small();
					SceneSingleton<AUDIO_UI_play_controller>.Instance.play_unlock_generic_sound();
				}

												
				Destroy (local_back_fade);
				unlocking = false;
				POP_UP_generic.first_pop_up_onscreen = 0;
			}
		}
	}
}
