/*
 * Drives the zoom transitions between the title, menu and game layers and the opening of a level.
 * transition_started picks a route from the requested menu number and the current level flags.
 * Update then waits five frames before raising TRANSITIONING, transitioning counts further frames
 * before raising open_game, and the open_game branch waits until the level is ready before loading
 * the scene. On reaching layer 1 or 2, transition_finished sets that layer's flag and clears the
 * other two. Auto navigation repeats these calls each frame until the requested menu and page are
 * showing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Transition_Manager : SceneSingleton<Transition_Manager>
{
	/// <summary>
	/// Each flag marks what is shown: _1 zoom layer 1, _2 zoom layer 2, _3 the opened game, as kept
	/// by transition_finished and the open_game branch.
	/// </summary>
	public static bool MENU_LEVEL_GLOBAL_1 = true;
	public static int MENU_LEVEL_GLOBAL = 0;
	public static bool MENU_LEVEL_GLOBAL_2 = false;
	public static bool MENU_LEVEL_GLOBAL_3 = false;

	public static bool TRANSITIONING = true;
	private bool start_trans = false;
	public static bool TRANSITION_START = false;
	public static bool TRANSITION_END = false;
	public static bool TRANSITIONING_IN = false;
	public static bool TRANSITIONING_OUT = false;
	/// <summary>
	/// timer1 counts frames since start_trans was set and timer2 frames spent in transitioning;
	/// both are reset only in transition_started.
	/// </summary>
	private int timer1 = 0;
	private int timer2 = 0;
	private bool open_game = false;
	public static bool auto_nav;
	private int auto_nav_menu_dest;
	private int auto_nav_page_dest;

	private int menu_to_go_to;

	public static bool rotate_finished;

	private int open_game_delay_timer = 0;
	[SerializeField] private OpenScene openScene;

	private int search_friends_type;
	private string search_friends_name;

	/// <summary>
	/// Stores a menu and page as the destination, and Update steers there frame by frame; a page of
	/// -1 means reaching the main menu is enough. When a game is open, it is first exited through
	/// Win_Menu_Manager_2.
	/// </summary>
	public void auto_navigate(int destination_menu, int destination_page)
    {
		auto_nav_menu_dest = destination_menu;
		auto_nav_page_dest = destination_page;

		auto_nav = true;
		TRANSITIONING = true;

		if (MENU_LEVEL_GLOBAL_3)
        {
			Win_Menu_Manager_2.Instance.OnExitToMenu();
        }
    }

	public void transition_started(int menu_next, int number2)
    {
		bool TRUE = true;
		timer1 = 0;
		timer2 = 0;

		menu_to_go_to = menu_next;

		print("START OF TRANS================+++++++++++++++ = " + menu_to_go_to);

		// From the title, the rotation target decides the route: 1 and 5 only start a connection
		// check whose success handler requests the download, 7 does nothing here, and any other
		// target starts the zoom to layer 2 with menu_to_go_to as the menu type.
		if (MENU_LEVEL_GLOBAL_1)
        {
			if (Create_Main_Menu.index_to_rotate_to == 1) //EXPLORE MENU
			{
				check_connection_for_explore();
			}
			else if (Create_Main_Menu.index_to_rotate_to == 5) //FRIENDS SCREEN
			{
				check_connection_for_friends();
			}
			else if (Create_Main_Menu.index_to_rotate_to != 7)
			{
				go_to_menu_from_title();
			}
		}

		// These checks are independent rather than else-if, so order matters: returning to the
		// title clears MENU_LEVEL_GLOBAL_2 first, which keeps the later layer-2 routes from also
		// firing in the same call.
		if (menu_to_go_to == 1) //return title
        {
			Create_Main_Menu.menu_type = 1;
			Create_Main_Menu.target_menu_zoom_layer = 1;
			MENU_LEVEL_GLOBAL_2 = false;
			TRANSITIONING_IN = false;
			TRANSITIONING_OUT = true;
			start_trans = true;
		}

		if ((MENU_LEVEL_GLOBAL_2 == TRUE) & (menu_to_go_to == 3)) // start game
		{
			menu_to_game();
		}

		if ((MENU_LEVEL_GLOBAL_3 == TRUE) & (menu_to_go_to == 2)) // game to edit
		{
			Create_Main_Menu.target_menu_zoom_layer = 2;
			MENU_LEVEL_GLOBAL_3 = false;
			TRANSITIONING_IN = false;
			TRANSITIONING_OUT = true;
			start_trans = true;
		}

		// At creation step 10, asking for menu 2 from the menu layer shows tutorial pop-up 10,
		// which also moves the index to 11.
		if ((MENU_LEVEL_GLOBAL_2 == TRUE) & (menu_to_go_to == 2) && TUTORIALS.tutorial_active == true && TUTORIALS.tutorial_create_index == 10)
		{
			TUTORIALS.Instance.TUTORIAL_CREATE(10);	
		}

		if ((MENU_LEVEL_GLOBAL_3 == TRUE) & (menu_to_go_to == 100)) // edit to test
		{
			TRANSITIONING = true;
		}

		if ((MENU_LEVEL_GLOBAL_2 == TRUE | MENU_LEVEL_GLOBAL_3 == TRUE) & (menu_to_go_to == 200 | menu_to_go_to == 201 | menu_to_go_to == 202 | menu_to_go_to == 203)) // anywhere to win scene
		{
			TRANSITIONING = true;
		}

		if (menu_to_go_to == 300) //ALL to LEVEL COMPLETE ANIM
        {
			menu_to_game();
        }
	}

	/// <summary>
	/// Clears the title and menu flags; MENU_LEVEL_GLOBAL_3 is set only later, when Update actually
	/// opens the scene.
	/// </summary>
	private void menu_to_game()
    {
		Create_Main_Menu.target_menu_zoom_layer = 3;
		MENU_LEVEL_GLOBAL_2 = false;
		MENU_LEVEL_GLOBAL_1 = false;
		TRANSITIONING_IN = true;
		TRANSITIONING_OUT = false;
		start_trans = true;
	}

	public void go_to_menu_from_title()
    {
		start_trans = true;
		Create_Main_Menu.menu_type = menu_to_go_to;
		Create_Main_Menu.target_menu_zoom_layer = 2;
		MENU_LEVEL_GLOBAL_1 = false;
		TRANSITIONING_IN = true;
		TRANSITIONING_OUT = false;

		Create_Main_Menu.Instance.setup_submenu();
	}

	/// <summary>
	/// Runs every frame while TRANSITIONING. Toward layer 3, open_game is raised on the tenth
	/// frame; for code 100, on the first. The equality tests fire once per transition because
	/// timer2 is only reset in transition_started.
	/// </summary>
	public void transitioning()
    {
		if ((Create_Main_Menu.target_menu_zoom_layer == 3) & !(menu_to_go_to == 100))
        {
			timer2++;
			if (timer2 == 10)
			{
				open_game = true;
			}
        }

		if (menu_to_go_to == 100)
        {
			timer2++;
			if (timer2 == 1)
			{
				open_game = true;
			}
		}

		if (menu_to_go_to == 300)
        {
		}
	}

	public void transition_finished()
	{
		TRANSITIONING = false;
		TRANSITIONING_OUT = false;
		start_trans = false;   

		// Layer 2 reached: the likes counter is shown when main menu 1 holds menu type 3, then the
		// menu-layer flag becomes the only one set.
		if (Create_Main_Menu.current_menu_zoom_layer == 2)
        {

			if (Rotate_main_menus.current_main_menu_index == 1 && Create_Main_Menu.menu_type == 3)
			{
				currency_alpha.Instance.show_currency_likes();
			}

			MENU_LEVEL_GLOBAL_2 = true;
			MENU_LEVEL_GLOBAL_1 = false;
			MENU_LEVEL_GLOBAL_3 = false;
		}

		if (Create_Main_Menu.current_menu_zoom_layer == 1)
        {
			MENU_LEVEL_GLOBAL_1 = true;
			MENU_LEVEL_GLOBAL_2 = false;
			MENU_LEVEL_GLOBAL_3 = false;
			DAILY_challenges.daily_challenge_gamemode = false;
		}
	}

	private void Update()
    {
		bool TRUE = true;

        // timer1 keeps rising past 5, so TRANSITIONING is raised only once per transition.
        if (start_trans)
        {
			timer1++;
			if (timer1 == 5)
            {
				TRANSITIONING = true;
            }
        }

		if (TRANSITIONING)
        {
			transitioning();
		}

		// Runs every frame until arrival. At the menu layer on the wrong main menu it returns to
		// the title; on the title it aims the rotation at the destination. Both the slot and the
		// menu number passed on are destination + 2: menu 1, page 3 stores 3 in sub_menu_index[3]
		// and calls transition_started(3, 1). sub_menu_index must have room for destination + 2.
		if (auto_nav)
        {
			if (MENU_LEVEL_GLOBAL_2 == TRUE && Rotate_main_menus.current_main_menu_index != auto_nav_menu_dest)
			{
				transition_started(1, 1);
			}

			if (MENU_LEVEL_GLOBAL_2 == TRUE && Rotate_main_menus.current_main_menu_index == auto_nav_menu_dest && auto_nav_page_dest >= 0) 
            {
				Rotate_main_menus.sub_menu_index[auto_nav_menu_dest + 2] = auto_nav_page_dest;
			}

			if (MENU_LEVEL_GLOBAL_1 == true)
			{
				Create_Main_Menu.index_to_rotate_to = auto_nav_menu_dest;
				if (auto_nav_page_dest >= 0)
				{
					Rotate_main_menus.sub_menu_index[auto_nav_menu_dest + 2] = auto_nav_page_dest;
				}
			}

			if (Rotate_main_menus.current_main_menu_index == auto_nav_menu_dest && auto_nav_page_dest >= 0)
			{
				transition_started(auto_nav_menu_dest + 2, 1);
			}

			if (Rotate_main_menus.current_sub_menu_index == auto_nav_page_dest && Rotate_main_menus.current_main_menu_index == auto_nav_menu_dest || (auto_nav_page_dest == -1 && Rotate_main_menus.current_main_menu_index == auto_nav_menu_dest))
            {
				auto_nav = false;
			}
        }

		if (open_game)
        {
			// The delay counts only frames in which the level can open: an online level (type 3 or
			// 7) once its download completes, an editor level (type 2), or a daily challenge. The
			// name pop-up shows on ready frame 20 and the scene loads after 101 ready frames.
			if (((Create_Main_Menu.menu_type == 3 || Create_Main_Menu.menu_type == 7) & NetworkPrompt.level_download_completed == true) || Create_Main_Menu.menu_type == 2 || DAILY_challenges.daily_challenge_gamemode == true)
			{
				open_game_delay_timer++;
			}

			if (open_game_delay_timer == 20)
            {
				POP_UP_generic.Instance.show_level_name();
			}

			if (open_game_delay_timer > 100)
            {
				// Check here if world edit
				if (Create_Main_Menu.menu_type == 2 || DAILY_challenges.daily_challenge_gamemode == true)
                {
					openScene.OpenNewScene();
					Create_Main_Menu.game_state = 2;
					MENU_LEVEL_GLOBAL_3 = true;
					open_game = false;
					open_game_delay_timer = 0;
				}

				// Check here if online
				if ((Create_Main_Menu.menu_type == 3 || Create_Main_Menu.menu_type == 7) & NetworkPrompt.level_download_completed == true)
				{
					openScene.OpenNewScene();
					Create_Main_Menu.game_state = 2;
					MENU_LEVEL_GLOBAL_3 = true;
					// The next online level must then complete its own download before it can
					// open.
					NetworkPrompt.level_download_completed = false;
					open_game = false;
					open_game_delay_timer = 0;
					print("OPENED ONLINE GAME");

				}
			}
        }
	}

	/// <summary>
	/// Each check wraps its handlers in UnityEvents and hands both to NetworkPrompt; the download
	/// is requested only from the success handler.
	/// </summary>
	private void check_connection_for_explore()
    {
		var successEvent = new UnityEngine.Events.UnityEvent();
		successEvent.AddListener(OnDownloadComplete);

		var failedEvent = new UnityEngine.Events.UnityEvent();
		failedEvent.AddListener(OnDownloadFailed);

		NetworkPrompt.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.ACCESS_ONLINE_CONTENT, successEvent, failedEvent);
	}

	public void OnDownloadComplete()
	{
		// download was successful
		Debug.Log("connection established");
		Explore_Manager.Instance.download_level_info();		
	}

	public void OnDownloadFailed()
	{
		// download failed
		Debug.Log("Download Failed");
	}

	private void check_connection_for_shop()
	{
		print("CHECKING IF CONNECTION VAILABLE SHOP");
		var successEvent = new UnityEngine.Events.UnityEvent();
		successEvent.AddListener(OnDownloadComplete_SHOP);

		var failedEvent = new UnityEngine.Events.UnityEvent();
		failedEvent.AddListener(OnDownloadFailed_SHOP);

		NetworkPrompt.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.ACCESS_ONLINE_CONTENT, successEvent, failedEvent);
	}

	public void OnDownloadComplete_SHOP()
	{
		// download was successful
		Debug.Log("connection established SHOP");
		Explore_Manager.opening_shop = true;
		Explore_Manager.Instance.download_MY_level_info();

	}

	public void OnDownloadFailed_SHOP()
	{
		// download failed
		Debug.Log("Download Failed");
	}

	public void check_connection_for_friends()
    {
		var successEvent = new UnityEngine.Events.UnityEvent();
		successEvent.AddListener(on_friend_connection_success);

		var failedEvent = new UnityEngine.Events.UnityEvent();
		failedEvent.AddListener(on_friend_connection_failed);

		NetworkPrompt.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.ACCESS_ONLINE_CONTENT, successEvent, failedEvent);
	}
	

	void on_friend_connection_success()
    {
		Explore_Manager.Instance.download_FRIENDS_info();
    }

	void on_friend_connection_failed()
    {
		print("no connecion to friends data");
    }
}
