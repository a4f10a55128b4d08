using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// State of the explore and friends pages. It is created from GameSparksManager's manager_explore
/// prefab once the player is signed in. The download methods fetch the online level lists through
/// NetworkPrompt, copy each list out of GameSparksManager by page, and then open the menu from the
/// title (its connection check held the transition back) or rebuild the page on show.
/// Pages follow the explore paddles: 0 new, 1 trending, 2 top, 3 random, 4 searched (reported
/// levels land here too), 5 my levels, 6 live event; page 7 is the friends list.
/// </summary>
public class Explore_Manager : SceneSingleton<Explore_Manager>
{
    /// <summary>True while the level being played was uploaded by this player; it pays no coins.</summary>
    public static bool my_level;

    /// <summary>Set by Create_Main_Menu when a page is rebuilt, so its level info and buttons are loaded again.</summary>
    public static bool update_level_info;
    public static int load_explore_buttons;

    public static bool opening_shop;

    /// <summary>0 searches the saved friends, 1 the single name typed (POP_UP_generic.currentName), 2 keeps the names already set.</summary>
    public static int searching_for_new_friends;
    public static string current_search_name = string.Empty;

    public static string[] uploadIdsNEW, uploadIdsTREND, uploadIdsTOP, uploadIdsRANDOM, uploadIdsSEARCHED, uploadIdsMY, uploadIdsLIVE, uploadIds_FRIENDS;

    /// <summary>The other columns of each page's list, indexed [page][button], as GetDataFromDataSet gives them.</summary>
    public static string[][] levelNames = new string[8][], playerNames = new string[8][], uploadIds = new string[8][];
    public static int[][] ratings = new int[8][],
        contains1_bounce = new int[8][], contains2_zoom = new int[8][], contains3_explode = new int[8][],
        contains4_float = new int[8][], contains5_warp = new int[8][], contains6_sticky = new int[8][];

    public void download_level_info()
    {
        attempt(NETWORK_OPERATIONS.DOWNLOAD_ALL_LEVELS, () => {
            store(ONLINE_LEVEL_MODE.NEW, 0);
            store(ONLINE_LEVEL_MODE.TRENDING, 1);
            store(ONLINE_LEVEL_MODE.TOP, 2);
            store(ONLINE_LEVEL_MODE.RANDOM, 3);
            store(ONLINE_LEVEL_MODE.MY_LEVELS, 5);
            store(ONLINE_LEVEL_MODE.LIVE_LEVELS, 6);
            save_likes();
            show_pages();
        });
    }

    /// <summary>
    /// The likes on the player's own levels are converted to coins in the shop, so the shop
    /// downloads them first (opening_shop) and opens once they are counted.
    /// </summary>
    public void download_MY_level_info()
    {
        attempt(NETWORK_OPERATIONS.DOWNLOAD_MY_LEVELS, () => {
            store(ONLINE_LEVEL_MODE.MY_LEVELS, 5);
            save_likes();
            opening_shop = false;
            show_pages();
        });
    }

    public void download_FRIENDS_info()
    {
        Singleton<GameSparksManager>.Instance.select_creator_names();
        attempt(NETWORK_OPERATIONS.DOWNLOAD_SEARCH_CREATOR_NAMES, () => {
            store(ONLINE_LEVEL_MODE.FRIENDS, 7);
            searching_for_new_friends = 0;
            show_pages();
        });
    }

    public void download_REPORTED_level_info()
    {
        attempt(NETWORK_OPERATIONS.FIND_REPORTED_LEVELS, () => {
            store(ONLINE_LEVEL_MODE.REPORTED, 4);
            show_pages();
        });
    }

    void attempt(NETWORK_OPERATIONS operation, UnityAction on_success)
    {
        UnityEvent successEvent = new UnityEvent();
        successEvent.AddListener(on_success);
        SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(operation, successEvent, null);
    }

    void store(ONLINE_LEVEL_MODE mode, int page)
    {
        string[] entryIds;
        int[] played, started, upload_taps;
        float[] upload_time;
        Singleton<GameSparksManager>.Instance.GetDataFromDataSet(mode, out levelNames[page], out playerNames[page], out uploadIds[page], out entryIds,
            out ratings[page], out played, out started, out contains1_bounce[page], out contains2_zoom[page], out contains3_explode[page],
            out contains4_float[page], out contains5_warp[page], out contains6_sticky[page], out upload_taps, out upload_time);

        uploadIdsNEW = uploadIds[0];
        uploadIdsTREND = uploadIds[1];
        uploadIdsTOP = uploadIds[2];
        uploadIdsRANDOM = uploadIds[3];
        uploadIdsSEARCHED = uploadIds[4];
        uploadIdsMY = uploadIds[5];
        uploadIdsLIVE = uploadIds[6];
        uploadIds_FRIENDS = uploadIds[7];
    }

    /// <summary>
    /// A level's rating is its like count, so the likes on the player's own uploads are the sum of
    /// the my-levels ratings.
    /// </summary>
    void save_likes()
    {
        int total_likes = 0;
        foreach (int rating in ratings[5])
        {
            total_likes += rating;
        }
        ResourcesSingleton<SaveDataManager>.Instance.save_total_number_of_likes(total_likes, ratings[5].Length);
        SceneSingleton<Likes_UI>.Instance.refresh_new_likes();
    }

    void show_pages()
    {
        if (Transition_Manager.MENU_LEVEL_GLOBAL_1)
        {
            SceneSingleton<Transition_Manager>.Instance.go_to_menu_from_title();
        }
        else if (Transition_Manager.MENU_LEVEL_GLOBAL_2 && (Create_Main_Menu.menu_type == 3 || Create_Main_Menu.menu_type == 7))
        {
            Create_Main_Menu.destroy_current_paddle = true;
            SceneSingleton<Create_Main_Menu>.Instance.refresh_this_paddle();
        }
    }
}
