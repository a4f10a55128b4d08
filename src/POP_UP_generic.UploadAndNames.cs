/*
 * Builds the pop-ups for uploading an editor level, choosing a canvas size, entering a user or
 * friend name and retrying after a lost connection, all as parts of one scene-wide pop-up class.
 * start_confirm_level_upload routes on level_upload_step, and only step 3 builds the confirm
 * pop-up here. Its confirm button hands the level to NetworkPrompt, whose success or failure
 * handler shows a result notice on the shared notifications frame. The pop-ups share fields that
 * are overwritten on each build, such as new_back_fade, text_add and the background fields that
 * later calls close. The two name pop-ups go through one shared builder that returns the title,
 * whose parent is the background.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Advertisements;
using Facebook.Unity;
using GameSparks.Api.Messages;
using GameSparks.Api.Requests;
using GameSparks.Core;
using UnityEngine.Networking;
using System.Security.Cryptography;
using UnityEngine.SceneManagement;

public partial class POP_UP_generic : SceneSingleton<POP_UP_generic>
{
    /// <summary>
    /// Steps through an upload by level_upload_step: 1 needs a named login (UploadManager), 2 needs
    /// a level name, 3 opens the confirm pop-up. The login and naming steps move the step on and
    /// call back here.
    /// </summary>
    public void start_confirm_level_upload()
    {
        // Any step value other than 1, 2 or 3 falls through every branch, so nothing opens.
        if (level_upload_step == 1)
        {
            SceneSingleton<UploadManager>.Instance.AttemptUpload();
        }
        else if (level_upload_step == 2)
        {
            SceneSingleton<UploadManager>.Instance.check_if_level_name_added();
        }
        else if (level_upload_step == 3)
        {
            create_confirm_level_upload();
        }
    }

    public void create_confirm_level_upload()
    {

        // timer5 counts each call to this method and is only printed, so the log shows how often
        // the confirm pop-up was built.
        timer5++;
        print("HOW MANY ===================================== " + timer5);

        open_pop_up();
        // The fade is parented to the canvas and the background to the fade, so every text and
        // button added below sits inside the fade's hierarchy.
        new_back_fade = Instantiate(pop_up_back_fade, new Vector3(0, 0, 0), Quaternion.Euler(0f, 0f, 0f));
        new_back_fade.transform.SetParent(parentCanvas.transform, false);

        new_background_confirm_upload = Instantiate(popup_background, new Vector3(0, pop_up_start_y, 0), Quaternion.Euler(0f, 0f, 0f));
        new_background_confirm_upload.transform.SetParent(new_back_fade.transform, false);

        Scroll_pop_ups thisBackground = new_background_confirm_upload.GetComponent<Scroll_pop_ups>();


        // first_pop_up_onscreen is passed unchanged here; only create_canvas_size_popup sets it
        // from a layer argument.
        thisBackground.set_up_OPEN(first_pop_up_onscreen, false);

        // cancel
        GameObject returnMenu = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(1, 4, 1, 1, 2, false, new_background_confirm_upload);
        // Cancel only plays the close transition; no upload state is changed, so level_upload_step
        // keeps its value.
        returnMenu.GetComponentInChildren<Button>().onClick.AddListener(delegate
        {
            thisBackground.start_close_transition(1);
        });
        // confirm
        GameObject future1 = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(1, 5, 4, 2, 2, false, new_background_confirm_upload);
        // on_confirm_lv_upload starts the network operation and closes this pop-up first. Only
        // then are the screenshot title updated and the capture taken, so both run while the
        // upload is still in progress.
        future1.GetComponentInChildren<Button>().onClick.AddListener(delegate
        {

            on_confirm_lv_upload();

            SceneSingleton<change_screenshot_text>.Instance.update_level_name();
            SceneSingleton<Screen_capture>.Instance.CaptureScreenshot_titles();
            AnalyticsManager.Instance.SendEvent(ANALYTIC_ID.EDITOR_upload_confirm);
        });

        // new title of level

        TextMeshProUGUI gen_title = Instantiate(GenericText, new Vector3(0
            , UI_layout.upload_title_level_name_y, 0), Quaternion.Euler(0f, 0f, 0f));
        gen_title.transform.SetParent(new_background_confirm_upload.transform, false);

        // The level name is kept in the lv_name_string field because the empty-name check at the
        // end of this method reads it after the layout is built.
        lv_name_string = SceneSingleton<LevelEditorLevelGenerator>.Instance.GetCurrentLevel().levelName;
        gen_title.text = lv_name_string;
        gen_title.fontSize = UI_layout.upload_title_level_name_font_size;
        gen_title.characterSpacing = UI_layout.main_font_kerning;
        gen_title.color = Colours.white;

        TextMeshProUGUI creator_title = Instantiate(GenericText, new Vector3(0
            , UI_layout.upload_title_creator_name_y, 0), Quaternion.Euler(0f, 0f, 0f));
        creator_title.transform.SetParent(new_background_confirm_upload.transform, false);
        // The creator line shows GameSparksManager's current player name, which upload step 1
        // required to be set.
        creator_title.text = GameSparksManager.Instance.playerName;
        creator_title.fontSize = UI_layout.upload_title_creator_name_font_size;
        creator_title.color = Colours.UI_explore;
        creator_title.characterSpacing = UI_layout.main_font_kerning;

        // ARE YOU READY TO UPLOAD LEVEL?
        TextMeshProUGUI upload_at = Instantiate(GenericText, new Vector3(0
            , UI_layout.title_medback_y, 0), Quaternion.Euler(0f, 0f, 0f));
        upload_at.transform.SetParent(new_background_confirm_upload.transform, false);
        upload_at.text = Text_Data.EDITOR_are_you_ready_to_upload;
        upload_at.characterSpacing = UI_layout.main_font_kerning;
        upload_at.color = Colours.white;
        upload_at.fontSize = UI_layout.fontsize_medium_large_canvas;

        // The best time and best taps labels are mirrored about the centre at plus and minus
        // win_target_number_x, both raised by 100. Their alignments are set left and right
        // respectively.
        TextMeshProUGUI output_bt = Instantiate(GenericText, new Vector3(UI_layout.win_target_number_x, UI_layout.win_target_number_y + 100, 0), Quaternion.Euler(0f, 0f, 0f));
        output_bt.transform.SetParent(new_background_confirm_upload.transform, false);
        output_bt.fontSize = UI_layout.best_font_size;
        output_bt.alignment = TextAlignmentOptions.Left;
        output_bt.characterSpacing = UI_layout.main_font_kerning;
        output_bt.color = Colours.UI_explore;

        TextMeshProUGUI output_tt = Instantiate(GenericText, new Vector3(-UI_layout.win_target_number_x, UI_layout.win_target_number_y + 100, 0), Quaternion.Euler(0f, 0f, 0f));
        output_tt.transform.SetParent(new_background_confirm_upload.transform, false);
        output_tt.fontSize = UI_layout.best_font_size;
        output_tt.alignment = TextAlignmentOptions.Right;
        output_tt.characterSpacing = UI_layout.main_font_kerning;
        output_tt.color = Colours.UI_explore;

        // The best time in seconds is split into minutes, seconds and hundredths, and the
        // hundredths are passed in the milliseconds slot. For example, 75.25 gives 1 minute, 15
        // seconds and 25, which prints as "01:15:25".
        TimeSpan time = new TimeSpan(0, 0,
                            Mathf.FloorToInt(Win_Menu_Manager_2.Instance.localBestTime / 60F),
                            Mathf.FloorToInt(Win_Menu_Manager_2.Instance.localBestTime % 60F),
                            (int)(Win_Menu_Manager_2.Instance.localBestTime % 1 * 100));
        output_bt.text = string.Format("{0:00}:{1:00}:{2:00}", time.Minutes, time.Seconds, time.Milliseconds);
        output_tt.text = Win_Menu_Manager_2.Instance.localBestTaps.ToString() + " " + Text_Data.PLAY_taps;



        // target time and taps
        TextMeshProUGUI target_bt = Instantiate(GenericText, new Vector3(UI_layout.win_target_number_x, UI_layout.win_perfect_text_y + 100, 0), Quaternion.Euler(0f, 0f, 0f));
        target_bt.transform.SetParent(new_background_confirm_upload.transform, false);
        target_bt.text = Text_Data.PLAY_time_target;
        target_bt.color = Colours.UI_explore;
        target_bt.fontSize = UI_layout.target_font_size;
        target_bt.alignment = TextAlignmentOptions.Left;
        target_bt.characterSpacing = UI_layout.main_font_kerning;

        TextMeshProUGUI target_tt = Instantiate(GenericText, new Vector3(-UI_layout.win_target_number_x, UI_layout.win_perfect_text_y + 100, 0), Quaternion.Euler(0f, 0f, 0f));
        target_tt.transform.SetParent(new_background_confirm_upload.transform, false);
        target_tt.text = Text_Data.PLAY_tap_target;
        target_tt.color = Colours.UI_explore;
        target_tt.fontSize = UI_layout.target_font_size;
        target_tt.alignment = TextAlignmentOptions.Right;
        target_tt.characterSpacing = UI_layout.main_font_kerning;

        // An empty or null level name closes the pop-up straight away. The whole layout is still
        // built first, so it opens and then runs its close transition.
        if (string.IsNullOrEmpty(lv_name_string))
        {
            Scroll_pop_ups cBackground = new_background_confirm_upload.GetComponent<Scroll_pop_ups>();
            cBackground.start_close_transition(1);
        }

    }

    public void on_confirm_lv_upload()
    {


        // Two UnityEvents wrap the completion callbacks so NetworkPrompt can invoke whichever
        // applies once the operation finishes.
        UnityEvent successHandler = new UnityEvent();
        successHandler.AddListener(OnUploadComplete);

        UnityEvent failureHandler = new UnityEvent();
        failureHandler.AddListener(OnUploadFailed);

        IndividualUserGeneratedLevelEntry levelEntry = SceneSingleton<LevelEditorLevelGenerator>.Instance.GetCurrentLevel();

        // The level name and level array are passed as a two-item object array whose order the
        // UPLOAD operation relies on.
        SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.UPLOAD, successHandler, failureHandler, new object[] { levelEntry.levelName, levelEntry.levelArray });


        // The confirm pop-up closes as soon as the operation is started, without waiting for
        // success or failure.
        Scroll_pop_ups cBackground = new_background_confirm_upload.GetComponent<Scroll_pop_ups>();
        cBackground.start_close_transition(1);

    }


    private void OnUploadComplete()
    {

        // While the share-screenshot view is open, no success notice is shown and the level name
        // is not saved.
        if (!share_screenshot_open)
        {
            create_user_name_success_fail(Text_Data.EDITOR_level_uploaded, Text_Data.EDITOR_level_uploaded, true, 1);

            print("SCREENSHOT ISSUE event 2");


            // The name saved is read again from the current level at completion time rather than
            // taken from lv_name_string.
            ResourcesSingleton<SaveDataManager>.Instance.save_uploaded_level_names(SceneSingleton<LevelEditorLevelGenerator>.Instance.GetCurrentLevel().levelName);
        }

    }

    private void OnUploadFailed()
    {
        // The failure notice passes an empty details string, so only the title text carries the
        // message.
        create_user_name_success_fail("level failed to upload", string.Empty, false, 1);
    }

    /// <summary>
    /// Result notice: the notifications frame with a tick on success or the fail image otherwise.
    /// </summary>
    public void create_user_name_success_fail(string the_title, string details, bool success, int close_type)
    {
        // notifications builds the frame and sets new_background_notifications. It is copied at
        // once because a later notification reuses that field.
        notifications(the_title, details, 0, close_type, 0);
        new_background_success_fail = new_background_notifications;

        // Success starts from image_trans and then swaps in the tick sprite with the explore
        // colour. Failure keeps the image_fail prefab as it is.
        Image result_image = Instantiate(success ? image_trans : image_fail, new Vector3(0, 100, 0), Quaternion.Euler(0f, 0f, 0f));
        result_image.transform.SetParent(new_background_success_fail.transform, false);
        result_image.transform.localScale = new Vector3(0.6f, 0.6f, 1);
        if (success)
        {
            result_image.sprite = image_tick;
            result_image.color = Colours.UI_explore;
        }
    }



    public void create_canvas_size_popup(int pop_up_layer, bool refreshing)
    {

        open_pop_up();

        new_back_fade = Instantiate(pop_up_back_fade, new Vector3(0, 0, 0), Quaternion.Euler(0f, 0f, 0f));

        new_back_fade.transform.SetParent(parentCanvas.transform, false);


        new_background_select_canvas_size = Instantiate(popup_background_large, new Vector3(0, pop_up_y_pos, 0), Quaternion.Euler(0f, 0f, 0f));
        new_background_select_canvas_size.transform.SetParent(new_back_fade.transform, false);

    
        Scroll_pop_ups thisBackground = new_background_select_canvas_size.GetComponent<Scroll_pop_ups>();
        // Only layer 1 resets first_pop_up_onscreen. Other layers reuse whatever value is already
        // set, and that value decides how set_up_OPEN opens the pop-up.
        if (pop_up_layer == 1)
            first_pop_up_onscreen = 1;

        thisBackground.set_up_OPEN(first_pop_up_onscreen, refreshing);


        GameObject returnMenu2 = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(2, 1, 1, 3, 3, false, new_background_select_canvas_size);
        returnMenu2.GetComponentInChildren<Button>().onClick.AddListener(delegate
        {
            thisBackground.start_close_transition(1);
        });

        // newContent and t_group are fields because create_canvas_size_buttons reads them to
        // parent the size buttons and group their toggles.
        newContent = Instantiate(content_canvas_size);

        newContent.transform.SetParent(new_background_select_canvas_size.transform, false);


        t_group = newContent.GetComponent<ToggleGroup>();

        TextMeshProUGUI gen_title = Instantiate(GenericText, new Vector3(0, UI_layout.title_largeback_y, 0), Quaternion.Euler(0f, 0f, 0f));
        gen_title.transform.SetParent(new_background_select_canvas_size.transform, false);
        gen_title.text = Text_Data.EDITOR_select_canvas_size;
        gen_title.fontSize = UI_layout.fontsize_large_canvas;
        gen_title.characterSpacing = UI_layout.main_font_kerning;
        gen_title.color = Colours.white;

        // create buttons

        create_canvas_size_buttons();

    }




    private void create_canvas_size_buttons()
    {
        // There are three sizes, small, medium and large, at indexes 0 to 2. Each index is looked
        // up in SaveDataManager.canvas_unlocked.
        for (int i = 0; i < 3; i++)
        {
            int cost_of_new_size;
            // index is copied per iteration because the click and toggle delegates below capture
            // it. Capturing i itself would leave every delegate seeing the final loop value of 3.
            int index = i;
            // PlayerPrefs.GetInt returns 0 for a key never set, so a size with no saved flag is
            // shown as locked. Only the value 1 counts as unlocked.
            int unlocked_byte = PlayerPrefs.GetInt(SaveDataManager.canvas_unlocked[index]);


            if (unlocked_byte == 1)
            {
                GameObject newButton = Instantiate(button_canvas_resize);

                newButton.transform.SetParent(newContent.transform, false);



                TextMeshProUGUI gen_title = Instantiate(GenericText, new Vector3(0, -85, 0), Quaternion.Euler(0f, 0f, 0f));
                gen_title.transform.SetParent(newButton.transform, false);

                // All unlocked toggles join the one ToggleGroup, so turning one on turns the
                // others off.
                Toggle checkUnlocked_1 = newButton.GetComponentInChildren<Toggle>();
                checkUnlocked_1.group = t_group;

                newButton.GetComponent<change_toggle_selection>().set_up(index);

                // A saved selection marks its toggle only when that size is unlocked, because this
                // branch runs only for unlocked indexes.
                if (index == canvas_size_selected)
                {
                    // isOn is set before the listener is added below, so the pre-selected size
                    // does not call change_canvas_size while the pop-up is being built.
                    checkUnlocked_1.isOn = true;
                }

                newButton.GetComponent<Image>().color = Colours.menu_green;
                newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().color = Colours.menu_green;
                newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().fontSize = UI_layout.fontsize_medium_canvas;
                newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
                
                if (index == 0)
                {
                    newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = Text_Data.EDITOR_canvas_small;
                    newButton.GetComponent<Image>().sprite = sprite_canvas_small;
                }
                if (index == 1)
                {
                    newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = Text_Data.EDITOR_canvas_medium;
                    newButton.GetComponent<Image>().sprite = sprite_canvas_medium;
                }
                if (index == 2)
                {
                    newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = Text_Data.EDITOR_canvas_large;
                    newButton.GetComponent<Image>().sprite = sprite_canvas_large;
                }

                // The listener ignores isChecked, so any value change on the toggle, on or off,
                // records this index and resizes the canvas.
                checkUnlocked_1.onValueChanged.AddListener(delegate (bool isChecked){

                    canvas_size_selected = index;
                    SceneSingleton<Editor_web_manager>.Instance.change_canvas_size(canvas_size_selected);
                    print("canvas_size_selected ON PRESS =" + (canvas_size_selected));
                });
            }
            else
            {
                GameObject newButton = Instantiate(button_canvas_resize_locked);
                newButton.transform.SetParent(newContent.transform, false);

                TextMeshProUGUI gen_title = Instantiate(GenericText, new Vector3(0, -85, 0), Quaternion.Euler(0f, 0f, 0f));
                gen_title.transform.SetParent(newButton.transform, false);

                // 5 is the default cost and stays in place for index 0. Indexes 1 and 2 replace it
                // with the remote medium and large costs.
                cost_of_new_size = 5;




                newButton.GetComponent<Image>().color = Colours.default_button;
                newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().color = Colours.menu_green;
                newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().fontSize = UI_layout.fontsize_medium_canvas;
                newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;

                if (index == 0)
                {
                    newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = Text_Data.EDITOR_canvas_small;

                }
                if (index == 1)
                {
                    newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = Text_Data.EDITOR_canvas_medium;
                    cost_of_new_size = RemoteVariables.CANVAS_SIZE_MEDIUM_COST;
                }
                if (index == 2)
                {
                    newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = Text_Data.EDITOR_canvas_large;
                    cost_of_new_size = RemoteVariables.CANVAS_SIZE_LARGE_COST;
                }

                newButton.GetComponentInChildren<Button>().onClick.AddListener(delegate
                {
                    // The purchase pop-up receives the size index, its cost and the locked
                    // button's world position. Each delegate captures its own cost_of_new_size
                    // because the variable is declared inside the loop.
                    create_confirm_purchase_popup(8, index, 0, cost_of_new_size, 0, newButton.transform.position.x, newButton.transform.position.y);                
                });
            }
        }


    }

    /// <summary>
    /// Registration pop-up: the name typed goes to LogInScreen, confirm registers it (NetworkPrompt
    /// shows the busy pop-up first) and X cancels the login. name_taken asks for another name.
    /// </summary>
    public void create_add_user_popup(bool name_taken)
    {
        // user_name is cleared first so that a name left from an earlier pop-up cannot pass the
        // empty check before anything is typed.
        user_name = string.Empty;
        TextMeshProUGUI title = create_name_input_popup(name_taken ? Text_Data.EDITOR_add_different_user_name : Text_Data.EDITOR_add_user_name, delegate (string new_name)
        {
            user_name = new_name;
            SceneSingleton<LogInScreen>.Instance.OnTextEntryUpdated(new_name);
        }, () =>
        {
            // Confirming with an empty name does nothing, and the pop-up stays open for input.
            if (string.IsNullOrEmpty(user_name))
            {
                return;
            }
            new_background_add_user_name.GetComponent<Scroll_pop_ups>().start_close_transition(1);
            // NetworkPrompt is told of the submission before LogInScreen confirms, which lets the
            // busy pop-up show before registration starts.
            SceneSingleton<NetworkPrompt>.Instance.OnUserSubmitRegistration();
            SceneSingleton<LogInScreen>.Instance.OnConfirmPressed();
        }, () => SceneSingleton<NetworkPrompt>.Instance.OnUserCancellRegistration());
        // The builder parents the title to the background, so the title's parent is the background
        // that the confirm handler later closes.
        new_background_add_user_name = title.transform.parent.gameObject;
        create_name_input_details(new_background_add_user_name, Text_Data.EDITOR_add_user_name_details);
    }

    /// <summary>
    /// Friend pop-up: the friend's name is typed into currentName, confirm adds the friend
    /// (GameSparksManager.add_new_friend closes it); an empty name asks for another.
    /// </summary>
    public void create_add_friend_popup()
    {
        currentName = string.Empty;
        // title is set to null first because the confirm lambda reads it, and a local must be
        // definitely assigned before a lambda can capture it.
        TextMeshProUGUI title = null;
        title = create_name_input_popup(Text_Data.FRIENDS_add_friend, delegate (string new_name) { currentName = new_name; }, () =>
        {
            // An empty friend name swaps the title to a prompt for another name and leaves the
            // pop-up open.
            if (string.IsNullOrEmpty(currentName))
            {
                title.text = Text_Data.FRIENDS_add_diff_friend_name;
                return;
            }
            // Confirming does not close the pop-up here; add_new_friend is left to close it.
            Singleton<GameSparksManager>.Instance.add_new_friend();
        }, null);
        // The friend pop-up is stored in new_background_add_lv_name, which is the field
        // close_friend_pop_up closes.
        new_background_add_lv_name = title.transform.parent.gameObject;
        create_name_input_details(new_background_add_lv_name, Text_Data.FRIENDS_add_friend_name);
    }

    /// <summary>
    /// No-connection notice on the notifications frame. Refresh retries the stored network step once
    /// the device is connected again, as NetworkIssueScreen does; X gives the attempt up.
    /// </summary>
    public void create_network_refesh_popup()
    {
        notifications(Text_Data.POPUPS_no_internet, Text_Data.POPUPS_no_internet_details, 0, 1, 0);
        new_background_refesh_network = new_background_notifications;
        Scroll_pop_ups thisBackground = new_background_refesh_network.GetComponent<Scroll_pop_ups>();

        // X both closes the pop-up and reports the issue as unresolved to NetworkPrompt.
        GameObject close = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(5, 1, 1, 1, 1, false, new_background_refesh_network);
        close.GetComponentInChildren<Button>().onClick.AddListener(delegate
        {
            thisBackground.start_close_transition(1);
            SceneSingleton<NetworkPrompt>.Instance.OnNetworkIssueUnresolved();
        });

        GameObject refresh = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(5, 7, 3, 2, 1, false, new_background_refesh_network);
        refresh.GetComponentInChildren<Button>().onClick.AddListener(delegate
        {
            // If the device is still offline, refresh does nothing and the pop-up stays open, so
            // the user can try again.
            if (Singleton<GameSparksManager>.Instance.CheckLocalConnection())
            {
                thisBackground.start_close_transition(1);
                SceneSingleton<NetworkPrompt>.Instance.OnNetworkIssueResolved();
            }
        });
    }

    /// <summary>
    /// The friend's name is typed into the name-entry pop-up (currentName), so that is the one closed.
    /// </summary>
    public void close_friend_pop_up()
    {
        // A null check guards against a friend pop-up that was never opened. If it was already
        // closed, the last reference kept here is used again.
        if (new_background_add_lv_name != null)
        {
            new_background_add_lv_name.GetComponent<Scroll_pop_ups>().start_close_transition(1);
        }
    }

    /// <summary>
    /// Shared frame of the name-entry pop-ups, laid out like the live event code pop-up: fade,
    /// background, X and confirm buttons, a title and an input field reporting each edit. Returns
    /// the title; its parent is the pop-up background.
    /// </summary>
    TextMeshProUGUI create_name_input_popup(string the_title, UnityAction<string> on_edit, UnityAction on_confirm, UnityAction on_close)
    {
        open_pop_up();

        new_back_fade = Instantiate(pop_up_back_fade, new Vector3(0, 0, 0), Quaternion.Euler(0f, 0f, 0f));
        new_back_fade.transform.SetParent(parentCanvas.transform, false);

        GameObject background = Instantiate(popup_background_notifications, new Vector3(0, 50, 0), Quaternion.Euler(0f, 0f, 0f));
        background.transform.SetParent(new_back_fade.transform, false);

        Scroll_pop_ups thisBackground = background.GetComponent<Scroll_pop_ups>();
        // The open transition uses the current first_pop_up_onscreen value, the same as the upload
        // confirm pop-up.
        thisBackground.set_up_OPEN(first_pop_up_onscreen, false);

        GameObject close = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(5, 1, 1, 1, 1, false, background);
        close.GetComponentInChildren<Button>().onClick.AddListener(delegate
        {
            thisBackground.start_close_transition(1);
            // on_close may be null, as in the friend pop-up, in which case X only plays the close
            // transition.
            if (on_close != null)
            {
                on_close();
            }
        });

        GameObject confirm = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(5, 3, 3, 2, 1, false, background);
        // The confirm action is added as is, with no close transition. Each caller decides when
        // the pop-up closes.
        confirm.GetComponentInChildren<Button>().onClick.AddListener(on_confirm);

        TextMeshProUGUI title = Instantiate(GenericText, new Vector3(0, 120, 0), Quaternion.Euler(0f, 0f, 0f));
        title.transform.SetParent(background.transform, false);
        title.color = Colours.white;
        title.fontSize = UI_layout.fontsize_medium_large_canvas;
        title.characterSpacing = UI_layout.main_font_kerning;
        title.text = the_title;

        // text_add is a field shared by both name pop-ups, so building a new one replaces the
        // reference to the previous input field.
        text_add = Instantiate(text_input, new Vector3(0, 20, 0), Quaternion.Euler(0f, 0f, 0f));
        text_add.transform.SetParent(background.transform, false);
        text_add.GetComponent<RectTransform>().sizeDelta = new Vector2(440, 80);
        text_add.GetComponent<Image>().color = Colours.background_dark;
        // on_edit gets the full text after each change, so callers keep the latest value rather
        // than appending.
        text_add.onValueChanged.AddListener(on_edit);
        // The first two children of the input prefab are expected to carry a Text component, and
        // both get the same font size and colour.
        for (int i = 0; i < 2; i++)
        {
            text_add.transform.GetChild(i).GetComponent<Text>().fontSize = UI_layout.inputfield_font_size;
            text_add.transform.GetChild(i).GetComponent<Text>().color = Colours.menu_green;
        }

        // Callers use the returned title both to change its text and, through its parent, to reach
        // the background.
        return title;
    }

    /// <summary>The details line under a name pop-up's input field.</summary>
    void create_name_input_details(GameObject background, string the_details)
    {
        // The details line sits at y -60, below the input field at y 20 and the title at y 120.
        TextMeshProUGUI details = Instantiate(GenericText, new Vector3(0, -60, 0), Quaternion.Euler(0f, 0f, 0f));
        details.transform.SetParent(background.transform, false);
        details.fontSize = UI_layout.fontsize_medium_canvas;
        details.characterSpacing = UI_layout.main_font_kerning;
        details.color = Colours.white;
        details.text = the_details;
    }

}
