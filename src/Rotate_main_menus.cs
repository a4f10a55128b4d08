/*
 * Turns a menu wheel about the z axis toward an angle from Create_Main_Menu plus the current swipe
 * offset. Each instance is either the main circle (this_object_menu 1) or the sub-menu wheel (2),
 * and it follows its target only while the matching menu type is active. Speed eases toward a
 * value proportional to the remaining angle, and the wheel takes the short way round. On arrival
 * it snaps into place, publishes the reached indices in shared statics and runs a themed-world
 * unlock check. Audio pitch follows the rotation speed each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Rotate_main_menus : MonoBehaviour
{
	public float target_main_menu_angle;

	private float current_main_menu_angle;

	public static int current_main_menu_index;

	public static int current_sub_menu_index;

	public static int next_menu_segment_index;

	/// <summary>
	/// Holds one sub-menu position per menu type, indexed by Create_Main_Menu.menu_type, with 20
	/// slots.
	/// </summary>
	public static int[] sub_menu_index = new int[20];

	private float rotation_speed;

	private float rotation_speed_target;

	public float rotation_acc;

	public float rotation_dec;

	public float rotation_offset;

	/// <summary>
	/// Set to true on arrival; nothing in this class sets it to false.
	/// </summary>
	public static bool rotation_finished = true;

	public static bool paddle_icon_switch = false;

	public int this_object_menu;

	private Quaternion angle;

	private float final_angle;

	private float delta_time_multiplier;

	private float speed_multiplier;

	private float intro_angle;

	private float ANGLE;

	private void Start()
	{
		// this_object_menu must be set, in the inspector or by setup_object, before Start runs;
		// otherwise neither starting angle is loaded.
		this.rotation_acc = 8f;
		if (this.this_object_menu == 1)
		{
			this.current_main_menu_angle = Create_Main_Menu.circle_offset_angle[Create_Main_Menu.index_to_rotate_to];
		}
		if (this.this_object_menu == 2)
		{
			this.current_main_menu_angle = Create_Main_Menu.menu_offset_angle[Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type]];
			// The sub-menu starts already on target so it does not spin when created; the main
			// circle's target is set later by Update.
			this.target_main_menu_angle = this.current_main_menu_angle;
		}
	}

	public void setup_object(int object_menu)
	{
		this.this_object_menu = object_menu;
	}

	private void Update()
	{
		if (this.this_object_menu == 1 && Create_Main_Menu.menu_type == 1)
		{
			this.target_main_menu_angle = Create_Main_Menu.circle_offset_angle[Create_Main_Menu.index_to_rotate_to] + Menu_drag_to_rotate.swipe_angle;
			this.rotation_dec = 6f;
			SceneSingleton<AUDIO_UI_play_controller>.Instance.change_pitch_background(this.rotation_speed);
		}
		if (Create_Main_Menu.menu_type >= 2 && this.this_object_menu == 2)
		{
			this.target_main_menu_angle = Create_Main_Menu.menu_offset_angle[Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type]] + Menu_drag_to_rotate.swipe_angle;
			this.rotation_dec = 7f;
			SceneSingleton<AUDIO_UI_play_controller>.Instance.change_pitch_submenu(this.rotation_speed);
		}
		if (!Transition_Manager.auto_nav)
		{
			this.rotation_acc = 8f;
		}
		if (Transition_Manager.auto_nav)
		{
			this.rotation_acc = 0.3f;
		}
		// The desired speed is the remaining angle divided by a damping factor. With 60° left and
		// rotation_dec 6, it is 10° per frame, and it shrinks as the gap closes.
		this.rotation_speed_target = (this.target_main_menu_angle - this.current_main_menu_angle) / this.rotation_dec;
		// Speed steps by rotation_acc toward the desired value and is clamped so it does not pass
		// it. During auto-nav the steps are 0.3, which gives a slower ramp.
		if (this.rotation_speed < this.rotation_speed_target)
		{
			this.rotation_speed += this.rotation_acc;
		}
		if (this.rotation_speed >= this.rotation_speed_target && this.rotation_speed_target > 0f)
		{
			this.rotation_speed = this.rotation_speed_target;
		}
		if (this.rotation_speed > this.rotation_speed_target)
		{
			this.rotation_speed -= this.rotation_acc;
		}
		if (this.rotation_speed <= this.rotation_speed_target && this.rotation_speed_target < 0f)
		{
			this.rotation_speed = this.rotation_speed_target;
		}
		this.delta_time_multiplier = 1f;
		this.speed_multiplier = 1.2f;
		if (this.target_main_menu_angle - this.current_main_menu_angle <= 180f && this.target_main_menu_angle - this.current_main_menu_angle > -180f)
		{
			this.current_main_menu_angle += this.rotation_speed * this.speed_multiplier * this.delta_time_multiplier;
		}
		// A gap outside (-180, 180] shifts the current angle by 360 for that frame instead of
		// moving. For example, current 10 and target 350 gives a gap of 340, so current becomes
		// 370 and the next frame turns back 20°.
		if (this.target_main_menu_angle - this.current_main_menu_angle > 180f)
		{
			this.current_main_menu_angle += 360f;
		}
		if (this.target_main_menu_angle - this.current_main_menu_angle <= -180f)
		{
			this.current_main_menu_angle -= 360f;
		}
		// Arrival needs a gap under 0.04° and no mouse button held, so a wheel is never snapped
		// while it is being dragged.
		if (this.current_main_menu_angle > this.target_main_menu_angle && this.current_main_menu_angle - this.target_main_menu_angle < 0.04f && !Input.GetMouseButton(0))
		{
			this.current_main_menu_angle = this.target_main_menu_angle;
			this.rotation_speed = 0f;
			Rotate_main_menus.rotation_finished = true;
			Rotate_main_menus.current_main_menu_index = Create_Main_Menu.index_to_rotate_to;
			Rotate_main_menus.current_sub_menu_index = Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type];
			// After the snap, current equals target and neither strict comparison holds, so the
			// unlock check runs once per arrival until the target moves.
			SceneSingleton<themed_world_unlock_process>.Instance.check_to_unlock_themed_worlds(2);
		}
		if (this.current_main_menu_angle < this.target_main_menu_angle && this.current_main_menu_angle - this.target_main_menu_angle > -0.04f && !Input.GetMouseButton(0))
		{
			this.current_main_menu_angle = this.target_main_menu_angle;
			this.rotation_speed = 0f;
			Rotate_main_menus.rotation_finished = true;
			Rotate_main_menus.current_main_menu_index = Create_Main_Menu.index_to_rotate_to;
			Rotate_main_menus.current_sub_menu_index = Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type];
			SceneSingleton<themed_world_unlock_process>.Instance.check_to_unlock_themed_worlds(2);
		}
		// The raw angle can go past 360 after wrapping, and Euler accepts any value.
		base.transform.rotation = Quaternion.Euler(0f, 0f, this.current_main_menu_angle);
	}
}
