/*
 * Runs the confirm step of the game's popups and builds several popups at runtime.
 * confirm_purchase takes a numeric purchase type and runs one branch for it. That branch charges
 * the cost through SaveDataManager, records the unlock, closes the matching scrolling popup and
 * refreshes the coin display. The method then turns the unlocked item into a text label and sends
 * it as an analytics event. destroy_pop_up and go_to_new_menu tear popups down, guided by the
 * shared pop_up_type field and the first_pop_up_onscreen counter that open_pop_up raises. The
 * remaining methods build a privacy acceptance dialog, a level name overlay and a live event code
 * box; a code that matches the remote one unlocks palettes, backgrounds and a canvas size.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using GameSparks.Core;
using UnityEngine.Events;

public partial class POP_UP_generic : SceneSingleton<POP_UP_generic>  {

    /// <summary>
    /// Each purchase type has its own if block and the values differ, so at most one action block
    /// runs per call. A type with no block, such as 9, changes nothing but still reaches the
    /// analytics part at the end with the label "empty".
    /// </summary>
    public void confirm_purchase(int purchase_type, int index_of_purchase_button, int coins_cost, bool likes_are_currency)
    {
        // Carries a readable name of the bought item from the action blocks to the analytics
        // labels below. Only types 3, 4, 5, 8 and 10 change it; every other type leaves it as
        // "empty".
        string item_unlocked = "empty";
        //1 = open worlds on offline levels
        if ( purchase_type == 1)
        {
            // The world to unlock is the sub-menu index of the current main menu type. It is
            // stored in the shared current_menu_index field rather than taken from
            // index_of_purchase_button.
            current_menu_index = Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type];
            SaveDataManager.Instance.unlock_world_saved_data(current_menu_index);
            // coins_cost and likes_are_currency are passed on unchanged, so the save manager
            // decides how the cost is taken.
            SaveDataManager.Instance.Remove_Cost_Of_IAP( coins_cost , likes_are_currency);
            Scroll_pop_ups thisBackground = new_background_confirm_purchase.GetComponent<Scroll_pop_ups>();
            // The number passed to start_close_transition differs by purchase type; type 11 also
            // passes 2.
            thisBackground.start_close_transition(2);
            // Runs after the cost is removed so the coin display shows the new balance.
            CoinCollectedUI.Instance.refresh_coins();
            SaveDataManager.Instance.num_worlds_unlocked_add_one();

        }

        //2 = buy free coins
        if ( purchase_type == 2)
        {
            // Coins are added only when TESTING_ACTIVE is true, and coins_cost is then the amount
            // added, not removed. Otherwise this branch only closes the popup and prints.
            if( GlobalSettings.TESTING_ACTIVE == true)
            {
                SaveDataManager.Instance.AddCoins(coins_cost);
                CoinCollectedUI.Instance.refresh_coins();
            }

            Scroll_pop_ups thisBackground = new_background_confirm_purchase.GetComponent<Scroll_pop_ups>();
            thisBackground.start_close_transition(1);

            
            print("ADDED COINS!");
        }

        //3 = buy background
        if ( purchase_type == 3)
        {
            SaveDataManager.Instance.Remove_Cost_Of_IAP( coins_cost , likes_are_currency);
            SaveDataManager.Instance.unlock_editor_background(index_of_purchase_button);
            SaveDataManager.Instance.background_unlocked_add_one();
            // Marks the new background as the selected colour and as the last unlocked index; both
            // are class fields that outlive this call.
            background_colour_selected = index_of_purchase_button;
            unlock_index_selected = index_of_purchase_button;

            Scroll_pop_ups thisBackground = new_background_confirm_purchase.GetComponent<Scroll_pop_ups>();
            thisBackground.start_close_transition(3);
            CoinCollectedUI.Instance.refresh_coins();

            // Concatenating with an empty string gives the index as decimal text, so index 4
            // becomes "4".
            item_unlocked = "" + index_of_purchase_button;
        }

        //4 = buy audio pack
        if ( purchase_type == 4)
        {
            SaveDataManager.Instance.Remove_Cost_Of_IAP( coins_cost , likes_are_currency);
            SaveDataManager.Instance.unlock_audio_pack(index_of_purchase_button);

            Scroll_pop_ups thisBackground = new_background_confirm_purchase.GetComponent<Scroll_pop_ups>();
            thisBackground.start_close_transition(4);
            CoinCollectedUI.Instance.refresh_coins();

            item_unlocked = "" + index_of_purchase_button;
        }

        //5 = buy palette
        if ( purchase_type == 5)
        {
            SaveDataManager.Instance.Remove_Cost_Of_IAP( coins_cost , likes_are_currency);
            SaveDataManager.Instance.unlock_editor_palette(index_of_purchase_button);
            palette_colour_selected = index_of_purchase_button;
            unlock_index_selected = index_of_purchase_button;

            Scroll_pop_ups thisBackground = new_background_confirm_purchase.GetComponent<Scroll_pop_ups>();
            thisBackground.start_close_transition(5);
            CoinCollectedUI.Instance.refresh_coins();
            // Buying a palette raises the special platforms counter, not a palette counter.
            SaveDataManager.Instance.special_platforms_unlocked_add_one();

            // Only indices 1 to 8 get a label; any other index keeps "empty". For example, index 5
            // sets "death - red", which is logged later as "unlock special platform = death -
            // red".
            if(index_of_purchase_button == 1 ){item_unlocked = "1";}
            if(index_of_purchase_button == 2 ){item_unlocked = "2";}
            if(index_of_purchase_button == 3 ){item_unlocked = "jump - blue";}
            if(index_of_purchase_button == 4 ){item_unlocked = "speed - green";}
            if(index_of_purchase_button == 5 ){item_unlocked = "death - red";}
            if(index_of_purchase_button == 6 ){item_unlocked = "float - purple";}
            if(index_of_purchase_button == 7 ){item_unlocked = "warp - white";}
            if(index_of_purchase_button == 8 ){item_unlocked = "stick - orange";}
        }
        
        //6 = choose colour purchase
        if ( purchase_type == 6)
        {
            // A count of 1 or more means open_pop_up has run for a popup that is still counted. In
            // that case the confirm popup closes, along with the chooser that pop_up_type names.
            // Otherwise the code moves to another menu instead.
            if( first_pop_up_onscreen >= 1)
            {
                Scroll_pop_ups thisBackground = new_background_confirm_purchase.GetComponent<Scroll_pop_ups>();
                thisBackground.start_close_transition(6);
                // Logs pop_up_type before the checks below reset it.
                print("pop_up_type = " + pop_up_type);

                // Each matching check closes its chooser and sets pop_up_type back to 0. Because
                // the values differ, at most one chooser closes. Values such as 5 or 9 close
                // nothing here.
                if(pop_up_type == 6)
                { 
                    Scroll_pop_ups thisColourChoose = new_background_choose_colour.GetComponent<Scroll_pop_ups>();
                    thisColourChoose.start_close_transition(6);
                    pop_up_type = 0;
                }

                if(pop_up_type == 7)
                { 
                    Scroll_pop_ups thisMusicChoose = new_background_music.GetComponent<Scroll_pop_ups>();
                    thisMusicChoose.start_close_transition(6);
                    pop_up_type = 0;
                }

                if(pop_up_type == 8)
                { 
                    Scroll_pop_ups thisCanvasChoose = new_background_select_canvas_size.GetComponent<Scroll_pop_ups>();
                    thisCanvasChoose.start_close_transition(6);
                    pop_up_type = 0;
                }

                if(pop_up_type == 10)
                { 
                    Scroll_pop_ups thisQuestionChoose = new_popup_background_questions.GetComponent<Scroll_pop_ups>();
                    thisQuestionChoose.start_close_transition(6);
                    pop_up_type = 0;
                }
            }

            else
            {
                // Navigates to menu 2, page 0. The analytics label below calls this path "go to
                // store auto nav".
                go_to_new_menu(2,0);
            }
            
        }

        //7 = save level - confirm is not a purchase so no cost in code
        if ( purchase_type == 7)
        {
            // Saving a level costs nothing. This type closes the level name popup, not the confirm
            // popup.
            Scroll_pop_ups thisBackground = new_background_add_lv_name.GetComponent<Scroll_pop_ups>();
            thisBackground.start_close_transition(7);
        }

        //8 = buy canvas size
        if ( purchase_type == 8)
        {
            SaveDataManager.Instance.Remove_Cost_Of_IAP( coins_cost , likes_are_currency);
            SaveDataManager.Instance.unlock_editor_canvas_size(index_of_purchase_button);
            canvas_size_selected = index_of_purchase_button;
            unlock_index_selected = index_of_purchase_button;

            Scroll_pop_ups thisBackground = new_background_confirm_purchase.GetComponent<Scroll_pop_ups>();
            // Closes with code 9 even though the purchase type is 8.
            thisBackground.start_close_transition(9);
            CoinCollectedUI.Instance.refresh_coins();

            // Only canvas indices 1 and 2 get a label; others leave "empty".
            if(index_of_purchase_button == 1 ){item_unlocked = "medium";}
            if(index_of_purchase_button == 2 ){item_unlocked = "large";}
        }

        //10 = buy solutions
        if ( purchase_type == 10)
        {
            print("purchase item = 10");
            // The cost and the solutions counter are updated first, then the win menu is closed
            // before the solution is shown.
            SaveDataManager.Instance.Remove_Cost_Of_IAP( coins_cost , likes_are_currency);
            SaveDataManager.Instance.num_solutions_unlocked_add_one();
            
            
            Win_Menu_Manager_2.Instance.close_win_menu();

            CoinCollectedUI.Instance.refresh_coins();

            // Index 1 buys the taps solution and index 2 the time solution. Offline mode saves the
            // unlock by number. Online mode adds it to a list. Any other index is charged and
            // counted but unlocks nothing and keeps the label "empty".
            if(index_of_purchase_button == 1 )
            {
                print("purchase index = 1");

                PauseManager.Instance.show_solution_taps();

                if(GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
                {
                    SaveDataManager.Instance.save_offline_solutions_unlocked(1);

                    // When both solutions are the same, one purchase unlocks both. Buying taps (1)
                    // then also saves 2, updates sprite 2 and shows both solutions.
                    if(LevelGenerator.same_solutions == true)
                    {
                        SaveDataManager.Instance.save_offline_solutions_unlocked(2);
                        PauseManager.Instance.update_solution_sprites_and_functionality(2);
                        Solution_Manager.Instance.show_taps_and_time_solution();
                    }

                }
                else if(GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
                {
                    SaveDataManager.Instance.add_online_taps_solutions_unlocked_to_list();

                     if(LevelGenerator.same_solutions == true)
                    {
                        SaveDataManager.Instance.add_online_time_solutions_unlocked_to_list();
                        PauseManager.Instance.update_solution_sprites_and_functionality(2);
                        Solution_Manager.Instance.show_taps_and_time_solution();
                    }

                }

                // The bought solution's sprite is updated after the mode checks, whether or not
                // the other one was also unlocked.
                PauseManager.Instance.update_solution_sprites_and_functionality(1);

                // The trailing space is kept in the label, so the analytics text ends in "taps ".
                item_unlocked = "taps ";
            }

            if(index_of_purchase_button == 2 )
            {
                print("purchase index = 2");

                // Mirrors the index 1 branch with the roles of taps (1) and time (2) swapped.
                PauseManager.Instance.show_solution_time();

                if(GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
                {
                    SaveDataManager.Instance.save_offline_solutions_unlocked(2);

                    if(LevelGenerator.same_solutions == true)
                    {
                        SaveDataManager.Instance.save_offline_solutions_unlocked(1);
                        PauseManager.Instance.update_solution_sprites_and_functionality(1);
                        Solution_Manager.Instance.show_taps_and_time_solution();
                    }

                }

                 else if(GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
                {
                    SaveDataManager.Instance.add_online_time_solutions_unlocked_to_list();

                    if(LevelGenerator.same_solutions == true)
                    {
                        SaveDataManager.Instance.add_online_taps_solutions_unlocked_to_list();
                        PauseManager.Instance.update_solution_sprites_and_functionality(1);
                        Solution_Manager.Instance.show_taps_and_time_solution();
                    }
                }

                // As with index 1, the bought solution's sprite is updated last.
                PauseManager.Instance.update_solution_sprites_and_functionality(2);

                item_unlocked = "time ";
            }

            // Of all the purchase types, only this one checks that the confirm popup still exists
            // before closing it.
            if( new_background_confirm_purchase != null)
            {
                Scroll_pop_ups thisBackground = new_background_confirm_purchase.GetComponent<Scroll_pop_ups>();
                thisBackground.start_close_transition(11);
            }

            
        }

        //11 = buy online worlds
        if ( purchase_type == 11)
        {
            // The online unlock uses the sub-menu index minus one, while type 1 uses it as is. A
            // sub-menu index of 3 therefore unlocks online world 2.
            current_menu_index = Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type];
            SaveDataManager.Instance.unlock_world_online_saved_data(current_menu_index - 1);
            SaveDataManager.Instance.Remove_Cost_Of_IAP( coins_cost , likes_are_currency);
            Scroll_pop_ups thisBackground = new_background_confirm_purchase.GetComponent<Scroll_pop_ups>();
            thisBackground.start_close_transition(2);

            CoinCollectedUI.Instance.refresh_coins();
            SaveDataManager.Instance.num_worlds_unlocked_add_one();
        }

            //12 = buy back query AFTER play game level generate random
            if ( purchase_type == 12)
        {
            // Saves the current offline level with the fixed arguments shown, then fades the game
            // mask in before charging.
            SaveDataManager.Instance.SaveOfflineLevel(1000,1000,0);
            game_mask_fadeout.Instance.fade_in(1);
            int cost = 0;
            // coins_cost is ignored here. Index 0 charges the first win reward. Index 1 charges
            // that reward plus the skip cost, so values of 10 and 50 would charge 60. Any other
            // index charges 0.
            if(index_of_purchase_button == 0){cost = RemoteVariables.FIRST_WIN_COIN_REWARD;}
            if(index_of_purchase_button == 1){cost = RemoteVariables.SKIP_LEVEL_COST + RemoteVariables.FIRST_WIN_COIN_REWARD;}
            // likes_are_currency is forced to false for this type, whatever the caller passed.
            SaveDataManager.Instance.Remove_Cost_Of_IAP( cost , false);

            CoinCollectedUI.Instance.refresh_coins();
        }

        //Send Analytics now

        string query_type = "empty";

        if ( purchase_type == 1)
        {
            // The label uses the button index plus one, not current_menu_index, so button index 0
            // logs "unlock world 1".
            query_type = "unlock world " + (index_of_purchase_button + 1);
        }  

        if ( purchase_type == 2)
        {
            query_type = "buy coins from shop";
        }

        if ( purchase_type == 3)
        {
            // The labels for types 3, 4, 5 and 8 reuse the item_unlocked value set in the action
            // blocks above.
            query_type = "unlock background colour = " + item_unlocked;
        } 
        
        if ( purchase_type == 4)
        {
            query_type = "unlock audio pack = " + item_unlocked;
        }

        if ( purchase_type == 5)
        {
            query_type = "unlock special platform = " + item_unlocked;
        }  

        if ( purchase_type == 6)
        {
            query_type = "NOT A PURCHASE - go to store auto nav";
        } 

        if ( purchase_type == 7)
        {
            query_type = "NOT A PURCHASE - confirm save level";
        }
        
        if ( purchase_type == 8)
        {
            query_type = "unlock canvas size = " + item_unlocked;
        } 

        if ( purchase_type == 10)
        {
            if(GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
            {
                // Builds a world and level label from zero-based indices. World index 1, level
                // index 4 and a taps purchase give "unlock solution = 2 - 5 = taps ".
                query_type = "unlock solution = " + (ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex + 1) + " - " + (ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1) + " = "  + item_unlocked;

                Dictionary<string, string> unlockAnalytic = new Dictionary<string, string>();
                unlockAnalytic.Add("solution_type_OFFLINE", query_type);
                // Type 10 sends its own SOLUTION_unlocked event keyed by game mode. It is skipped
                // by the general event at the end of the method.
                AnalyticsManager.Instance.SendEvent(ANALYTIC_ID.SOLUTION_unlocked, unlockAnalytic);
            }

            if(GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                // Online labels carry only the solution type, with no world or level numbers.
                query_type = "unlock solution = " + item_unlocked;

                Dictionary<string, string> unlockAnalytic = new Dictionary<string, string>();
                unlockAnalytic.Add("solution_type_ONLINE", query_type);
                AnalyticsManager.Instance.SendEvent(ANALYTIC_ID.SOLUTION_unlocked, unlockAnalytic);
            }
        } 

        if ( purchase_type == 12)
        {   
            int world_selected = ( ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex + 1);
            int level_selected = ( ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1);

            string lvl_num_string = string.Empty;

            // Pads levels below 10 with a leading zero. World index 0 and level index 8 give
            // "skip_level_with_coins = 1 - 09", while level index 11 gives "1 - 12".
            if(level_selected < 10)
            {
                lvl_num_string = "0";
            }

            string final_lvl_num_string = lvl_num_string + level_selected;

            query_type = "skip_level_with_coins = " + world_selected + " - " + final_lvl_num_string;
        } 




        // Every type other than 10, including types with no block, sends UNLOCK_confirm under the
        // key unlock_query_type.
        if( purchase_type != 10)
        {
            Dictionary<string, string> unlockAnalytic = new Dictionary<string, string>();
            unlockAnalytic.Add("unlock_query_type", query_type);
            AnalyticsManager.Instance.SendEvent(ANALYTIC_ID.UNLOCK_confirm, unlockAnalytic);
        }
        
    }

    /// <summary>
    /// Maps an index to the popup it removes: 3 is the colour chooser, 4 the music chooser, 5 the
    /// left toggle group, 6 load and save, and 7 the canvas size chooser. Any other index does
    /// nothing. check_live_event_code uses index 5 before rebuilding the palette buttons.
    /// </summary>
    public void destroy_pop_up( int pop_up_index )
    {

        if(pop_up_index == 3)
        {
            Scroll_pop_ups thisColourChoose = new_background_choose_colour.GetComponent<Scroll_pop_ups>();
            thisColourChoose.destroy_this_and_parent();
        }

        if(pop_up_index == 4)
        {
            Scroll_pop_ups thisMusicChoose = new_background_music.GetComponent<Scroll_pop_ups>();
            thisMusicChoose.destroy_this_and_parent();
        }

        if(pop_up_index == 5)
        {
           // The toggle group is destroyed directly; the other indices go through the popup's own
           // destroy_this_and_parent.
           Destroy(this_toggle_group_left.gameObject);
        }

        if(pop_up_index == 6)
        {
            Scroll_pop_ups thisLoadSave = new_background_load_save.GetComponent<Scroll_pop_ups>();
            thisLoadSave.destroy_this_and_parent();
        }

        if(pop_up_index == 7)
        {
            Scroll_pop_ups thisMusicChoose = new_background_select_canvas_size.GetComponent<Scroll_pop_ups>();
            thisMusicChoose.destroy_this_and_parent();
        }


    }

    /// <summary>
    /// Counts open popups. The count is passed to set_up_OPEN and tested in confirm_purchase and
    /// go_to_new_menu; nothing in this code lowers it.
    /// </summary>
    void open_pop_up()
    {
        first_pop_up_onscreen ++;
    }

    /// <summary>
    /// Starts the automatic navigation first, then destroys popups based on the target menu and
    /// pop_up_type. pop_up_type is not reset here.
    /// </summary>
    public void go_to_new_menu(int menu_to_go_to, int page_to_go_to)
    {   
        Transition_Manager.Instance.auto_navigate(menu_to_go_to, page_to_go_to);
        print("menu_to_go_to = " + menu_to_go_to);

        //extra
        if( ( menu_to_go_to == 4 ) && ( first_pop_up_onscreen >= 1))
        {
            // Menu 4 destroys both the not-enough-coins popup and the confirm popup, but only when
            // at least one popup is counted as open.
            Destroy(new_background_not_enough_coins.gameObject);
            Destroy(new_background_confirm_purchase.gameObject);
        }

        if( pop_up_type == 5)
        {
            Destroy(new_background_choose_colour.gameObject);
        }

        if( pop_up_type == 6)
        {
            Destroy(new_background_choose_colour.gameObject);
        }

         if( pop_up_type == 7)
        {
            Destroy(new_background_music.gameObject);
        } 

        if( menu_to_go_to == 1 )
        {
            // Going to menu 1 destroys the upload confirmation popup, whatever pop_up_type holds.
            Destroy(new_background_confirm_upload.gameObject);
        }


    }

    /// <summary>
    /// Maps a purchase button index to a colour index in button_colour_index. For example, 3 sets
    /// 12 and 8 sets 20. An index outside 0 to 8 leaves the previous value in place.
    /// </summary>
    void set_button_colour( int purchase_button_index)
    {
        //1 button
        if (purchase_button_index == 0 ){button_colour_index = 0; }
        if (purchase_button_index == 1 ){button_colour_index = 2; }
        //3 button
        if (purchase_button_index == 2 ){button_colour_index = 9; }
        if (purchase_button_index == 3 ){button_colour_index = 12; }
        if (purchase_button_index == 4 ){button_colour_index = 17; }
        //palette top right
        if (purchase_button_index == 5 ){button_colour_index = 8; }
        if (purchase_button_index == 6 ){button_colour_index = 10; }
        if (purchase_button_index == 7 ){button_colour_index = 13; }
        //new menu
        if (purchase_button_index == 8 ){button_colour_index = 20; }

    }

    public void privacy_acceptance(GameObject parent)
    {
        // Counts the popup before set_up_OPEN so the count passed to it includes this dialog.
        open_pop_up();

        // The fade is placed under the caller's parent, and the dialog body is placed under the
        // fade at pop_up_start_y.
        new_back_fade = Instantiate(pop_up_back_fade , new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        new_back_fade.transform.SetParent (parent.transform, false);

        new_background_accept_privacy = Instantiate(popup_background_medium , new Vector3(0, pop_up_start_y, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        new_background_accept_privacy.transform.SetParent (new_back_fade.transform, false);

        Scroll_pop_ups thisBackground = new_background_accept_privacy.GetComponent<Scroll_pop_ups>();
        thisBackground.set_up_OPEN(first_pop_up_onscreen, false);

        //ACCEPT BUTTON
        GameObject buttonGO = BUTTONS.Instance.make_dynamic_button(3,16,5,3,7,false, new_background_accept_privacy);
        // Accepting closes the dialog and stores first_time_played as 1 in two places: PlayerPrefs
        // keeps it for later launches, and the static field updates the current session.
        buttonGO.GetComponentInChildren<Button>().onClick.AddListener(() =>  {

            thisBackground.start_close_transition(1);

            PlayerPrefs.SetInt("first_time_played", 1);
            SaveDataManager.first_time_played = 1;
            
        });

        //DETAILS BUTTON
        GameObject buttonGO2 = BUTTONS.Instance.make_dynamic_button(3,17,5,3,8,true, new_background_accept_privacy);
        // The details button opens the policy page in the system browser and leaves the dialog
        // open.
        buttonGO2.GetComponentInChildren<Button>().onClick.AddListener(() =>  {

            Application.OpenURL("https://privacy-policy.example/policy");
        });

        //text above buttons
        TextMeshProUGUI generic_text_instance = Instantiate(GenericText, new Vector3(0, 220, 0), Quaternion.Euler(0, 0, 0)) as TextMeshProUGUI;
        generic_text_instance.transform.SetParent (new_background_accept_privacy.transform, false);
        generic_text_instance.fontSize = UI_layout.fontsize_medium_canvas;
        generic_text_instance.characterSpacing = UI_layout.main_font_kerning;
        generic_text_instance.GetComponent<RectTransform>().sizeDelta = new Vector2( 400, 200 ) ;
        generic_text_instance.color = Colours.white;
        generic_text_instance.text = Text_Data.QUESTION_privacy_details_1;
        // GetComponentInChildren also checks the object itself, so this sets the alignment on the
        // same text component.
        generic_text_instance.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;

        TextMeshProUGUI generic_text_instance2 = Instantiate(GenericText, new Vector3(0, 30, 0), Quaternion.Euler(0, 0, 0)) as TextMeshProUGUI;
        generic_text_instance2.transform.SetParent (new_background_accept_privacy.transform, false);
        generic_text_instance2.fontSize = UI_layout.fontsize_medium_canvas;
        generic_text_instance2.characterSpacing = UI_layout.main_font_kerning;
        generic_text_instance2.GetComponent<RectTransform>().sizeDelta = new Vector2( 400, 200 ) ;
        generic_text_instance2.color = Colours.white;
        generic_text_instance2.text = Text_Data.QUESTION_privacy_details_2;
        generic_text_instance2.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;

        TextMeshProUGUI generic_text_instance3 = Instantiate(GenericText, new Vector3(0, -50, 0), Quaternion.Euler(0, 0, 0)) as TextMeshProUGUI;
        generic_text_instance3.transform.SetParent (new_background_accept_privacy.transform, false);
        generic_text_instance3.fontSize = UI_layout.fontsize_medium_canvas;
        generic_text_instance3.characterSpacing = UI_layout.main_font_kerning;
        generic_text_instance3.GetComponent<RectTransform>().sizeDelta = new Vector2( 400, 200 ) ;
        generic_text_instance3.color = Colours.white;
        generic_text_instance3.text = Text_Data.QUESTION_privacy_details_3;
        generic_text_instance3.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;
    }

    /// <summary>
    /// Shows the level name on an empty fade without calling open_pop_up, so the popup counter is
    /// left unchanged. The text starts empty and stays empty if no mode check below matches.
    /// </summary>
    public void show_level_name()
    {
        new_back_fade = Instantiate(pop_up_back_fade_empty , new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        new_back_fade.transform.SetParent (parentCanvas.transform, false);

        TextMeshProUGUI generic_text_instance = Instantiate(GenericText, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as TextMeshProUGUI;
        generic_text_instance.transform.SetParent (new_back_fade.transform, false);
        generic_text_instance.fontSize = UI_layout.fontsize_very_large_canvas;
        generic_text_instance.characterSpacing = UI_layout.main_font_kerning;
        generic_text_instance.color = Colours.white;
        generic_text_instance.text = "";

        new_back_fade.AddComponent<level_number_inactive>();
        
        if(GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE && DAILY_challenges.daily_challenge_gamemode == false)
        {
            // Shows the level number as one-based. A level index of 14 gives 15, which is replaced
            // by the final level text in a smaller font.
            generic_text_instance.text = "" + (ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1);

            if(ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1 == 15)
            { 
                generic_text_instance.text = "" + Text_Data.PLAY_final_level;
                generic_text_instance.fontSize = UI_layout.fontsize_largeR_canvas;
            }
        }

        if(GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            // Online levels show the name stored in PlayerPrefs.
            generic_text_instance.text = PlayerPrefs.GetString("ONLINE_LEVEL_NAME");
            generic_text_instance.fontSize = UI_layout.fontsize_largeR_canvas;
        }

        // This check runs last, so in a daily challenge its description and font size override
        // anything set above.
        if(DAILY_challenges.daily_challenge_gamemode == true)
        {
            generic_text_instance.fontSize = UI_layout.fontsize_large_canvas;
            generic_text_instance.text = DAILY_challenges.Instance.get_level_description();
        }
        
    }

    /// <summary>
    /// Type 1 shows the prompt to enter a code. Type 2 shows the incorrect code message and is used
    /// when a check fails. Any other type leaves the title text as it was created.
    /// </summary>
    public void create_add_live_event_code_popup(int type)
    {
        open_pop_up();

        new_back_fade = Instantiate(pop_up_back_fade , new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        new_back_fade.transform.SetParent (parentCanvas.transform, false);

        new_background_add_live_event_code = Instantiate(popup_background_notifications , new Vector3(0, 50, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        new_background_add_live_event_code.transform.SetParent (new_back_fade.transform, false);

        Scroll_pop_ups thisBackground = new_background_add_live_event_code.GetComponent<Scroll_pop_ups>();
        thisBackground.set_up_OPEN(first_pop_up_onscreen, false);


        //BACK BUTTON
        GameObject buttonGO = BUTTONS.Instance.make_dynamic_button(5,1,1,1,1,false, new_background_add_live_event_code);
        buttonGO.GetComponentInChildren<Button>().onClick.AddListener(() =>  {

            thisBackground.start_close_transition(1);
        });

        //1 BUTTON
        GameObject buttonGO2 = BUTTONS.Instance.make_dynamic_button(5,3,3,2,1,false, new_background_add_live_event_code);
        // The confirm button checks the stored code instead of reading the input field again.
        buttonGO2.GetComponentInChildren<Button>().onClick.AddListener(() =>  {

            check_live_event_code();
        });

        //title above
        TextMeshProUGUI generic_text_instance = Instantiate(GenericText, new Vector3(0, 120, 0), Quaternion.Euler(0, 0, 0)) as TextMeshProUGUI;
        generic_text_instance.transform.SetParent (new_background_add_live_event_code.transform, false);
        generic_text_instance.color = Colours.white;
        generic_text_instance.fontSize = UI_layout.fontsize_medium_large_canvas;
        generic_text_instance.characterSpacing = UI_layout.main_font_kerning;

        if(type == 1)
        {
            generic_text_instance.text = Text_Data.SETUP_add_upload_code;
        }

         if(type == 2)
        {
            generic_text_instance.text = Text_Data.SETUP_incorrect_code;
        }
        
        //INPUT FIELD
        text_add = Instantiate(text_input, new Vector3(0, 20, 0), Quaternion.Euler(0, 0, 0)) as InputField;
        text_add.transform.SetParent (new_background_add_live_event_code.transform, false);
        text_add.GetComponent<RectTransform>().sizeDelta = new Vector2( 440, 80 ) ;
        text_add.GetComponent<Image>().color = Colours.background_dark;
        text_add.onValueChanged.AddListener(delegate{event_code_update();});  

        // Children 0 and 1 of the input field both get the same font size and green colour.
        text_add.transform.GetChild(0).GetComponent<Text>().fontSize = UI_layout.fontsize_medium_large_canvas;
        text_add.transform.GetChild(1).GetComponent<Text>().fontSize = UI_layout.fontsize_medium_large_canvas;

        text_add.transform.GetChild(0).GetComponent<Text>().color = Colours.menu_green;
        text_add.transform.GetChild(1).GetComponent<Text>().color = Colours.menu_green;

        // Input is limited to 12 characters.
        text_add.characterLimit = 12;
    }

    public void event_code_update()
    {
        event_upload_code = text_add.text;

        print("event_upload_code = " + event_upload_code);
    }

    void check_live_event_code()
    {
        // Closes the code popup before checking. If no live event is active, nothing else happens
        // and no error is shown.
        new_background_add_live_event_code.GetComponent<Scroll_pop_ups>().start_close_transition(1);

        //LIVE EVENT MODE
        if(LIVE_EVENTS.Instance.check_if_live_event_active())
        {
            // Uses plain string equality with the remote code, so case and length must match
            // exactly. A mismatch reopens the popup with the incorrect code title.
            if ( event_upload_code == RemoteVariables.EVENT_CODE)
            {
                LIVE_EVENTS.live_event_mode_active = true;

                // The message is placed near the top of the main canvas, not inside a popup.
                TextMeshProUGUI generic_text_instance = Instantiate(GenericText, new Vector3(0, 540, 0), Quaternion.Euler(0, 0, 0)) as TextMeshProUGUI;
                generic_text_instance.transform.SetParent (parentCanvas.transform, false);
                generic_text_instance.color = Colours.white;
                generic_text_instance.fontSize = UI_layout.fontsize_medium_canvas;
                generic_text_instance.characterSpacing = UI_layout.main_font_kerning;
                generic_text_instance.text = Text_Data.EXPLORE_event_mode;

                //UNLOCK
                //YELLOW
                SaveDataManager.Instance.unlock_editor_palette(3);

                //PINK
                SaveDataManager.Instance.unlock_editor_palette(4);

                //BROWN
                SaveDataManager.Instance.unlock_editor_palette(5);

                //BLACK
                SaveDataManager.Instance.unlock_editor_palette(6);

                //WHITE
                SaveDataManager.Instance.unlock_editor_palette(7);


                //UPDATE Palette
                POP_UP_generic.Instance.destroy_pop_up(5);
                // The old toggle group is destroyed before the palette buttons are rebuilt, so the
                // newly unlocked palettes appear.
                POP_UP_generic.Instance.create_palette_buttons();

                //BACKGROUNDS
                for (int i = 0; i <  20; i++ )
                {
                    // Unlocks backgrounds 0 to 19, then 31 and 32 below.
                    SaveDataManager.Instance.unlock_editor_background(i);
                }

                //BLACK & WHITE
                SaveDataManager.Instance.unlock_editor_background(31);
                // Canvas size 1 is the one labelled "medium" when bought as purchase type 8.
                SaveDataManager.Instance.unlock_editor_background(32);

                //CANVAS SIZE
                SaveDataManager.Instance.unlock_editor_canvas_size(1);
            }

            else
            {
                create_add_live_event_code_popup(2);
            }
        }
    }
} //class end
