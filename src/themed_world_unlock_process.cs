/*
 * Controls the step-by-step opening of themed worlds, using saved world flags and counters kept on
 * Create_Main_Menu. Process 1 may set the themes flag and navigates to a world chosen by the
 * current counter; process 2 plays the padlock unlock and raises that counter.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class themed_world_unlock_process : SceneSingleton<themed_world_unlock_process>
{
    public void check_to_unlock_themed_worlds(int process)
    {
        // Never changed, so the comparisons below only test that themes_unlocked is true.
        bool all_unlocked = true;

        if (process == 1)
        {

            // Matches only when worlds 1 to 5 are saved as 1 and worlds 6 to 8 as 0. This method
            // only ever sets the flag and never clears it.
            if (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[1]) == 1 &
                        PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[2]) == 1 &
                        PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[3]) == 1 &
                        PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[4]) == 1 &
                        PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[5]) == 1 &
                        PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[6]) == 0 &
                        PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[7]) == 0 &
                        PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[8]) == 0)
            {
                Create_Main_Menu.themes_unlocked = true;
            }

            // The bound allows counts 0 to number_of_themed_worlds - 1. With a count of 2,
            // auto_navigate gets 2 plus number_of_new_platform_worlds.
            if (Create_Main_Menu.themes_unlocked == all_unlocked && Create_Main_Menu.theme_worlds_open == false && Create_Main_Menu.theme_worlds_opening_count <= Create_Main_Menu.number_of_themed_worlds - 1)
            {
                SceneSingleton<Transition_Manager>.Instance.auto_navigate(0, Create_Main_Menu.theme_worlds_opening_count + Create_Main_Menu.number_of_new_platform_worlds);
            }

        }

        if (process == 2)
        {
            if (Create_Main_Menu.themes_unlocked == all_unlocked && Create_Main_Menu.theme_worlds_open == false && Create_Main_Menu.theme_worlds_opening_count <= Create_Main_Menu.number_of_themed_worlds - 1)
            {

                SceneSingleton<Congratulations>.Instance.unlock_padlock(1, 0, 0, 60);

                // Once the counter reaches number_of_themed_worlds, both gates stay closed.
                Create_Main_Menu.theme_worlds_opening_count++;

                print("INSTATIATing padlock");


                print("Create_Main_Menu.theme_worlds_opening_count = " + Create_Main_Menu.theme_worlds_opening_count);
            }
        }
    }
}
