using UnityEngine.UI;
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using GameSparks.Api;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Api.Messages;
using GameSparks.Core;

public partial class POP_UP_generic : SceneSingleton<POP_UP_generic>
{
    #region BACKGROUND_SCREEN
    /// <summary>
    /// Builds the picker popup. pop_up_layer 1 marks it as the first popup on screen; refreshing is
    /// passed to the open transition; previous_scroll_pos true restores the scroll offset saved
    /// when a locked colour was clicked, and false starts at the top.
    /// </summary>
    public void create_background_colour_popup(int pop_up_layer, bool refreshing, bool previous_scroll_pos)
    {
        // open_pop_up runs before any objects are created, so it sees the screen as it was before
        // this popup.
        open_pop_up();

        new_back_fade = Instantiate(pop_up_back_fade, new Vector3(0, 0, 0), Quaternion.Euler(0.0f, 0f, 0f));
        new_back_fade.transform.SetParent(parentCanvas.transform, false);

        // The panel is placed at pop_up_y_pos and parented to the fade, so destroying the fade
        // also removes the panel and everything built on it.
        new_background_choose_colour = Instantiate(popup_background_large, new Vector3(0, this.pop_up_y_pos, 0), Quaternion.Euler(0.0f, 0f, 0f));
        new_background_choose_colour.transform.SetParent(new_back_fade.transform, false);


        // Kept as a local so the close-button delegate acts on this panel even if the shared
        // fields are later reassigned by another popup.
        Scroll_pop_ups thisBackground = new_background_choose_colour.GetComponent<Scroll_pop_ups>();

        // Any other layer value leaves first_pop_up_onscreen as it was, so a nested picker
        // inherits the flag that is already set.
        if (pop_up_layer == 1)
        {
            first_pop_up_onscreen = 1;
        }

        // Starts the open transition. It must run before buttons are added, because the close
        // delegate below needs the same component.
        thisBackground.set_up_OPEN(first_pop_up_onscreen, refreshing);


        ////create scroll box
        background_button_container = Instantiate(scrollable_container, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
        //position it - set as child of popup background - resise to show only three
        background_button_container.transform.SetParent(this.new_background_choose_colour.transform, false);

        //Create empty content
        this.background_empty = Instantiate(this.content_empty, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
        //assign the container as the parent info
        this.background_empty.transform.SetParent(this.background_button_container.transform, false);

        // Fixed 450 by 720 viewport. The divider positions and width below are read back from this
        // size, so changing it moves the dividers as well.
        this.background_button_container.GetComponent<RectTransform>().sizeDelta = new Vector2(450, 720);

        this.background_buttons = Instantiate(this.content_backgrounds, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
        this.background_buttons.transform.SetParent(this.background_empty.transform, false);

        // Half the viewport height up and down, for example +360 and -360, puts the two 4-pixel
        // dividers exactly on the top and bottom edges of the scroll area.
        float divider_up = this.background_button_container.GetComponent<RectTransform>().sizeDelta.y / 2.0f;
        float divider_down = -this.background_button_container.GetComponent<RectTransform>().sizeDelta.y / 2.0f;


        float divider_width = this.background_button_container.GetComponent<RectTransform>().sizeDelta.x;

        // The dividers are parented to the panel, not the scrolling content, so they stay fixed
        // while the list scrolls.
        Image divider_top_use = Instantiate(this.image_trans, new Vector3(0, divider_up, 0), Quaternion.Euler(0.0f, 0.0f, 0.0f));
        divider_top_use.transform.SetParent(this.new_background_choose_colour.transform, false);
        divider_top_use.color = Colours.background_light_50;
        divider_top_use.sprite = null;
        divider_top_use.GetComponent<RectTransform>().sizeDelta = new Vector2(divider_width, 4);

        Image divider_bottom_use = Instantiate(this.image_trans, new Vector3(0, divider_down, 0), Quaternion.Euler(0.0f, 0.0f, 0.0f));
        divider_bottom_use.transform.SetParent(this.new_background_choose_colour.transform, false);
        divider_bottom_use.color = Colours.background_light_50;
        divider_bottom_use.sprite = null;
        divider_bottom_use.GetComponent<RectTransform>().sizeDelta = new Vector2(divider_width, 4);





        // The count is copied into a float so that temp / 3f is a float division. Integer division
        // would truncate before CeilToInt. For example, 45 slots gives 45/3 = 15 rows, and 46
        // slots gives 16.
        float temp = num_background_buttons;
        float num_rows_needed = Mathf.CeilToInt(temp / 3f);

        // The content height is 160 per row plus 100 of padding. With 15 rows that is 160*15 + 100
        // = 2500, which the ScrollRect uses to compute how far the list can scroll.
        background_empty.GetComponent<RectTransform>().sizeDelta = new Vector2(550, 160 * num_rows_needed + 100);

        // The content rect must be assigned before the normalized position is set, or the position
        // would apply to no content.
        this.background_button_container.GetComponent<ScrollRect>().content = this.background_empty.GetComponent<RectTransform>();

        // In a ScrollRect, verticalNormalizedPosition 1 is the top of the content and 0 is the
        // bottom.
        if(!previous_scroll_pos)
        {
            this.scroll_amount = 1.0f;
        }

        if (previous_scroll_pos)
        {
            // last_scroll_pos is static, so it survives the old picker being destroyed. It is
            // written by the locked-button handler just before the purchase popup opens.
            this.scroll_amount = POP_UP_generic.last_scroll_pos;
        }
        // Applied after the content size is set, so the same normalized value maps to the same
        // place in a list of the same height.
        background_button_container.GetComponent<ScrollRect>().verticalNormalizedPosition = this.scroll_amount;

        // All unlocked colour toggles join this group, so turning one on turns the previous one
        // off.
        t_group = this.background_buttons.GetComponent<ToggleGroup>();

        //X button
        GameObject button_close_create_menu = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(2, 1, 1, 3, 3, false, new_background_choose_colour);
        // Close index 1 is the numeric transition used by this picker.
        button_close_create_menu.GetComponentInChildren<Button>().onClick.AddListener(delegate () {
            thisBackground.start_close_transition(1);});


        //add text
        TextMeshProUGUI background_title = Instantiate(GenericText, new Vector3(0, UI_layout.title_largeback_y, 0), Quaternion.Euler(0.0f, 0f, 0f));
        background_title.transform.SetParent(new_background_choose_colour.transform, false);
        // The title is added after the dividers and the scroll view, so it draws on top of them.
        background_title.text = Text_Data.EDITOR_select_background;
        background_title.fontSize = UI_layout.fontsize_large_canvas;
        background_title.characterSpacing = UI_layout.main_font_kerning;
        background_title.color = Colours.white;

        //add and set up buttons and dividers
        create_background_buttons();
    }


    /// <summary>
    /// Creates the picker's children in the order of a fixed layout table. Each entry makes one
    /// object under background_buttons, so the table order is the on-screen order.
    /// </summary>
    void create_background_buttons()
    {
        //2 is group title
        //1 is button
        //0 is space


        int[] type_to_make = new int[num_background_buttons];

        #region FILL_ARRAY 

        //ARRAY INPUT FILLING
        type_to_make[0] = 0;
        // The pattern is spacer, title, spacer, then a run of colour slots. It repeats four times:
        // three groups of 9 slots and a last group of 6. That gives 4 titles and 33 colour slots.
        type_to_make[1] = 2;
        type_to_make[2] = 0;
        type_to_make[3] = 1;
        type_to_make[4] = 1;
        type_to_make[5] = 1;
        type_to_make[6] = 1;
        type_to_make[7] = 1;
        type_to_make[8] = 1;
        type_to_make[9] = 1;
        type_to_make[10] = 1;
        type_to_make[11] = 1;
        type_to_make[12] = 0;
        type_to_make[13] = 2;
        type_to_make[14] = 0;
        type_to_make[15] = 1;
        type_to_make[16] = 1;
        type_to_make[17] = 1;
        type_to_make[18] = 1;
        type_to_make[19] = 1;
        type_to_make[20] = 1;
        type_to_make[21] = 1;
        type_to_make[22] = 1;
        type_to_make[23] = 1;
        type_to_make[24] = 0;
        type_to_make[25] = 2;
        type_to_make[26] = 0;
        type_to_make[27] = 1;
        type_to_make[28] = 1;
        type_to_make[29] = 1;
        type_to_make[30] = 1;
        type_to_make[31] = 1;
        type_to_make[32] = 1;
        type_to_make[33] = 1;
        type_to_make[34] = 1;
        type_to_make[35] = 1;
        type_to_make[36] = 0;
        type_to_make[37] = 2;
        type_to_make[38] = 0;
        type_to_make[39] = 1;
        type_to_make[40] = 1;
        type_to_make[41] = 1;
        type_to_make[42] = 1;
        type_to_make[43] = 1;
        type_to_make[44] = 1;


        #endregion

        // Counts only type-1 slots, so colour lookups go 0 to 32 regardless of how many spacers
        // and titles come between them.
        int background_index = 0; // this one we begin at zero and go all the way up (to last colour number)
        // Indexes Text_Data.EDITOR_select_background_group_. With four titles in the table, that
        // array needs at least four entries.
        int group_index = 0; // this one we begin at zero and go up whenever there is a TEXT
        // The table is sized to num_background_buttons. Entries past index 44 keep the default 0
        // and become spacers. A count below 45 makes the fill above throw an index error.
        for (int i = 0; i < num_background_buttons; i++)
        {
            //add divider
            if (type_to_make[i] == 0)
            {
                // The spacer is instantiated even though it is then scaled away.
                Image divider_new_new = Instantiate(image_divider, new Vector3(0, 10, 0), Quaternion.Euler(0.0f, 0f, 0f));
                divider_new_new.transform.SetParent(background_buttons.transform, false);
                divider_new_new.color = Colours.background;

                // X and Y scale 0 make the spacer draw nothing, while it still sits as a child in
                // the content's child order.
                divider_new_new.transform.localScale = new Vector3(0, 0, 1);

            }


            if (type_to_make[i] == 2)
            {
                //add text
                TextMeshProUGUI background_group_title = Instantiate(GenericText, new Vector3(0, 0, 0), Quaternion.Euler(0.0f, 0f, 0f));
                background_group_title.transform.SetParent(background_buttons.transform, false);
                // Takes the next group name in sequence; group_index advances only here.
                background_group_title.text = Text_Data.EDITOR_select_background_group_[group_index];
                background_group_title.fontSize = UI_layout.fontsize_medium_canvas;
                background_group_title.characterSpacing = UI_layout.main_font_kerning;
                background_group_title.color = Colours.white;

                group_index++;

            }

            if (type_to_make[i] == 1)
            {

                // Maps the running slot number to a colour index.
                int index = SceneSingleton<Colours>.Instance.get_background_colours(background_index);
                int cost_of_background;

                // A result of 1000 means this slot has no colour, so a tinted empty placeholder
                // fills it and keeps the grid position.
                if (index == 1000)
                {
                    GameObject newempty = Instantiate(this.button_backgrounds_empty, new Vector3(0, 0, 0), Quaternion.Euler(0.0f, 0f, 0f));
                    newempty.transform.SetParent(background_buttons.transform, false);
                    newempty.GetComponent<Image>().color = Colours.background_light_50;

                }

                if (index != 1000)
                {
                    // PlayerPrefs.GetInt returns 0 when the key was never saved, so any colour
                    // without a stored value shows as locked. Only an exact 1 unlocks it.
                    int background_lock_status = PlayerPrefs.GetInt(SaveDataManager.backgrounds_unlocked[index]);



                    if (background_lock_status == 1)
                    {
                        //unlocked lovely
                        GameObject newButton = Instantiate(this.button_backgrounds);
                        newButton.transform.SetParent(background_buttons.transform, false);
                        Toggle toogleme = newButton.GetComponentInChildren<Toggle>();
                        toogleme.group = t_group;
                        newButton.GetComponent<change_toggle_selection>().set_up(index);
                        // isOn is set before the listener is attached, so pre-selecting the
                        // current colour does not fire select_background while the list is being
                        // built.
                        if (index == background_colour_selected)
                        {
                            toogleme.isOn = true;
                        }
                        // Unlocked and locked buttons use the same WORLD_button_colour_ entry, so
                        // a colour looks the same before and after purchase.
                        newButton.transform.GetComponent<Image>().color = Colours.WORLD_button_colour_[index];

                        // index is declared inside this loop pass, so each delegate captures its
                        // own value. myBool is ignored, so the handler runs both when the toggle
                        // turns on and when it turns off, and both times records that toggle's
                        // index as selected.
                        newButton.GetComponentInChildren<Toggle>().onValueChanged.AddListener(delegate (bool myBool) { select_background(index); background_colour_selected = index; });

                    }
                    else
                    {
                        //locked buy dummy
                        GameObject newButton = Instantiate(button_backgrounds_locked);
                        newButton.transform.SetParent(background_buttons.transform, false);
                        newButton.transform.GetComponent<Image>().color = Colours.WORLD_button_colour_[index];

                        // Child 0 of the locked prefab is tinted too, so the overlay matches the
                        // colour being sold.
                        newButton.transform.GetChild(0).GetComponent<Image>().color = Colours.WORLD_button_colour_[index];

                        // The price is fixed when the button is built. A later change to
                        // RemoteVariables.BACKGROUND_COSTS does not affect buttons already on
                        // screen.
                        cost_of_background = get_background_cost(index);


                        // The button's world position is read at click time and passed to the
                        // confirm-purchase popup together with type 3, the colour index and its
                        // cost.
                        newButton.GetComponentInChildren<Button>().onClick.AddListener(delegate () {
                            create_confirm_purchase_popup(3, index, 0, cost_of_background, 0, newButton.transform.position.x, newButton.transform.position.y);
                            // Saves the scroll offset so the picker can be rebuilt with
                            // previous_scroll_pos true and reopen where the player was.
                            POP_UP_generic.last_scroll_pos = this.background_button_container.GetComponent<ScrollRect>().verticalNormalizedPosition;
                            print("background index = " + index); });




                    }


                }

                // Advances for placeholders as well as real colours, so slot positions and colour
                // numbers stay aligned.
                background_index++;


            }
        }

    }

    /// <summary>
    /// Forwards the colour index to the level generator. The field background_colour_selected is
    /// set separately by the toggle delegate.
    /// </summary>
    public void select_background(int background_index)
    {

        LevelEditorLevelGenerator.Instance.select_background_colour(background_index);

    }


    /// <summary>
    /// Returns the price of a colour index. Every index starts at 100, and at most one of the
    /// branches below can match because their index sets do not overlap.
    /// </summary>
    private int get_background_cost(int this_index)
    {

        // Indices not listed in any branch, such as 0, 31, 32 or 33, keep this default of 100.
        int cost_background = 100;


        // Each branch reads one entry of the remote cost table. For example, index 14 takes
        // BACKGROUND_COSTS[6] and index 17 takes BACKGROUND_COSTS[10]. The table must be long
        // enough for index 12, the highest slot read.
        if(this_index == 1 || this_index == 7 || this_index == 8|| this_index == 9|| this_index == 11|| this_index == 12)
        {
            cost_background = RemoteVariables.BACKGROUND_COSTS[2];
        }


        if (this_index == 2 || this_index == 3|| this_index == 4|| this_index == 6|| this_index == 10|| this_index == 13|| this_index == 15|| this_index == 25|| this_index == 26|| this_index == 27|| this_index == 29)
        {
            cost_background = RemoteVariables.BACKGROUND_COSTS[4];
        }

        if (this_index == 18 || this_index == 19|| this_index == 30)
        {
            cost_background = RemoteVariables.BACKGROUND_COSTS[5];
        }

        if (this_index == 14 || this_index == 21|| this_index == 28)
        {
            cost_background = RemoteVariables.BACKGROUND_COSTS[6];
        }

        if (this_index == 20 || this_index == 22|| this_index == 24|| this_index == 34)
        {
            cost_background = RemoteVariables.BACKGROUND_COSTS[8];
        }

        if (this_index == 17)
        {
            cost_background = RemoteVariables.BACKGROUND_COSTS[10];
        }

        if (this_index == 5 || this_index == 16)
        {
            cost_background = RemoteVariables.BACKGROUND_COSTS[11];
        }

        if (this_index == 23)
        {
            cost_background = RemoteVariables.BACKGROUND_COSTS[12];
        }

        // Returns the default or the single remote value that matched.
        return cost_background;

    }

    #endregion

    #region QUESTION_AND_ANSWER
    /// <summary>
    /// Builds a dialog from a CONFIRMATION_TYPE value. the_title is shown only for WHATS_NEW and
    /// the two tutorial types; QUESTION_AND_ANSWER and REPORT_LEVEL use fixed Text_Data titles, and
    /// other types get no title. details always becomes the body text.
    /// </summary>
    public void questions(string the_title, string details, int this_type, int close_type)
    {

        // Runs before the overlay is made, as in the picker.
        open_pop_up();

        //need different bits adding for different Question Types and close types
        #region create_background_bits
        if (this_type != CONFIRMATION_TYPE.NOTIFICATION2)
        {
            // Every type except NOTIFICATION2 puts its fade on the main canvas.
            new_back_fade = Instantiate(this.pop_up_back_fade, new Vector3(0, 0, 0), Quaternion.Euler(0.0f, 0f, 0f));
            new_back_fade.transform.SetParent(parentCanvas.transform, false);
        }

        if (this_type == CONFIRMATION_TYPE.NOTIFICATION2)
        {
            // NOTIFICATION2 puts its fade on the tutorial canvas, so it appears in the tutorial
            // layer.
            new_back_fade = Instantiate(this.pop_up_back_fade, new Vector3(0, 0, 0), Quaternion.Euler(0.0f, 0f, 0f));
            new_back_fade.transform.SetParent(tutorial_canvas.transform, false);


        }

        // WHATS_NEW uses the larger popup_background prefab, and every other type uses the
        // notification prefab. Both start at pop_up_start_y.
        if (this_type != CONFIRMATION_TYPE.WHATS_NEW)
        {
            new_popup_background_questions = Instantiate(this.popup_background_notifications, new Vector3(0, this.pop_up_start_y, 0), Quaternion.Euler(0.0f, 0f, 0f));
            new_popup_background_questions.transform.SetParent(new_back_fade.transform, false);
        }

        if (this_type == CONFIRMATION_TYPE.WHATS_NEW)
        {
            new_popup_background_questions = Instantiate(this.popup_background, new Vector3(0, this.pop_up_start_y, 0), Quaternion.Euler(0.0f, 0f, 0f));
            new_popup_background_questions.transform.SetParent(new_back_fade.transform, false);
        }

        // Opens with refreshing false and the current first_pop_up_onscreen, which this method
        // never changes.
        Scroll_pop_ups thisBackground = new_popup_background_questions.GetComponent<Scroll_pop_ups>();
        thisBackground.set_up_OPEN(first_pop_up_onscreen, false);



        //X button
        if (this_type != CONFIRMATION_TYPE.WHATS_NEW)
        {
            // Used by all types except WHATS_NEW, which gets its own close button further down.
            button_close_questions = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(5, 4, 1, 2, 1, false, new_popup_background_questions);
            // Every non-WHATS_NEW close starts the basic transition first. The checks below add
            // counters and, for tutorial prompts, a second transition request.
            button_close_questions.GetComponentInChildren<Button>().onClick.AddListener(delegate () { thisBackground.start_close_transition(CLOSE_INDEX.CLOSE_INDEX_BASIC);


                // The three solution-help types share one rejection counter.
                if (this_type == CONFIRMATION_TYPE.QUESTION_AND_ANSWER || this_type == CONFIRMATION_TYPE.QUESTION_AND_ANSWER_NO_HELP || this_type == CONFIRMATION_TYPE.QUESTION_AND_ANSWER_DRAW_HELP)
                {
                    SaveDataManager.Instance.num_solutions_popups_rejected_add_one();

                }
                // Tutorial prompts also request the play-menu transition and count a rejection for
                // their own button type.
                if (this_type == CONFIRMATION_TYPE.TUTORIAL_EXPLORE)
                {
                    thisBackground.start_close_transition(CLOSE_INDEX.TRANSITION_TO_PLAY_MENU_MISSING_LEVEL_TUTORIAL);
                    SaveDataManager.Instance.num_explore_popups_rejected_add_one();
                }

                if (this_type == CONFIRMATION_TYPE.TUTORIAL_CREATE)
                {
                    thisBackground.start_close_transition(CLOSE_INDEX.TRANSITION_TO_PLAY_MENU_MISSING_LEVEL_TUTORIAL);
                    SaveDataManager.Instance.num_create_popups_rejected_add_one();

                }


            });

        }
        //for new level unlocked
        if (this_type == CONFIRMATION_TYPE.WHATS_NEW)
        {
            // WHATS_NEW's close button uses different layout arguments from the question close
            // button.
            button_close_questions = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(1, 4, 1, 2, 2, false, new_popup_background_questions);
            button_close_questions.GetComponentInChildren<Button>().onClick.AddListener(delegate () { thisBackground.start_close_transition(CLOSE_INDEX.CLOSE);

                // Only in game state 2 does closing the WHATS_NEW dialog also move to the play
                // menu and clear the pending world, so in other states the pending world stays
                // set.
                if(Create_Main_Menu.game_state == 2)
                {
                    print("did this bit to next level1");
                    thisBackground.start_close_transition(CLOSE_INDEX.TRANSITION_TO_PLAY_MENU_MISSING_LEVEL_TUTORIAL);
                    TUTORIALS.show_new_available_world = 0;
                }
                

            });



        }
        //for new level unlocked// world

        if (this_type == CONFIRMATION_TYPE.WHATS_NEW)
        {
            // Confirming WHATS_NEW goes to the newly available world through the gateway.
            button_confirm_questions = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(1, 5, 1, 1, 2, false, new_popup_background_questions);
            button_confirm_questions.GetComponentInChildren<Button>().onClick.AddListener(delegate () {

                thisBackground.start_close_transition(CLOSE_INDEX.TRANSITION_TO_PLAY_MENU);
                // The world number must be read here before the next line resets it to 0;
                // reversing the two lines would always navigate to world 0.
                thisBackground.world_to_naviagte_to(WORLD.GATEWAY, TUTORIALS.show_new_available_world);
                TUTORIALS.show_new_available_world = 0;
                Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.TUTORIALS_go_to_unlock_world);
            });



        }
        #endregion
        //confirm button
        if (this_type != CONFIRMATION_TYPE.WHATS_NEW)
        {

            // Confirm button for every other type. It captures this_type and the local
            // thisBackground, so each dialog acts on its own panel even after the shared fields
            // are reassigned.
            button_confirm_questions = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(5, 5, 1, 1, 1, false, new_popup_background_questions);
            button_confirm_questions.GetComponentInChildren<Button>().onClick.AddListener(delegate () {



                //if its rate this
                if (this_type == CONFIRMATION_TYPE.RATE)
                {
                    // RATE closes the dialog and then opens the store listing through
                    // Application.OpenURL.
                    thisBackground.start_close_transition(CLOSE_INDEX.CLOSE_INDEX_BASIC);

                    #region IOS_RATE
                    print("would go to rate if android");
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.norvano.oco");
                    #endregion

                }

                //if its java this
                if (this_type == CONFIRMATION_TYPE.JAVA)
                {
                    // JAVA closes the dialog and starts the coin purchase through IAP_manager.
                    thisBackground.start_close_transition(CLOSE_INDEX.CLOSE_INDEX_BASIC);
                    IAP_manager.Instance.buy_coins_01();
                }


                if(this_type == CONFIRMATION_TYPE.TUTORIAL_EXPLORE)
                {
                    // Moves to the play menu and queues navigation to the explore world via the
                    // gateway, then updates the explore counters and logs the analytics event.
                    thisBackground.start_close_transition(CLOSE_INDEX.TRANSITION_TO_PLAY_MENU);
                    thisBackground.world_to_naviagte_to(WORLD.EXPLORE, WORLD.GATEWAY);
                    SaveDataManager.Instance.num_explore_button_pressed_add_one();
                    SaveDataManager.Instance.num_explore_button_pressed_add_one();

                    Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.TUTORIALS_go_to_press_explore);
                }

                if (this_type == CONFIRMATION_TYPE.TUTORIAL_CREATE)
                {
                    // Same flow as the explore case, for the creator world and the create
                    // counters.
                    thisBackground.start_close_transition(CLOSE_INDEX.TRANSITION_TO_PLAY_MENU);
                    thisBackground.world_to_naviagte_to(WORLD.CREATOR, WORLD.GATEWAY);
                    SaveDataManager.Instance.num_create_button_pressed_add_one();
                    SaveDataManager.Instance.num_create_button_pressed_add_one();
                    Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.TUTORIALS_go_to_press_create);
                }





                if (this_type == CONFIRMATION_TYPE.QUESTION_AND_ANSWER)
                {
                    // Each of the three solution types closes with its own transition index; the
                    // other two follow further down.
                    thisBackground.start_close_transition(CLOSE_INDEX.SOLUTION_AND_TUTORIAL_SPIN_ONLY);
                }

                
                // Starts the create tutorial at step 0. Clearing the menus, the editor cell type,
                // the level and the camera afterwards gives the tutorial a known starting state.
                if(this_type == CONFIRMATION_TYPE.TUTORIAL_CREATE_STARTUP)
                {
                    // The index is reset before it is passed to TUTORIAL_CREATE, so the tutorial
                    // always begins at its first step.
                    TUTORIALS.tutorial_create_index = 0;

                    thisBackground.start_close_transition(CLOSE_INDEX.CLOSE_INDEX_BASIC);


                     SceneSingleton<TUTORIALS>.Instance.TUTORIAL_CREATE(TUTORIALS.tutorial_create_index);

                    TUTORIALS.tutorial_active = true;
                    TUTORIALS.num_segments_drawn = 0;

                    //reset the tutorial normal cells for editor, and the camera position
                    Singleton<UI_Fixed_Switch_on_off>.Instance.close_both_menus_for_tutorial();
                    ColorToggle.Instance.OnToggle(CELL_ID.NORMAL);
                    LevelEditorLevelGenerator.Instance.ClearLevel();
                    CameraController.Instance.reset_cam_poisition();

                }



                if (this_type == CONFIRMATION_TYPE.NOTIFICATION2)
                {
                    // Ends the tutorial: the step index and drawn-segment count return to 0 and
                    // the tutorial flags are cleared.
                    TUTORIALS.tutorial_create_index = 0;


                    TUTORIALS.num_segments_drawn = 0;
                    thisBackground.start_close_transition(CLOSE_INDEX.CLOSE_INDEX_BASIC);

                    TUTORIALS.tutorial_active = false;


                    // Depends on new_background_tutorial still pointing at the tutorial panel from
                    // an earlier call, since its parent is what gets destroyed.
                    Destroy(this.new_background_tutorial.transform.parent.gameObject); //destroy background fade so no button actions

                    // Clears the first-popup flag because the tutorial popup that held it is gone.
                    first_pop_up_onscreen = 0;
                    TUTORIALS.tutorial_taps_solution_active = false;
                }

                if (this_type == CONFIRMATION_TYPE.QUESTION_AND_ANSWER_NO_HELP)
                {
                    thisBackground.start_close_transition(CLOSE_INDEX.SOLUTION_NO_HELP);
                }

                if (this_type == CONFIRMATION_TYPE.QUESTION_AND_ANSWER_DRAW_HELP)
                {
                    thisBackground.start_close_transition(CLOSE_INDEX.SOLUTION_DRAW_HELP);
                }




                //light pop
                if (this_type == CONFIRMATION_TYPE.REPORT_LEVEL)
                {
                    // Sends the report through the GameSparks manager, then closes with the
                    // light-pop transition.
                    Singleton<GameSparksManager>.Instance.report_level();
                    thisBackground.start_close_transition(CLOSE_INDEX.LIGHT_POP);
                    
                }

                if (this_type == CONFIRMATION_TYPE.DELETE_LEVEL)
                {
                    // Deletes the level through the same manager, then closes normally.
                    Singleton<GameSparksManager>.Instance.DELETE_LEVEL();

                    thisBackground.start_close_transition(CLOSE_INDEX.CLOSE_INDEX_BASIC);
                }

                if (this_type == CONFIRMATION_TYPE.QUIT_GAME)
                {
                    // QUIT_GAME closes no panel here; it hands off to quit_game directly.
                    android_back_button_controller.Instance.quit_game();


                }




                if (this_type == CONFIRMATION_TYPE.CANCEL)
                {
                    // CANCEL tells the manager the level is not offensive, then closes.
                    Singleton<GameSparksManager>.Instance.LEVEL_NOT_OFFENSIVE();
                    thisBackground.start_close_transition(CLOSE_INDEX.CLOSE_INDEX_BASIC);

                }


            });




        }
        #region title_text
        //title text world is new
        //create title message

        if (this_type == CONFIRMATION_TYPE.WHATS_NEW)
        {

            // Titles differ only in y position, font size and colour. WHATS_NEW and the tutorial
            // types show the caller's title, while the other titled types use fixed text.
            title_questions = Instantiate(GenericText, new Vector3(0, UI_layout.title_medback_y, 0), Quaternion.Euler(0.0f, 0f, 0f));
            title_questions.transform.SetParent(new_popup_background_questions.transform, false);
            title_questions.fontSize = UI_layout.fontsize_medium_large_canvas;
            title_questions.characterSpacing = UI_layout.main_font_kerning;
            title_questions.color = Colours.white;
            title_questions.text = the_title;
            title_questions.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 150);
        }
        //title text tut-explore
        if (this_type == CONFIRMATION_TYPE.TUTORIAL_EXPLORE)
        {

            title_questions = Instantiate(GenericText, new Vector3(0, 120, 0), Quaternion.Euler(0.0f, 0f, 0f));
            title_questions.transform.SetParent(new_popup_background_questions.transform, false);
            title_questions.fontSize = UI_layout.fontsize_large_canvas;
            title_questions.characterSpacing = UI_layout.main_font_kerning;
            title_questions.color = Colours.UI_explore;
            title_questions.text = the_title;
            title_questions.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 150);
        }

        //title text tut-create
        if (this_type == CONFIRMATION_TYPE.TUTORIAL_CREATE)
        {

            title_questions = Instantiate(GenericText, new Vector3(0, 120, 0), Quaternion.Euler(0.0f, 0f, 0f));
            title_questions.transform.SetParent(new_popup_background_questions.transform, false);
            title_questions.fontSize = UI_layout.fontsize_large_canvas;
            title_questions.characterSpacing = UI_layout.main_font_kerning;
            title_questions.color = Colours.UI_create;
            title_questions.text = the_title;
            title_questions.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 150);
        }

        //title text for question and answer
        if (this_type == CONFIRMATION_TYPE.QUESTION_AND_ANSWER)
        {
            // Sits 10 units higher than the tutorial titles.
            title_questions = Instantiate(GenericText, new Vector3(0, 130, 0), Quaternion.Euler(0.0f, 0f, 0f));
            title_questions.transform.SetParent(new_popup_background_questions.transform, false);
            title_questions.fontSize = UI_layout.fontsize_large_canvas;
            title_questions.characterSpacing = UI_layout.main_font_kerning;
            title_questions.color = Colours.white;
            title_questions.text = Text_Data.SOLUTIONS_stuck;
            title_questions.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 150);


        }

        //title text for report level
        if (this_type == CONFIRMATION_TYPE.REPORT_LEVEL)
        {
            title_questions = Instantiate(GenericText, new Vector3(0, 130, 0), Quaternion.Euler(0.0f, 0f, 0f));
            title_questions.transform.SetParent(new_popup_background_questions.transform, false);
            title_questions.fontSize = UI_layout.fontsize_large_canvas;
            title_questions.characterSpacing = UI_layout.main_font_kerning;
            title_questions.color = Colours.white;
            title_questions.text = Text_Data.QUESTION_report_level;
            title_questions.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 150);


        }






        #endregion

        #region confirmation_text
        //make text
        details_questions = Instantiate(GenericText, new Vector3(0, UI_layout.title_smallback_y, 0), Quaternion.Euler(0.0f, 0f, 0f));
        // Body text starts at title_smallback_y, top-aligned and medium-large. The type checks
        // below then override position, size, alignment or colour.
        details_questions.transform.SetParent(new_popup_background_questions.transform, false);
        details_questions.fontSize = UI_layout.fontsize_medium_large_canvas;
        details_questions.characterSpacing = UI_layout.main_font_kerning;
        details_questions.alignment = TextAlignmentOptions.Top;
        
        details_questions.color = Colours.white;

        //assign the message
        details_questions.text = details;




        if (this_type == CONFIRMATION_TYPE.WHATS_NEW)
        {
            // Pushed well below centre to leave room for the large world name and subtitle added
            // for WHATS_NEW.
            details_questions.transform.localPosition = new Vector3(0, -125, 0);


        }

        //ADD POSITION MODD FOR TUTORIALS
        if (this_type == CONFIRMATION_TYPE.TUTORIAL_EXPLORE || this_type == CONFIRMATION_TYPE.TUTORIAL_CREATE)
        {
            // Tutorial bodies are centred and smaller, sitting just above the middle.
            details_questions.transform.localPosition = new Vector3(0, 20, 0);
            details_questions.alignment = TextAlignmentOptions.Center;
            details_questions.fontSize = UI_layout.fontsize_medium_canvas;
        }

        // confrmation message for help with solution
        if (this_type == CONFIRMATION_TYPE.QUESTION_AND_ANSWER )
        {
            // Solution and report bodies use the medium size and differ only in height, 30 against
            // 10.
            details_questions.fontSize = UI_layout.fontsize_medium_canvas;
            details_questions.transform.localPosition = new Vector3(0, 30, 0);
        }

        // confrmation message for report level
        if (this_type == CONFIRMATION_TYPE.REPORT_LEVEL)
        {
            details_questions.fontSize = UI_layout.fontsize_medium_canvas;
            details_questions.transform.localPosition = new Vector3(0, 10, 0);
        }



        if (this_type == CONFIRMATION_TYPE.DELETE_LEVEL)
        {
            // DELETE_LEVEL and CANCEL only recolour the body and keep the default position.
            details_questions.color = Colours.UI_create;
        }

        if (this_type == CONFIRMATION_TYPE.CANCEL)
        {
            details_questions.color = Colours.menu_green;
        }

        #endregion

        #region insert_world_link_bits

        // instered world links  for options
        if (this_type == CONFIRMATION_TYPE.WHATS_NEW)
        {
            #region create_info_message_world_link

            TextMeshProUGUI giant_world_text = Instantiate(GenericText, new Vector3(0, 50, 0), Quaternion.Euler(0.0f, 0f, 0f));
            giant_world_text.transform.SetParent(new_popup_background_questions.transform, false);
            // Reads the world name by TUTORIALS.show_new_available_world, so that value must be a
            // valid index into the menu title, subtitle and colour arrays whenever a WHATS_NEW
            // dialog is built.
            giant_world_text.text = "" + Text_Data.MENU_play_title_[TUTORIALS.show_new_available_world];
            giant_world_text.fontSize = UI_layout.fontsize_very_large_canvas;
            giant_world_text.characterSpacing = UI_layout.main_font_kerning;
            giant_world_text.GetComponent<RectTransform>().sizeDelta = new Vector2(450, 120);
            // Auto-sizing lets long world names shrink to fit the 450 by 120 box, up to a maximum
            // size of 200.
            giant_world_text.enableAutoSizing = true;
            giant_world_text.fontSizeMax = 200;


            TextMeshProUGUI giant_world_text2 = Instantiate(GenericText, new Vector3(0, -20, 0), Quaternion.Euler(0.0f, 0f, 0f));
            giant_world_text2.transform.SetParent(new_popup_background_questions.transform, false);
            giant_world_text2.characterSpacing = UI_layout.main_font_kerning;
            giant_world_text2.text = Text_Data.MENU_play_subtitle_[TUTORIALS.show_new_available_world];
            // The subtitle takes the world's own play-menu colour, which ties the dialog to that
            // world's theme.
            giant_world_text2.color = Colours.PLAY_menu_colour_[TUTORIALS.show_new_available_world];

            giant_world_text2.fontSize = UI_layout.fontsize_medium_large_canvas;

            #endregion

        }



        #endregion


    }
    #endregion

}
