using UnityEngine;

/// <summary>
/// The title screen: once the camera has settled on the title, a tap starts the intro, which
/// zooms to the main menu (Cam_Movements.begin_start_sequence sets index 2) while the wedges and
/// titles fade in with intro_alpha. Cam_Movements ends the intro when the menu is reached.
/// Index 0 = camera arriving, 1 = waiting for the tap, 2 = fading in, 3 = done.
/// </summary>
public class INTRO_SEQUENCE : MonoBehaviour
{
    public static int intro_sequence_index;
    public static float intro_alpha;
    public static bool intro_sequence_active;

    void Awake()
    {
        intro_sequence_index = 0;
        intro_alpha = 0;
        intro_sequence_active = true;
    }

    void Update()
    {
        if (intro_sequence_index == 0 && Create_Main_Menu.current_menu_zoom_layer == 0 && !Transition_Manager.TRANSITIONING)
        {
            intro_sequence_index = 1;
        }

        // Pop-ups on the title (privacy and the like) take the tap instead.
        if (intro_sequence_index == 1 && Input.GetMouseButtonDown(0) && POP_UP_generic.first_pop_up_onscreen == 0)
        {
            SceneSingleton<Cam_Movements>.Instance.begin_start_sequence();
        }

        if (intro_sequence_index == 2)
        {
            // About 50 frames to full alpha.
            intro_alpha += 0.02f;
            if (intro_alpha >= 1)
            {
                intro_alpha = 1;
                intro_sequence_index = 3;
            }
        }
    }
}
