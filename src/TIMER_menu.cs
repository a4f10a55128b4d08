/*
 * Keeps the delay before ads may be skipped again: set_delay_until_next_skip_ads stores the
 * seconds and has SaveDataManager save the time it was set, and Update copies the rounded value
 * into the static menu_timer each frame.
 */
using UnityEngine;

public class TIMER_menu : SceneSingleton<TIMER_menu>
{
    System.DateTime currentTime = System.DateTime.Now;

    float start_timer1;


    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        menu_timer = Mathf.RoundToInt(start_timer1);
    }


    public static int menu_timer;


    void reset_skip_ads_button()
    {
        SaveDataManager.ADS_remaining_this_sesion = GlobalSettings.MAX_NUMBER_SKIP_LEVEL_ADS;
        // Stored so the refilled count survives a restart.
        PlayerPrefs.SetInt("ads_remaining", SaveDataManager.ADS_remaining_this_sesion);

    }

    public float time_left()
    {
        return start_timer1;
    }

    public System.DateTime skip_ad_delay_set;

    public void set_delay_until_next_skip_ads(int delay_secs)
    {
        start_timer1 = delay_secs;
        ResourcesSingleton<SaveDataManager>.Instance.save_time_skip_ads_set();
    }

}
