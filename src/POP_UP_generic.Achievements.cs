/*
 * Builds a modal achievement popup: it opens the popup layer, puts a full-screen fade on the
 * parent canvas and adds a background card as its child. It then fills heading, details and
 * progress text from tables chosen by paddle_index (0 to 3 select the easy, medium, hard or expert
 * arrays) and indexed by button_index. Badge images and a coin reward display are added according
 * to type. The fade itself acts as the close button, and for a just-completed achievement that
 * click is also where the tier's coin reward is credited. Values of paddle_index outside 0 to 3
 * leave the texts unset, show no reward and credit nothing.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class POP_UP_generic : SceneSingleton<POP_UP_generic>
{
    /// <summary>
    /// completed_now picks the layout: a notifications card with a completion notice and the
    /// achievement title, or a small card with heading, details and "current / target" progress.
    /// type 1 adds the reward badge with its coin amount, and type 2 adds the completed badge. Both
    /// flags are read separately, so any combination builds some layout.
    /// </summary>
    public void create_achievement_popup(bool completed_now, int type, int paddle_index, int button_index)
    {
        //type 1 - progress towards
        //type 2 - completed

        //strings from achievments class will do the rest

        //open
        open_pop_up();

        //full screen back canvas -fade
        new_back_fade = Instantiate(pop_up_back_fade, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(0, 0, 0)) as GameObject;
        // Passing false to SetParent makes the position given to Instantiate act as a local
        // position inside the canvas. Each child below relies on the same rule.
        new_back_fade.transform.SetParent(parentCanvas.transform, false);
        //pop up information



        if (completed_now == false)
        {
            // completed_now is a bool, so exactly one of these two branches assigns
            // new_background_achievement before any code below reads it.
            new_background_achievement = Instantiate(popup_background_small, new Vector3(0.0f, pop_up_start_y, 0.0f), Quaternion.Euler(0, 0, 0)) as GameObject;
            new_background_achievement.transform.SetParent(new_back_fade.transform, false);
        }

        if (completed_now == true)
        {
            new_background_achievement = Instantiate(popup_background_notifications, new Vector3(0.0f, pop_up_start_y, 0.0f), Quaternion.Euler(0, 0, 0)) as GameObject;
            new_background_achievement.transform.SetParent(new_back_fade.transform, false);
        }



        // thisBackground is captured by the click listener below, so the same Scroll_pop_ups
        // instance that opened the card also runs its close transition.
        Scroll_pop_ups thisBackground = new_background_achievement.GetComponent<Scroll_pop_ups>();
        thisBackground.set_up_OPEN(first_pop_up_onscreen, false);
        new_background_achievement.GetComponent<audio_details_popup>().setup(true);

        // GetComponentInChildren checks the object itself first, so the listener attaches to the
        // Button just added to the fade. A click anywhere on the fade closes the popup.
        new_back_fade.AddComponent<Button>();
        new_back_fade.GetComponentInChildren<Button>().onClick.AddListener(delegate
        {
            //if not animating
            if (new_background_achievement.GetComponent<CanvasGroup>().alpha >= 1)
            {
                // A click counts only while the card's CanvasGroup alpha is at least 1.
                // new_background_achievement is a field read when the click happens, not when the
                // popup is built, so the check uses whichever card the field holds at that moment.
                thisBackground.start_close_transition(15);

                if (completed_now == true)
                {
                    // Coins are credited only here, on the closing click of a just-completed
                    // popup. paddle_index 0 to 3 maps to reward constants 1 to 4, and the coin
                    // display is refreshed after each add so it shows the new saved total.
                    if(paddle_index==0)
                    {

                        SaveDataManager.Instance.AddCoins(RemoteVariables.ACHIEVEMENT_COIN_REWARD_1);
                        CoinCollectedUI.Instance.refresh_coins();
                    }
                    if (paddle_index == 1)
                    {
                        SaveDataManager.Instance.AddCoins(RemoteVariables.ACHIEVEMENT_COIN_REWARD_2);
                        CoinCollectedUI.Instance.refresh_coins();
                    }
                    if (paddle_index == 2)
                    {
                        SaveDataManager.Instance.AddCoins(RemoteVariables.ACHIEVEMENT_COIN_REWARD_3);
                        CoinCollectedUI.Instance.refresh_coins();
                    }
                    if (paddle_index == 3)
                    {
                        SaveDataManager.Instance.AddCoins(RemoteVariables.ACHIEVEMENT_COIN_REWARD_4);
                        CoinCollectedUI.Instance.refresh_coins();
                    }

                }
            }
        });





        // The heading starts at title_medback_y - 50. The completed branch moves it again before
        // the popup is shown.
        TextMeshProUGUI heading = Instantiate(GenericText, new Vector3(0.0f, UI_layout.title_medback_y-50, 0.0f), Quaternion.Euler(0, 0, 0));
        heading.transform.SetParent(new_background_achievement.transform, false);
        heading.characterSpacing = UI_layout.main_font_kerning;
        heading.fontSize = UI_layout.fontsize_large_canvas;
        heading.color = Colours.white;

        //description down here
        TextMeshProUGUI details = Instantiate(GenericText, new Vector3(0.0f, UI_layout.achievements_details_y, 0.0f), Quaternion.Euler(0, 0, 0));
        details.transform.SetParent(new_background_achievement.transform, false);
        details.characterSpacing = UI_layout.main_font_kerning;
        details.fontSize = UI_layout.fontsize_medium_canvas;
        details.color = Colours.white;


        // In the completed layout the heading gets the generic completion notice and the details
        // line gets the achievement's title. No progress line is created.
        if (completed_now == true)
        {
            heading.text = Text_Data.NOTIFICATIONS_achievements_complete;

            // This overrides the starting position for the notifications card, using
            // title_smallback_y + 20 instead.
            heading.transform.localPosition = new Vector3(0.0f, UI_layout.title_smallback_y+20, 0.0f);
            heading.fontSize = UI_layout.fontsize_large_canvas;


           
            details.transform.localPosition = new Vector3(0.0f, UI_layout.achievements_details_y+10, 0.0f);
            details.fontSize = UI_layout.fontsize_medium_large_canvas;

            
            // button_index must be a valid index into the chosen title array, otherwise the array
            // access throws.
            if (paddle_index == 0)
            {
                details.text = Text_Data.ACHIEVEMENTS_easy_title_[button_index];
            }
            if (paddle_index == 1)
            {
                details.text = Text_Data.ACHIEVEMENTS_medium_title_[button_index];
            }
            if (paddle_index == 2)
            {
                details.text = Text_Data.ACHIEVEMENTS_hard_title_[button_index];
            }
            if (paddle_index == 3)
            {
                details.text = Text_Data.ACHIEVEMENTS_expert_title_[button_index];
            }
            

        }

        // The progress line sits 50 units below the details line and uses the lighter button
        // colour to set it apart from the white text.
        if (completed_now == false)
        {
            //description up here - current progress
            TextMeshProUGUI progress = Instantiate(GenericText, new Vector3(0.0f, UI_layout.achievements_details_y - 50, 0.0f), Quaternion.Euler(0, 0, 0));
            progress.transform.SetParent(new_background_achievement.transform, false);
            progress.characterSpacing = UI_layout.main_font_kerning;
            progress.fontSize = UI_layout.fontsize_medium_canvas;
            progress.color = Colours.default_button_light;




            if (paddle_index == 0)
            {
                details.text = Text_Data.ACHIEVEMENTS_easy_details_[button_index];
                heading.text = Text_Data.ACHIEVEMENTS_easy_title_[button_index];
                // This default text is "current / target", for example "3 / 10". It is replaced
                // below for the time-played achievements.
                progress.text = ACHIEVEMENTS.achievements_easy_current_[button_index]+" / "+ ACHIEVEMENTS.achievements_easy_target_[button_index];


                //special cases
                if (button_index == 8)
                {
                    //time played conversion - special case
                    float total_time_played = SaveDataManager.STATS_time_played_in_total;
                    // Total seconds are split into whole minutes and leftover seconds, and
                    // TimeSpan normalises the overflow into hours and days. For 3725.4 s this
                    // gives 62 minutes and 5 seconds, so TimeSpan is 1:02:05.
                    TimeSpan t = new TimeSpan(0, 0, Mathf.FloorToInt(total_time_played / 60F), Mathf.FloorToInt(total_time_played % 60F), 0);
                    // Folding Days into the hours keeps totals past a day readable. For 90000 s,
                    // TimeSpan is 1 day 1 hour, so the text is "25:00:00" rather than "01:00:00".
                    string time_text_actual = string.Format("{0:00}:{1:00}:{2:00}", (t.Hours + (t.Days * 24)), t.Minutes, t.Seconds);

                    float total_time_played_target = ACHIEVEMENTS.achievements_easy_target_[button_index];
                    TimeSpan t2 = new TimeSpan(0, 0, Mathf.FloorToInt(total_time_played_target / 60F), Mathf.FloorToInt(total_time_played_target % 60F), 0);
                    string time_text_target = string.Format("{0:00}:{1:00}:{2:00}",  t2.Hours, t2.Minutes, t2.Seconds);

                    progress.text = time_text_actual  + " / " + time_text_target;
                }
            }
            if (paddle_index == 1)
            {
                details.text = Text_Data.ACHIEVEMENTS_medium_details_[button_index];
                heading.text = Text_Data.ACHIEVEMENTS_medium_title_[button_index];
                progress.text = ACHIEVEMENTS.achievements_medium_current_[button_index]+" / "+ ACHIEVEMENTS.achievements_medium_target_[button_index];
                //special cases
                if (button_index == 7)
                {
                    //time played conversion - special case
                    float total_time_played = SaveDataManager.STATS_time_played_in_total;
                    // The same minutes and seconds split as the easy tier, here for medium index
                    // 7. That index matches button_index inside this if.
                    TimeSpan t = new TimeSpan(0, 0, Mathf.FloorToInt(total_time_played / 60F), Mathf.FloorToInt(total_time_played % 60F), 0);
                    string time_text_actual = string.Format("{0:00}:{1:00}:{2:00}", (t.Hours + (t.Days * 24)), t.Minutes, t.Seconds);

                    // The target is read as seconds and formatted the same way, as
                    // hours:minutes:seconds.
                    float total_time_played_target = ACHIEVEMENTS.achievements_medium_target_[7];
                    TimeSpan t2 = new TimeSpan(0, 0, Mathf.FloorToInt(total_time_played_target / 60F), Mathf.FloorToInt(total_time_played_target % 60F), 0);
                    string time_text_target = string.Format("{0:00}:{1:00}:{2:00}", t2.Hours, t2.Minutes, t2.Seconds);

                    progress.text = time_text_actual + " / " + time_text_target;
                }
            }
            if (paddle_index == 2)
            {
                details.text = Text_Data.ACHIEVEMENTS_hard_details_[button_index];
                heading.text = Text_Data.ACHIEVEMENTS_hard_title_[button_index];
                progress.text = ACHIEVEMENTS.achievements_hard_current_[button_index]+" / "+ ACHIEVEMENTS.achievements_hard_target_[button_index];

            }
            if (paddle_index == 3)
            {
                details.text = Text_Data.ACHIEVEMENTS_expert_details_[button_index];
                heading.text = Text_Data.ACHIEVEMENTS_expert_title_[button_index];
                progress.text = ACHIEVEMENTS.achievements_expert_current_[button_index]+" / "+ ACHIEVEMENTS.achievements_expert_target_[button_index];
                //special cases
                if (button_index == 8)
                {
                    //time played conversion - special case
                    float total_time_played = SaveDataManager.STATS_time_played_in_total;
                    // Expert index 8 is the time-played special case for this tier, using the same
                    // seconds-to-hh:mm:ss conversion.
                    TimeSpan t = new TimeSpan(0, 0, Mathf.FloorToInt(total_time_played / 60F), Mathf.FloorToInt(total_time_played % 60F), 0);
                    string time_text_actual = string.Format("{0:00}:{1:00}:{2:00}", (t.Hours + (t.Days * 24)), t.Minutes, t.Seconds);

                    float total_time_played_target = ACHIEVEMENTS.achievements_expert_target_[8];
                    TimeSpan t2 = new TimeSpan(0, 0, Mathf.FloorToInt(total_time_played_target / 60F), Mathf.FloorToInt(total_time_played_target % 60F), 0);
                    // Here Days are folded into the target's hours as well, so a target of 24
                    // hours or more prints as "24:00:00" and up.
                    string time_text_target = string.Format("{0:00}:{1:00}:{2:00}", (t2.Hours + (t2.Days * 24)), t2.Minutes, t2.Seconds);

                    progress.text = time_text_actual + " / " + time_text_target;
                }
            }



            // type 2 without completed_now means the achievement was already finished. The
            // progress line is underlined and a completion line is added 85 units below the
            // details position.
            if (type == 2)
            {

                //underline
                progress.fontStyle = FontStyles.Underline;
                //already done then congratulations - replace to say congratulation
                TextMeshProUGUI congrats = Instantiate(GenericText, new Vector3(0.0f, UI_layout.achievements_details_y - 85, 0.0f), Quaternion.Euler(0, 0, 0));
                congrats.transform.SetParent(new_background_achievement.transform, false);
                congrats.characterSpacing = UI_layout.main_font_kerning;
                congrats.fontSize = UI_layout.fontsize_medium_canvas;
                congrats.color = Colours.white;
                congrats.text = Text_Data.PLAY_complete;
            }
        }

        // The reward badge places the achievement sprite at scale 3.4, 145 units above the details
        // line. A coin display sits beside it, 10 units to the right, showing the reward this tier
        // would pay.
        if (type == 1)
        {
            //adding image - small white circle first
            Image my_button = Instantiate(image_circle, new Vector3(0.0f, UI_layout.achievements_details_y + 145, 0.0f), Quaternion.Euler(0, 0, 0));
            my_button.transform.SetParent(new_background_achievement.transform, false);
            my_button.sprite = achievement;
            my_button.color = Colours.default_button;
            my_button.transform.localScale = new Vector3(3.4f, 3.4f, 1f);

            //add coins
            GameObject coin_example = Instantiate(COINS, new Vector3(10, UI_layout.achievements_details_y + 145, 0.0f), Quaternion.Euler(0, 0, 0));
            coin_example.transform.SetParent(new_background_achievement.transform, false);
            // Scale is reset to 1 after parenting so the coin display keeps its prefab size inside
            // the card.
            coin_example.transform.localScale = new Vector3(1, 1, 1);
            coin_example.GetComponentInChildren<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
            coin_example.GetComponentInChildren<TextMeshProUGUI>().fontSize = UI_layout.coins_canvas_font_size;
            coin_example.GetComponentInChildren<COIN_generic_setup>().set_up(0);
            coin_example.GetComponentInChildren<TextMeshProUGUI>().color = Colours.default_button;
            coin_example.GetComponentInChildren<Image>().color = Colours.default_button;

            if (paddle_index == 0)
            {
                // The amount shown comes from the same reward constants that the close handler
                // credits, so the display and the credited coins match per tier.
                coin_example.GetComponentInChildren<TextMeshProUGUI>().text = "" + RemoteVariables.ACHIEVEMENT_COIN_REWARD_1;
            }
            if (paddle_index == 1)
            {
                coin_example.GetComponentInChildren<TextMeshProUGUI>().text = "" + RemoteVariables.ACHIEVEMENT_COIN_REWARD_2;
            }
            if (paddle_index == 2)
            {
                coin_example.GetComponentInChildren<TextMeshProUGUI>().text = "" + RemoteVariables.ACHIEVEMENT_COIN_REWARD_3;
            }
            if (paddle_index == 3)
            {
                coin_example.GetComponentInChildren<TextMeshProUGUI>().text = "" + RemoteVariables.ACHIEVEMENT_COIN_REWARD_4;
            }

        }

        // The completed badge stacks two images at the same spot. my_button2 is instantiated after
        // my_button, so as the later sibling it draws on top: a ring tinted UI_achievements at
        // scale 3.4, above the completed sprite at scale 1.
        if (type == 2)
        {
            //adding image - medium white circle first
            Image my_button = Instantiate(image_circle, new Vector3(0.0f, UI_layout.achievements_details_y + 145, 0.0f), Quaternion.Euler(0, 0, 0));
            my_button.transform.SetParent(new_background_achievement.transform, false);
            my_button.sprite = achievement_complete;
            my_button.color = Colours.white;
            my_button.transform.localScale = new Vector3(1f,1f, 1f);

            //adding image - small white circle first
            Image my_button2 = Instantiate(image_circle, new Vector3(0.0f, UI_layout.achievements_details_y + 145, 0.0f), Quaternion.Euler(0, 0, 0));
            my_button2.transform.SetParent(new_background_achievement.transform, false);
            my_button2.color = Colours.UI_achievements;
            my_button2.transform.localScale = new Vector3(3.4f, 3.4f, 1f);

            if (paddle_index == 0)
            {
                // The outer sprite varies by tier: achievement_complete_outside_1 to _4 for
                // paddle_index 0 to 3.
                my_button2.sprite = achievement_complete_outside_1;
            }
            if (paddle_index == 1)
            {
                my_button2.sprite = achievement_complete_outside_2;

                //special case
                if (button_index == 10)
                {
                    //should only be about not buying coing packs not spent 
                    if (SaveDataManager.STATS_num_coin_packs_purchased > 2)
                    {
                        my_button2.sprite = image_DALVIBEX;
                        my_button2.color = Colours.white;
                        my_button.sprite = null;
                    }
                }
            }
            if (paddle_index == 2)
            {
                my_button2.sprite = achievement_complete_outside_3;
            }
            if (paddle_index == 3)
            {
                my_button2.sprite = achievement_complete_outside_4;
            }

            // A just-completed popup moves both badge images to the card's centre and shrinks them
            // to 0.8 and 2.3, replacing the 145-unit offset and the earlier scales.
            if (completed_now == true)
            {
                //centre and resize if achievement just completed
                my_button.transform.localPosition = new Vector3(0, 0, 0);
                my_button2.transform.localPosition = new Vector3(0, 0, 0);
                my_button.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                my_button2.transform.localScale = new Vector3(2.3f, 2.3f, 1f);

            }
        }

        // The sound plays once the whole layout is built, on every call whatever completed_now and
        // type are.
        SceneSingleton<AUDIO_UI_play_controller>.Instance.play_achievment_menu_sound();

    }

}
