/*
 * Shows and hides the level editor UI. Start hides every editor panel; editor_UI_on brings back
 * the back, top and main parts, while the side panels open only through their toggles. The two
 * flags remember which side panels the user has open, so temp_hide_panels and temp_reveal_panels
 * can hide them and later restore the same ones; editor_UI_off and close_both_menus_for_tutorial
 * reset both flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Fixed_Switch_on_off : Singleton<UI_Fixed_Switch_on_off>
{
    public GameObject UI_header;
    public GameObject UI_arrows;

    public GameObject EDITOR_main;
    public GameObject EDITOR_left_panel;
    public GameObject EDITOR_right_panel;
    public GameObject EDITOR_back_panel;
    public GameObject EDITOR_top_panel;

    bool editor_left_panel_on;
    bool editor_right_panel_on;


    // Use this for initialization
    void Start()
    {
        UI_header.SetActive(true);

        EDITOR_left_panel.SetActive(false);
        EDITOR_right_panel.SetActive(false);
        EDITOR_back_panel.SetActive(false);
        EDITOR_top_panel.SetActive(false);
        EDITOR_main.SetActive(false);
    }

    public void editor_UI_on()
    {
        EDITOR_back_panel.SetActive(true);
        EDITOR_top_panel.SetActive(true);
        EDITOR_main.SetActive(true);
    }

    public void editor_UI_off()
    {
        EDITOR_left_panel.SetActive(false);
        EDITOR_right_panel.SetActive(false);
        EDITOR_back_panel.SetActive(false);
        EDITOR_top_panel.SetActive(false);
        EDITOR_main.SetActive(false);

        editor_left_panel_on = false;
        editor_right_panel_on = false;
    }


    public void close_both_menus_for_tutorial()
    {
        EDITOR_left_panel.SetActive(false);
        editor_left_panel_on = false;

        EDITOR_right_panel.SetActive(false);
        editor_right_panel_on = false;

        
    }

    public void editor_left_on_off()
    {
        // While a tutorial runs, the palette toggle works only at creation step 6, and pressing it
        // then shows pop-up 6 and moves the index to 7. The analytics event below is sent even
        // when the toggle is blocked.
        if (TUTORIALS.tutorial_active == false || TUTORIALS.tutorial_create_index == 6) //hid tutorials while active
        {
            if (TUTORIALS.tutorial_create_index == 6)
            {
               TUTORIALS.Instance.TUTORIAL_CREATE(6);
			}

			if (EDITOR_left_panel.activeSelf == false)
            {
                EDITOR_left_panel.SetActive(true);
                editor_left_panel_on = true;
                // The palette text is created and destroyed together with the panel, keeping the
                // two in step.
                POP_UP_generic.Instance.create_editor_pallette_text();
            }
            else
            {
                EDITOR_left_panel.SetActive(false);
                editor_left_panel_on = false;
                POP_UP_generic.Instance.destroy_editor_pallette_text();
            }
        }
        AnalyticsManager.Instance.SendEvent(ANALYTIC_ID.EDITOR_pencil);

    }

    public void editor_right_on_off()
    {
        // Same gate as the left toggle, at creation step 11.
        if (TUTORIALS.tutorial_active == false || TUTORIALS.tutorial_create_index == 11)
        {
            if (TUTORIALS.tutorial_create_index == 11)
            {
                TUTORIALS.Instance.TUTORIAL_CREATE(11);
			}
            if (EDITOR_right_panel.activeSelf == false)
            {
                EDITOR_right_panel.SetActive(true);
                editor_right_panel_on = true;
                POP_UP_generic.Instance.create_editor_menu_text();
            }
            else
            {
                EDITOR_right_panel.SetActive(false);
                editor_right_panel_on = false;
                POP_UP_generic.Instance.destroy_editor_menu_text();
            }
        }
        AnalyticsManager.Instance.SendEvent(ANALYTIC_ID.EDITOR_options);
    }

    public void header_UI_on()
    {
        UI_header.SetActive(true);
    }

    public void header_UI_off()
    {
        UI_header.SetActive(false);
    }

  

    public void temp_hide_panels()
    {
        if (editor_left_panel_on)
        {
            EDITOR_left_panel.SetActive(false);
        }

        if (editor_right_panel_on)
        {
            EDITOR_right_panel.SetActive(false);
        }
        // Both texts are destroyed whatever the flags say; temp_reveal_panels reactivates panels
        // only and does not recreate these texts.
        POP_UP_generic.Instance.destroy_editor_menu_text();
        POP_UP_generic.Instance.destroy_editor_pallette_text();
    }

    public void temp_reveal_panels()
    {
        if (editor_left_panel_on)
        {
            EDITOR_left_panel.SetActive(true);
        }

        if (editor_right_panel_on)
        {
            EDITOR_right_panel.SetActive(true);
        }
    }
}
