/*
 * Fills the text of a share-screenshot card. Start chooses the content by GameManager.GAME_MODE.
 * Offline shows the level number or the daily-challenge text. Online shows the level and creator
 * names read from PlayerPrefs. Level-editor mode hands off to update_level_name.
 * update_screenshot_score writes taps and time from Win_Menu_Manager_2's records, and
 * update_text_colours tints every element except the title with the first block material's colour.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class change_screenshot_text : SceneSingleton<change_screenshot_text>
{
    int timer1 = 0;
    public TextMeshProUGUI this_text_light;
    public TextMeshProUGUI this_text_medium_low;
    public TextMeshProUGUI this_text_medium_high;
    public TextMeshProUGUI text_created_by;
    public TextMeshProUGUI text_score_taps;
    public TextMeshProUGUI text_score_time;
    public TextMeshProUGUI website;
    public TextMeshProUGUI hashtag;
    string completed_level_name;
    string completed_creator_name;

    public Image title;
    public Image app_icon_apple;
    public Image app_icon_android;

    // Use this for initialization
    void Start()
    {


        
        
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            // The level number is shown one-based, so a currentLvlIndex of 0 displays "1".
            completed_level_name = "" + (ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1);
            this_text_medium_low.text = completed_level_name;
            this_text_light.text = Text_Data.PLAY_complete;
            text_created_by.text = "";
            this_text_medium_high.text = "";

            	// A daily challenge overwrites the offline values written just above, replacing
            	// the number with the daily screenshot text.
            	if(DAILY_challenges.daily_challenge_gamemode == true)
		{
			completed_level_name = Text_Data.DAILY_complete_screenshot_text;
			this_text_medium_low.text = (completed_level_name);
			this_text_light.text = (Text_Data.PLAY_complete);
			text_created_by.text = ("");
			this_text_medium_high.text = ("");
		}
        }





        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            completed_level_name = PlayerPrefs.GetString("ONLINE_LEVEL_NAME");
            completed_creator_name = PlayerPrefs.GetString("ONLINE_LEVEL_PLAYER_NAME");
            // Level name and creator name go on two lines of the same text.
            this_text_medium_low.text = completed_level_name + "\n" + completed_creator_name;
            this_text_light.text = Text_Data.PLAY_complete;
            text_created_by.text = "";
            this_text_medium_high.text = "";
        }


        if (GameManager.GAME_MODE == GameManager.GAMEMODE.LEVEL_EDITOR)
        {
            update_level_name();
        }
    }

    public void update_screenshot_score()
    {


        // Exactly 1 tap uses the singular word. Any other count, including 0, uses the plural.
        if (Win_Menu_Manager_2.taps_record != 1)
            text_score_taps.text = ("" + Win_Menu_Manager_2.taps_record + " " + Text_Data.PLAY_taps);


        if (Win_Menu_Manager_2.taps_record == 1)
            text_score_taps.text = ("" + Win_Menu_Manager_2.taps_record + " " + Text_Data.PLAY_tap);



        // Worked example: a time_record of 75.25 gives 1 minute, 15 seconds and ceil(0.25 × 100) =
        // 25 in the millisecond slot, displayed as "01:15:25". The third field holds hundredths of
        // a second, placed in the millisecond slot.
        System.TimeSpan t = new System.TimeSpan(0, 0, (Mathf.FloorToInt(Win_Menu_Manager_2.time_record / 60)), (Mathf.FloorToInt(Win_Menu_Manager_2.time_record % 60)), (Mathf.CeilToInt((Win_Menu_Manager_2.time_record % 1) * 100)));
        text_score_time.text = "" + string.Format("{0:00}:{1:00}:{2:00}", t.Minutes, t.Seconds, t.Milliseconds);


		// Daily challenges show no score, so both score lines are cleared after being written.
		if(DAILY_challenges.daily_challenge_gamemode == true)
		{
			text_score_taps.text = "";
			text_score_time.text = "";
		}
    }


    public void update_level_name()
    {
        completed_level_name = POP_UP_generic.currentName;

        completed_creator_name = Text_Data.SHARE_image_created_by_BEFORE_TEXT + Singleton<GameSparksManager>.Instance.playerName;

        // For language offsets 6, 7 and 9, the two strings swap places. The "created by" phrase
        // moves to the upper text and the level name to the lower one.
        if (Text_Data.language_offset == 6 || Text_Data.language_offset == 7 || Text_Data.language_offset == 9)
        {
            completed_level_name = Text_Data.SHARE_image_created_by_BEFORE_TEXT + Singleton<GameSparksManager>.Instance.playerName;
            completed_creator_name = POP_UP_generic.currentName;
        }

        this_text_medium_high.text = completed_level_name;
        this_text_light.text = completed_creator_name;



        // The editor card shows the created-by label and clears both score lines and the low text.
        text_created_by.text = Text_Data.SHARE_image_created_by;
        text_score_taps.text = "";
        text_score_time.text = "";
        this_text_medium_low.text = "";
    }

    public void update_text_colours()
    {
        title.color = Colours.pure_white;
        // Every tint reads blockMaterials[0], so the Colours singleton needs at least one block
        // material before this is called.
        this_text_light.color = SceneSingleton<Colours>.Instance.blockMaterials[0].color;
        this_text_medium_low.color = SceneSingleton<Colours>.Instance.blockMaterials[0].color;
        this_text_medium_high.color = SceneSingleton<Colours>.Instance.blockMaterials[0].color;
        text_created_by.color = SceneSingleton<Colours>.Instance.blockMaterials[0].color;
        text_score_taps.color = SceneSingleton<Colours>.Instance.blockMaterials[0].color;
        text_score_time.color = SceneSingleton<Colours>.Instance.blockMaterials[0].color;
        website.color = SceneSingleton<Colours>.Instance.blockMaterials[0].color;
        hashtag.color = SceneSingleton<Colours>.Instance.blockMaterials[0].color;

        app_icon_apple.color = SceneSingleton<Colours>.Instance.blockMaterials[0].color;
        app_icon_android.color = SceneSingleton<Colours>.Instance.blockMaterials[0].color;
    }

}
