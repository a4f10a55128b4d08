/*
 * Fades this CanvasGroup in only while its menu zoom level is the one Create_Main_Menu is
 * targeting, and out otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Alpha_change_z : MonoBehaviour {

    public float alpha_multiplier;
    float target_alpha;
    public int this_menu_zoom_level;
    public int allow_rotate_alpha;

    CanvasGroup trans;
    int timer1;

    void Start()
    {
        trans = GetComponent<CanvasGroup>(); // FOR THIS ONE ANIMATOR GETTING DISABLED WHEN CANVAS IS
        trans.alpha = 0;
        alpha_multiplier = 0;
        timer1 = 0;
    }

    void Update()
    {
        // Leaving the layer resets timer1, so every return waits again. The fade-in starts after
        // 15 frames on the layer and reaches full alpha about five frames later at 0.2 per frame.
        if (this_menu_zoom_level != Create_Main_Menu.target_menu_zoom_layer)
        {
            timer1 = 0;
            if (trans.alpha > 0)
            {
                trans.alpha -= 0.2f;
            }
        }

        if (this_menu_zoom_level == Create_Main_Menu.target_menu_zoom_layer)
        {
            timer1++;
            if (timer1 > 15 && trans.alpha < 1)
            {
                trans.alpha += 0.2f;
            }
        }

    }

}
