using UnityEngine;
using TMPro;

/// <summary>
/// Fills the grid of one sub-menu paddle with its buttons. Each content prefab carries this with
/// the button prefab of its menu; a content without one (music, empty panels) gets no buttons here,
/// except a friend's panel, which gets its add friend button, and the explore and friends pages
/// without a grid, which list their levels with button_level.
/// </summary>
public class Create_Buttons : MonoBehaviour
{
    /// <summary>
    /// Debug: levels whose number, counted across the worlds in order, is below this are open.
    /// </summary>
    public static int MINIMUM_LEVEL_UNLOCK_VALUE = 0;

    public GameObject button;
    // play menu only: shown for a level not reached yet
    public GameObject button_locked;
    // friends menu only: the one button of a friend's panel, which asks for a friend's name
    public GameObject button_add_friend;
    // empty content only: the explore grid's level button, for explore pages 4 to 6 and a friend's panel,
    // which list every level downloaded for them
    public GameObject button_level;

    public void setup_object(int menu_type, int number_of_buttons, GameObject parent, int paddle_number)
    {
        if (menu_type == 7)
            create_button(button_add_friend, parent).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(SceneSingleton<POP_UP_generic>.Instance.create_add_friend_popup);

        // Explore pages follow the paddles, friends use page 7; a page shows only the levels
        // Explore_Manager has downloaded for it.
        int page = menu_type == 7 ? 7 : paddle_number;
        GameObject prefab = button;
        if (menu_type == 3 || menu_type == 7)
        {
            if (Explore_Manager.levelNames[page] == null)
                return;
            // The empty content lists the whole page, the explore grid up to its count.
            if (button_level != null)
                prefab = button_level;
            if (button_level != null || Explore_Manager.levelNames[page].Length < number_of_buttons)
                number_of_buttons = Explore_Manager.levelNames[page].Length;
        }
        if (prefab == null)
            return;

        for (int i = 0; i < number_of_buttons; i++)
        {
            // A friend's panel lists the friends page's levels made by that friend; each button
            // keeps its index in the page (uploadIds_FRIENDS).
            if (menu_type == 7 && Explore_Manager.playerNames[page][i] != ResourcesSingleton<SaveDataManager>.Instance.get_friend_name(paddle_number))
                continue;

            if (menu_type == 2 && !level_unlocked(paddle_number, i))
            {
                if (button_locked != null)
                    create_button(button_locked, parent);
                continue;
            }

            GameObject new_button = create_button(prefab, parent);

            // Child 4 holds the level text (see Button_Controller_Play.lock_button).
            if (menu_type == 2)
            {
                new_button.GetComponent<Button_Controller_Play>().setup_object(paddle_number, i, string.Empty, string.Empty, string.Empty, false, 0, 0, 0, 0, 0, 0);
                new_button.transform.GetChild(4).GetComponent<TextMeshProUGUI>().text = (i + 1).ToString();
            }
            if (menu_type == 3 || menu_type == 7)
            {
                new_button.transform.GetChild(4).GetComponent<TextMeshProUGUI>().text = Explore_Manager.levelNames[page][i];
                // The abilities a level holds can lock it (setup_object), so the text is set first. An explore
                // level among the player's uploads (the my levels page, downloaded with the explore pages) is
                // the player's own; a friend's level is not.
                new_button.GetComponent<Button_Controller_Play>().setup_object(paddle_number, i, Explore_Manager.playerNames[page][i], Explore_Manager.levelNames[page][i],
                    Explore_Manager.ratings[page][i].ToString(), menu_type == 3 && System.Array.IndexOf(Explore_Manager.uploadIdsMY, Explore_Manager.uploadIds[page][i]) >= 0,
                    Explore_Manager.contains1_bounce[page][i], Explore_Manager.contains2_zoom[page][i], Explore_Manager.contains3_explode[page][i],
                    Explore_Manager.contains4_float[page][i], Explore_Manager.contains5_warp[page][i], Explore_Manager.contains6_sticky[page][i]);
            }
            if (menu_type == 4)
            {
                new_button.GetComponent<Button_store>().setup(i);
            }
            if (menu_type == 5)
            {
                new_button.GetComponent<Button_Controller_Settings>().setup_object(paddle_number, i);
            }
            if (menu_type == 6)
            {
                new_button.GetComponent<Button_achievements>().setup(paddle_number, i);
                new_button.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = achievement_title(paddle_number, i);
            }
        }
    }

    GameObject create_button(GameObject prefab, GameObject parent)
    {
        GameObject new_button = Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        new_button.transform.SetParent(parent.transform, false);
        return new_button;
    }

    /// <summary>
    /// As in LevelSelectManager: the first level, a completed level and the one after a completed
    /// level are open.
    /// </summary>
    bool level_unlocked(int world, int level)
    {
        if (world * GlobalSettings.NUMBER_LEVELS_PER_PLAY_WORLD + level < MINIMUM_LEVEL_UNLOCK_VALUE)
            return true;

        SaveDataManager save = ResourcesSingleton<SaveDataManager>.Instance;
        if (world >= save.GetNumberOfWorlds() || level >= save.GetNumberOfLevelsInWorld(world))
            return false;
        if (level == 0 || save.GetEntryFromWorldAndLevel(world, level).completed)
            return true;
        return save.GetEntryFromWorldAndLevel(world, level - 1).completed;
    }

    string achievement_title(int paddle_number, int index)
    {
        if (paddle_number == 0) return Text_Data.ACHIEVEMENTS_easy_title_[index];
        if (paddle_number == 1) return Text_Data.ACHIEVEMENTS_medium_title_[index];
        if (paddle_number == 2) return Text_Data.ACHIEVEMENTS_hard_title_[index];
        return Text_Data.ACHIEVEMENTS_expert_title_[index];
    }
}
