/*
 * Tracks tutorial progress in static fields and shows its prompts. A tap hint appears once the
 * play-scene timer passes 150 for players with fewer than two completed levels. The creation
 * tutorial advances one pop-up per TUTORIAL_CREATE call until index 16, after which Update closes
 * it and saves completion.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TUTORIALS : SceneSingleton<TUTORIALS>
{
    public static int tutorial_create_index = 0;

    public static int tutorial_taps_solution_index = 0;

    public static bool tutorial_active;
    public static bool tutorial_taps_solution_active;

    public static float timer;
    public static bool timer_start;

    public GameObject parentCanvas;
    public GameObject image_tap_icon;
    GameObject image_tap_icon_clone;

    public GameObject editor_stuff_for_tutorial_access;

    public static int show_new_available_world;

    public static int num_segments_drawn;


    public void TUTORIAL_show_tap_screen()     //attached to tap button in play scene
    {
        timer_start = true;
        timer = 0;
    }

    public void TUTORIAL_hide_tap_screen()     //attached to tap button in play scene
    {
        timer_start = false;
        timer = 0;
        if (image_tap_icon_clone != null)
        {
            Destroy(image_tap_icon_clone.gameObject);
        }

    }

    void Update()
    {
        bool TRUE = true;

        if (timer_start)
        {
            if (timer < 500)
            {
                // Scaled by 60 so the timer counts at 60 per second whatever the frame rate: 150
                // is 2.5 seconds. The 500 check only stops growth once past it.
                timer += Time.deltaTime * 60;
            }

            if (SaveDataManager.STATS_num_levels_completed < 2 & timer > 150 && timer_start == TRUE && image_tap_icon_clone == null)     //or first time user
            {
                timer_start = false;
                image_tap_icon_clone = Instantiate(image_tap_icon, new Vector3(0, -400, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
                image_tap_icon_clone.transform.SetParent(parentCanvas.transform, false);
            }
        }

        if (tutorial_active == true)
        {
            // pop_up_timer counts raw frames, not time, and restarts at each new pop-up, so the
            // tutorial closes about 100 frames after the pop-up that brings the index to 16.
            pop_up_timer++;
            if (pop_up_timer > 100 && tutorial_create_index == 16)
            {
                POP_UP_generic.Instance.destroy_tutorial();
                tutorial_active = false;
                ResourcesSingleton<SaveDataManager>.Instance.tutorial_create_complete();
                num_segments_drawn = 0;
            }
        }
    }

    int pop_up_timer;
    bool pop_up_delay_start;


    public void TUTORIAL_CREATE(int stage_index)
    {
        tutorial_create_index += 1;
        POP_UP_generic.Instance.tutorial_pop_up(Text_Data.TUTORIALS_create_title_index_[stage_index], Text_Data.TUTORIALS_create_details_index_[stage_index], stage_index);
        pop_up_timer = 0;
    }

    public void TUTORIAL_TAPS_SOLUTIONS(int stage_index)
    {
        tutorial_taps_solution_index += 1;
        // Tap-solution stages are numbered from 20, so stage 20 reads the first text entry;
        // stage_index must be at least 20.
        POP_UP_generic.Instance.tutorial_pop_up(string.Empty, Text_Data.TUTORIALS_watch_taps_solution_[stage_index-20], stage_index); //TUTORIAL part watch solutions
        pop_up_timer = 0;
    }

    int this_stage_index;
}
