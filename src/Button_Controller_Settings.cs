/*
 * Runs one button in either the settings menu (paddle 0) or a debug menu (paddle 2). setup_object
 * records the paddle and index, colours the button and, for settings, picks its icon, with the
 * sound icon chosen from the static toggle_audio_off. A settings click plays the click sound and
 * then, by index, toggles master audio, opens an external page or a mail draft, or opens the
 * live-event code pop-up. A debug click unlocks palettes, backgrounds or worlds, raises the level
 * unlock minimum, resets the login or wipes saved data.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.Networking;

public class Button_Controller_Settings : MonoBehaviour {

    public Button thisButton;

    int this_paddle_number;
    int this_button_index;

    [SerializeField] private TextMeshProUGUI debugLevelIndexUI;
    [SerializeField] private TextMeshProUGUI debugWorldIndexUI;


    public Sprite audio_on;
    public Sprite audio_off;
    public Sprite rate_game;
    public Sprite email;
    public Sprite twitter;
    public Sprite instagram;
    public Sprite facebook;

    /// <summary>
    /// Static, so the mute state outlives any one button, and each sound button set up later shows
    /// the matching icon.
    /// </summary>
    public static bool toggle_audio_off = false;
    /// <summary>
    /// Public copy of the button index, filled in setup_object.
    /// </summary>
    public int this_button_index_here;

    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    // Use this for initialization
    void Start () {
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    public void setup_object(int world_number, int button_index)
    {
        this_paddle_number = world_number;
        this_button_index = button_index;

        this_button_index_here = this_button_index;

        // Child 0 is the icon image, and it gets the same background colour on every button,
        // whatever the paddle.
        this.transform.GetChild(0).GetComponent<Image>().color = Colours.background;
        GetComponent<Image>().color = Colours.UI_settings;

        // Only paddle 0 indices 0 to 5 get icons; other indices and debug buttons keep the
        // prefab's sprite.
        if (this_paddle_number == 0)
        {
            if (this_button_index == 0)
            {
                if (toggle_audio_off == false)
                {
                    this.transform.GetChild(0).GetComponent<Image>().sprite = audio_on;
                } else
                {
                    this.transform.GetChild(0).GetComponent<Image>().sprite = audio_off;
                }       
            }

            if (this_button_index == 1)
            {
                this.transform.GetChild(0).GetComponent<Image>().sprite = rate_game;
            }

            if (this_button_index == 2)
            {
                this.transform.GetChild(0).GetComponent<Image>().sprite = email;
            }

            if (this_button_index == 3)
            {
                this.transform.GetChild(0).GetComponent<Image>().sprite = facebook;
            }

            if (this_button_index == 4)
            {
                this.transform.GetChild(0).GetComponent<Image>().sprite = instagram;
            }

            if (this_button_index == 5)
            {
                this.transform.GetChild(0).GetComponent<Image>().sprite = twitter;
            }

        }


    }


    public void TaskOnClick()
    {
        if (this_paddle_number == 0) // SETTINGS MAIN MENU
        {
            // Settings clicks are ignored during a swipe; the debug branch below runs whatever the
            // swipe state.
            if (!Menu_drag_to_rotate.swiping)
            {
                SceneSingleton<AUDIO_UI_play_controller>.Instance.play_button_click(1);

                if (this_button_index == 0) // SOUND
                {
                    // The static flag, the master volume and the icon are all switched together,
                    // so they stay in step.
                    if (toggle_audio_off == false)
                    {
                        toggle_audio_off = true;
                        SceneSingleton<AUDIO_master_volume_controller>.Instance.mute_master();
                        this.transform.GetChild(0).GetComponent<Image>().sprite = audio_off;
                    }
                    else
                    {
                        toggle_audio_off = false;
                        SceneSingleton<AUDIO_master_volume_controller>.Instance.unmute_master();
                        this.transform.GetChild(0).GetComponent<Image>().sprite = audio_on;
                    }
                }

                if (this_button_index == 1) // RATE
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");

                    // Each rate press is also counted in save data.
                    ResourcesSingleton<SaveDataManager>.Instance.rate_button_pressed_add_one();
                }

                // The body is empty, but the mailto link still carries both subject and body
                // parameters.
                if (this_button_index == 2) // EMAIL
                {
                    print("SEND EMAIL");

                    string email = "contact@mail.example";
                    string subject = MyEscapeURL("OCO");
                    string body = MyEscapeURL("");
                    Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
                }

                if (this_button_index == 3) // FACEBOOK
                {
                    Application.OpenURL("https://www.facebook.com/example-game");
                }

                if (this_button_index == 4) // INSTAGRAM
                {
                    Application.OpenURL("https://www.instagram.com/example_game/");
                }

                if (this_button_index == 5) // TWITTER
                {
                    Application.OpenURL("https://twitter.com/example_game");
                }

                // Index 6 opens the privacy policy page.
                if (this_button_index == 6)
                {
                    Application.OpenURL("https://www.iubenda.com/privacy-policy/00000000");
                }

                if (this_button_index == 7)
                {
                    // Index 7 opens the code-entry pop-up only while a live event is active;
                    // otherwise it shows a notice that there are no live events.
                    if (SceneSingleton<LIVE_EVENTS>.Instance.check_if_live_event_active() == true)
                    {
                        SceneSingleton<POP_UP_generic>.Instance.create_add_live_event_code_popup(1);
                    }
                    else
                    {
                        SceneSingleton<POP_UP_generic>.Instance.notifications(string.Empty, Text_Data.SETUP_no_live_events, 0, 1, 0);
                    }
                }
            }
        }

        if (this_paddle_number == 2) // DEBUG MENU
        {
            // Unlocks palettes 3 to 8, then calls destroy_pop_up and create_palette_buttons so the
            // palette buttons are built again.
            if (this_button_index == 0) // UNLOCK ALL PALETTES
            {
                ResourcesSingleton<SaveDataManager>.Instance.unlock_editor_palette(3);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_editor_palette(4);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_editor_palette(5);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_editor_palette(6);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_editor_palette(7);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_editor_palette(8);

                SceneSingleton<POP_UP_generic>.Instance.destroy_pop_up(5);
                SceneSingleton<POP_UP_generic>.Instance.create_palette_buttons();
            }

            if (this_button_index == 1) // UNLOCK ALL BACKGROUNDS
            {
                // Unlocks backgrounds 0 to 34.
                for (int i = 0; i < 35; i++)
                {
                    ResourcesSingleton<SaveDataManager>.Instance.unlock_editor_background(i);
                }
            }

            if (this_button_index == 2)
            {
                // Index 2 unlocks worlds 1 to 9 in save data.
                ResourcesSingleton<SaveDataManager>.Instance.unlock_world_saved_data(1);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_world_saved_data(2);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_world_saved_data(3);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_world_saved_data(4);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_world_saved_data(5);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_world_saved_data(6);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_world_saved_data(7);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_world_saved_data(8);
                ResourcesSingleton<SaveDataManager>.Instance.unlock_world_saved_data(9);
            }

            if (this_button_index == 3)
            {
                // Each press raises the level unlock minimum by one world's worth of levels.
                OnLevelIndexDirection(1);
            }

            if (this_button_index == 4) // RESET LOGIN NAME
            {
                ResetLogin();
                print("RESET LOGIN NAME");
            }

            if (this_button_index == 5) // RESET GAME
            {
                ResetData();
                print("RESET GAME DATA");
            }

            if (this_button_index == 6) // COMPLETE LEVELS FOR DEMO
            {
                ResourcesSingleton<SaveDataManager>.Instance.complete_levels_for_demo();
                print("tried to unlock levels");
            }
        }
    }

    public void OnWorldIndexDirection(int direction)
    {
        WorldSelectManager.MINIMUM_WORLD_UNLOCK_VALUE += direction;
        // Keeps the value between 0 and the world count. For example, at 0 a step of -1 gives -1,
        // which is clamped back to 0.
        WorldSelectManager.MINIMUM_WORLD_UNLOCK_VALUE = Mathf.Clamp(WorldSelectManager.MINIMUM_WORLD_UNLOCK_VALUE, 0, ResourcesSingleton<SaveDataManager>.Instance.GetNumberOfWorlds());
    }

    public void OnLevelIndexDirection(int direction)
    {
        Create_Buttons.MINIMUM_LEVEL_UNLOCK_VALUE += GlobalSettings.NUMBER_LEVELS_PER_PLAY_WORLD;
    }

    public void ResetData()
    {
        // DeleteAll clears every PlayerPrefs key and InitializeData rebuilds the save state. Save
        // then writes the result to disk at once, instead of waiting for Unity's save on quit.
        PlayerPrefs.DeleteAll();
        ResourcesSingleton<SaveDataManager>.Instance.InitializeData();
        PlayerPrefs.Save();
    }

    public void ResetLogin()
    {
        Singleton<GameSparksManager>.Instance.ResetAuthentication();
    }

    // Update is called once per frame
    void Update () {
	}
}
