/*
 * Fades a CanvasGroup in after a frame-count delay and out when the menu heads for layer 3. It
 * works only while game_state is 1 and only if the object has a CanvasGroup. Start zeroes the
 * alpha, and setup_object sets the delay in frames.
 */
using UnityEngine;

public class Change_Alpha : MonoBehaviour
{
    float thisScale;
    float alpha_multi_target;
    CanvasGroup thisCanvasGroup;
    public int timer_alpha_delay;
    float timer1;
    float this_alpha;

    float delta_time_multiplier;


    // Use this for initialization
    void Start()
    {
        if (gameObject.GetComponent<CanvasGroup>() != null)
        {
            thisCanvasGroup = GetComponent<CanvasGroup>();
            thisCanvasGroup.alpha = 0;
            this_alpha = 0;
        }
    }

    public void setup_object(int delay)
    {
        timer_alpha_delay = delay;
    }

    // Update is called once per frame
    void Update()
    {
        delta_time_multiplier = 1;


        if (gameObject.GetComponent<CanvasGroup>() != null)
        {
            if (Create_Main_Menu.game_state == 1)
            {


     
                // The timer counts frames, not seconds, and delta_time_multiplier is always 1, so
                // fade speed depends on frame rate.
                timer1 += 1;

                // Alpha rises by 0.2 per frame, so the fade-in takes about five frames after the
                // delay.
                if (timer1 > timer_alpha_delay & Create_Main_Menu.target_menu_zoom_layer != 3 && this_alpha < 1)
                {
                    this_alpha += 0.2f * delta_time_multiplier;
                    thisCanvasGroup.alpha = this_alpha;

                }

                // Heading for layer 3 fades out at the same rate. It also resets the timer so that
                // a later return waits the full delay again.
                if (Create_Main_Menu.target_menu_zoom_layer == 3)
                {

                    if (this_alpha > 0)
                    {
                        this_alpha -= 0.2f * delta_time_multiplier;
                    }

                    thisCanvasGroup.alpha = this_alpha;

                    timer1 = 0;

                }
            }


        }
    }
}
