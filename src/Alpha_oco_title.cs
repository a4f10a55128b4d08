/*
 * Fades a title CanvasGroup out while MENU_LEVEL_GLOBAL_1 is false and a transition in is running.
 * It fades the title in again after a delay once menu zoom layer 1 is targeted. While
 * INTRO_SEQUENCE.intro_sequence_index is 2, non-main titles follow the intro alpha instead.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class Alpha_oco_title : MonoBehaviour
{
    CanvasGroup trans;
    float timer1;
    float delta_time_multiplier;
    int angle_left;
    int angle_right;
    bool fade_me_out;   
    public bool wedge_image;
    public bool main_oco_title;

    void Start()
    {
        trans = GetComponent<CanvasGroup>(); // FOR THIS ONE ANIMATOR GETTING DISABLED WHEN CANVAS IS
        angle_left = 90;
        angle_right = 360 - angle_left;
    }

    void Update()
    {
        bool trans_in = true;
        delta_time_multiplier = 1;

        if (Transition_Manager.MENU_LEVEL_GLOBAL_1 == false && Transition_Manager.TRANSITIONING_IN == trans_in)
        {
                decrease_alpha(0.25f);
                timer1 = 0;

        }

        // timer1 counts frames because delta_time_multiplier is fixed at 1. Alpha rises 0.25 per
        // frame from frame 21 and stops being pushed once timer1 reaches 100, until a fade-out
        // resets it.
        if (Create_Main_Menu.target_menu_zoom_layer == 1 && timer1 <100)
        {
            timer1 += delta_time_multiplier;
            if(timer1 > 20)
            {
                increase_alpha();
            }
        }

        // Runs last, so the intro alpha overrides any fade applied earlier in the same frame.
        if (INTRO_SEQUENCE.intro_sequence_index == 2 && !main_oco_title)
        {
            trans.alpha = INTRO_SEQUENCE.intro_alpha;

        }

    }


    void decrease_alpha(float rate)
    {
        if (trans.alpha > 0)
        {
            trans.alpha -= rate * delta_time_multiplier;
        }
    }
    void increase_alpha()
    {
        if (trans.alpha < 1)
        {
            trans.alpha += 0.25f * delta_time_multiplier;
        }
    }


}
