/*
 * Builds the locked-world overlay for one world on a menu. setup_object reads the unlock cost from
 * RemoteVariables according to the menu type, then spawns prefabs under parent according to the
 * world number. Worlds up to 5, and worlds 6 to 8 once themes are unlocked, get a cost label and a
 * padlock button. Worlds 6 to 8 while themes are locked get a themed padlock with extra text
 * instead. World 9 gets a padlock with no click listener and a notice text. Padlock clicks open a
 * POP_UP_generic purchase popup with the world number, the cost and this object's position.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class Locked_World_Manager : MonoBehaviour {

	private int world_number;
	private bool this_world_status;
	/// <summary>
	/// This is the price shown and passed to the popup; when menu_type is neither 2 nor 3 it keeps
	/// its previous value, which starts at 0.
	/// </summary>
	private int cost_of_world;
	public Button padlock_button;
	public Button padlock_button_themed;
	public GameObject parent;
	public Text coins;
	public GameObject COINS_generic;
	private Button this_padlock_locked;
	private Button this_padlock_locked_theme;
	/// <summary>
	/// Z position given to every label and padlock instantiated here.
	/// </summary>
	private int z_pos = -20;
	private Image padlock_image;
	private GameObject coins_normal_world;
	private GameObject coins_themed_world;
	public GameObject TEXT_generic;
	/// <summary>
	/// The value 2 selects the normal world costs, colours and popup; 3 selects the online ones.
	/// </summary>
	private int this_menu_type;


	/// <summary>
	/// Must run before any click, since both click handlers read the world_number, cost_of_world
	/// and this_menu_type set here. Nothing spawned earlier is removed, so a second call adds
	/// another set of objects.
	/// </summary>
	public void setup_object (int menu_type, int paddle_number) {

		bool ping = true;

		this_menu_type = menu_type;

		world_number = paddle_number;

		if (this_menu_type == 2) {
			cost_of_world = RemoteVariables.UNLOCK_WORLD_COSTS [world_number];
		}

		// The online cost table is offset by one: world 3 reads element 2 here, while the normal
		// table above reads element 3.
		if (this_menu_type == 3) {
			cost_of_world = RemoteVariables.UNLOCK_WORLD_ONLINE_COSTS [world_number-1];
		}


		//---- NORMAL WORLD CLOSED PADLOCKS ----//
		if (world_number <= 5 | Create_Main_Menu.themes_unlocked == ping && world_number < 9) {

			// This branch runs for worlds below 9 that are 5 or lower or whose themes are
			// unlocked. The | binds tighter than &&, so world_number < 9 applies to both
			// alternatives.
			coins_normal_world = Instantiate (COINS_generic, new Vector3 (8, 290, z_pos), Quaternion.Euler (0, 0, 0)) as GameObject;
			coins_normal_world.transform.SetParent (parent.transform, false);
			coins_normal_world.GetComponentInChildren<TextMeshProUGUI> ().text = string.Empty + cost_of_world;
			coins_normal_world.GetComponentInChildren<TextMeshProUGUI> ().fontSize = UI_layout.coins_canvas_font_size;
			coins_normal_world.transform.localScale = new Vector3 (0.65f, 0.65f, 0.65f);

			// 1080 / 3 is integer division, giving y 360.
			this_padlock_locked = Instantiate (padlock_button, new Vector3 (0, 1080 / 3, z_pos), Quaternion.Euler (0, 0, 0)) as Button;
			this_padlock_locked.transform.SetParent (parent.transform, false);


			// Normal worlds take a per-world menu colour; online worlds use the shared explore
			// colour, and the last pulse argument is 1 versus 2.
			if (this_menu_type == 2) {
				this_padlock_locked.transform.GetChild (0).GetComponent<Image> ().color = Colours.PLAY_menu_colour_ [world_number];
				this_padlock_locked.transform.GetChild (0).GetComponent<pulsing_object> ().setup (world_number, 1, false, 1f, 1);
			}


			if (this_menu_type == 3) {
				this_padlock_locked.transform.GetChild (0).GetComponent<Image> ().color = Colours.UI_explore;
				this_padlock_locked.transform.GetChild (0).GetComponent<pulsing_object> ().setup (world_number, 1, false, 1f, 2);
			}


			// Only this branch and the themed branch attach click handlers.
			this_padlock_locked.onClick.AddListener (TaskOnClick);
		}



		//---- THEMED WORLD ----//
		if (world_number >= 6 & world_number < 9 & Create_Main_Menu.themes_unlocked == false) {

			// For worlds 6 to 8 this branch excludes the first one, since it needs themes locked.
			// The cost label sits at y 260, leaving y 290 for the text below.
			coins_themed_world = Instantiate (COINS_generic, new Vector3 (8, 260, z_pos), Quaternion.Euler (0, 0, 0)) as GameObject;
			coins_themed_world.transform.SetParent (parent.transform, false);
			coins_themed_world.GetComponentInChildren<TextMeshProUGUI> ().text = string.Empty + cost_of_world;
			coins_themed_world.GetComponentInChildren<TextMeshProUGUI> ().fontSize = UI_layout.coins_canvas_font_size;
			coins_themed_world.transform.localScale = new Vector3 (0.65f, 0.65f, 0.65f);

			//---- LOCKED THEME WORLD TEXT ----//
			GameObject coins_themed_world_text = Instantiate (TEXT_generic, new Vector3 (0, 290, z_pos), Quaternion.Euler (0, 0, 0)) as GameObject;
			coins_themed_world_text.transform.SetParent (parent.transform, false);
			coins_themed_world_text.GetComponent<TextMeshProUGUI> ().text = "1 - 6";
			coins_themed_world_text.GetComponent<TextMeshProUGUI> ().fontSize = UI_layout.coins_world_font_size;
			coins_themed_world_text.GetComponent<TextMeshProUGUI> ().characterSpacing = UI_layout.main_font_kerning;
			coins_themed_world_text.GetComponent<TextMeshProUGUI> ().color = Colours.white;

			// The tint goes to the grandchild Image, one level deeper than on the normal padlock.
			this_padlock_locked_theme = Instantiate (padlock_button_themed, new Vector3 (0, 1080 / 3, z_pos), Quaternion.Euler (0, 0, 0)) as Button;
			this_padlock_locked_theme.transform.SetParent (parent.transform, false);
			this_padlock_locked_theme.transform.GetChild (0).GetChild (0).GetComponent<Image> ().color = Colours.PLAY_menu_colour_ [world_number];
			this_padlock_locked_theme.onClick.AddListener (TaskOnClick_themed);
		}



		//---- NORMAL WORLD LOCKED "COMING SOON!" ----//
		if (world_number == 9) {


			// World 9 reuses the normal padlock prefab but gets no click listener, so tapping it
			// does nothing.
			this_padlock_locked = Instantiate (padlock_button, new Vector3 (0, 1080 / 3, z_pos), Quaternion.Euler (0, 0, 0)) as Button;
			this_padlock_locked.transform.SetParent (parent.transform, false);
			this_padlock_locked.transform.GetChild (0).GetComponent<Image> ().color = Colours.default_button;

			// Passes 999 for the values that the other branches fill with the world number and
			// menu type.
			this_padlock_locked.transform.GetChild (0).GetComponent<pulsing_object> ().setup (999, 999, false, 1f, 999);

			GameObject world_lock_text = Instantiate (TEXT_generic, new Vector3 (0, 290, z_pos), Quaternion.Euler (0, 0, 0)) as GameObject;
			world_lock_text.transform.SetParent (parent.transform, false);
			world_lock_text.GetComponent<TextMeshProUGUI> ().text = Text_Data.PLAY_world_avalaible_2019;
			world_lock_text.GetComponent<TextMeshProUGUI> ().fontSize = UI_layout.coins_world_font_size;
			world_lock_text.GetComponent<TextMeshProUGUI> ().characterSpacing = UI_layout.main_font_kerning;
			world_lock_text.GetComponent<TextMeshProUGUI> ().color = Colours.default_button;
	

		}


	}




	private void TaskOnClick () {


		// Menu_drag_to_rotate keeps swiping true until more than two frames after release, so a
		// drag that ends over the padlock does not open the popup.
		if (!Menu_drag_to_rotate.swiping) {

			//------ NORMAL WORLD CONFIRM DIALOGUE ----//
			if (this_menu_type == 2) {
				// Popup kind 1 is for normal worlds and 11 for online; both receive the world, its
				// cost and this object's position.
				POP_UP_generic.Instance.create_confirm_purchase_popup (1, world_number, 0, cost_of_world, 0, this.transform.position.x, this.transform.position.y);
			}


			//------ ONLINE WORLD CONFIRM DIALOGUE ----//
			if (this_menu_type == 3) {
				POP_UP_generic.Instance.create_confirm_purchase_popup (11, world_number, 0, cost_of_world, 0, this.transform.position.x, this.transform.position.y);
			}
		}

	}



	private void TaskOnClick_themed () {

		//-------- THEMED INSTRUCTION POPUP -------//

		if (!Menu_drag_to_rotate.swiping) {

			// Themed worlds use popup kind 9 with the same arguments.
			POP_UP_generic.Instance.create_confirm_purchase_popup (9, world_number, 0, cost_of_world, 0, this.transform.position.x, this.transform.position.y);

		}

	}



	public void destroy_theme_worlds () {

	}




}
