/*
 * Shows the main-menu subtitle, plus a small line under it, for whichever page
 * Create_Main_Menu.index_to_rotate_to points at. Awake clones two texts from one template under
 * this_parent. Update rewrites them every frame through change_text. On the daily page (7), Update
 * then fills the second line with either the "new" text or a countdown to the next daily
 * challenge.
 */
using UnityEngine;
using TMPro;

public class change_title_text : SceneSingleton<change_title_text>
{

    public TextMeshProUGUI generic_text;
    public GameObject this_parent;
    public TextMeshProUGUI title_text;
    public TextMeshProUGUI time_text;
    bool text_created = false;
    int current_menu = 0;
    int show_time_timer1 = 0;

    /// <summary>
    /// A static count set outside this class. It appears under the explore subtitle only when it is
    /// above zero.
    /// </summary>
    public static int number_online_lvls = 0;


    void Awake()
    {
        title_text = Instantiate(generic_text, new Vector3(0f, 0f, 0f), Quaternion.Euler(0.0f, 0.0f, 0.0f));
        title_text.transform.SetParent(this_parent.transform, false);

        title_text.characterSpacing = UI_layout.main_font_kerning;
        title_text.fontSize = UI_layout.subtitle_font_size;




        // The second text sits 35 units below the title in local space.
        time_text = Instantiate(generic_text, new Vector3(0f, -35f, 0f), Quaternion.Euler(0.0f, 0.0f, 0.0f));
        time_text.transform.SetParent(this_parent.transform, false);

        time_text.characterSpacing = UI_layout.main_font_kerning;
        time_text.fontSize = UI_layout.fontsize_small_canvas;


        text_created = true;

    }

    void change_text(int this_menu)
    {
        current_menu = this_menu;

        // The subtitle array is indexed by page, so it needs an entry for every page value from 0
        // to 7.
        title_text.text = Text_Data.MENU_main_subtitle_[this_menu];


        if (this_menu == 0)
        {
            title_text.color = Colours.UI_play;
            time_text.text = "";
        }

        // On page 1 the level count is shown first. An active live event then replaces it with the
        // event text at a smaller size.
        if (this_menu == 1)
        {
            title_text.color = Colours.UI_explore;
            time_text.color = Colours.UI_explore;
            time_text.fontSize = 20;

            if (number_online_lvls > 0)
            {
                time_text.text = "" + number_online_lvls;
            }

            if(LIVE_EVENTS.Instance.check_if_live_event_active() == true)
			{
				time_text.fontSize = 16;
				time_text.text = Text_Data.EXPLORE_live_event;
			}
        }

        if (this_menu == 2)
        {
            title_text.color = Colours.UI_store;
            time_text.text = "";
        }

        if (this_menu == 3)
        {
            title_text.color = Colours.UI_settings;
            time_text.text = "";
        }

        if (this_menu == 4)
        {
            title_text.color = Colours.UI_achievements;
            time_text.text = "";
        }

        if (this_menu == 5)
        {
            title_text.color = Colours.UI_friends;
            time_text.text = "";
        }

        if (this_menu == 6)
        {
            title_text.color = Colours.UI_create;
            time_text.text = "";
        }

        // Page 7 sets only colour and size here. Its text is written in Update.
        if (this_menu == 7)
        {
            title_text.color = Colours.UI_daily;
            time_text.color = Colours.UI_daily;
            time_text.fontSize = 16;
        }




    }

    void Update()
    {
        change_text(Create_Main_Menu.index_to_rotate_to);


        if(current_menu == 7)
        {
            if(SaveDataManager.DAILY_challenge_active == 1)
            {
                // While a challenge is active, the timer counts frames. The countdown replaces the
                // text only after more than 10 frames on this page.
                show_time_timer1 +=1;
            }
            
            if(SaveDataManager.DAILY_challenge_active == 0)
            {
                time_text.text = Text_Data.DAILY_new;
                show_time_timer1 = 0;
            }

            if(SaveDataManager.DAILY_challenge_active == 1 && show_time_timer1 > 10)
            {
                // Seconds until the next challenge become HH:MM:SS. For example, 3725 seconds
                // shows "01:02:05".
                System.TimeSpan t = new System.TimeSpan(0, 0, 0, DAILY_challenges.Instance.get_time_until_next_daily_challenge(), 0);
                time_text.text = string.Format("{0:00}:{1:00}:{2:00}", t.Hours, t.Minutes, t.Seconds);

                // Once the countdown is showing, the reset check runs every frame.
                DAILY_challenges.Instance.check_days_since_last_reset();
            }
        }
    }
}
