/*
 * Shows Unity Ads interstitial and rewarded videos. Update accumulates seconds while ads are
 * enabled. check_if_time_for_ads compares that timer with remote thresholds that depend on how
 * many levels the player has completed, and show_normal_ad plays the interstitial. show_reward_ad
 * remembers the requested reward type, and HandleShowResult grants it when the video finishes,
 * also pushing the interstitial timer back to zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class adverts : SceneSingleton<adverts>
{
    float timer = 0f;
    int reward_type = 0;

    /// <summary>
    /// Counts interstitials shown. Starting at 8 means the first remove-ads question comes after
    /// two ads; after each question the counter restarts at 0, so later questions come every ten
    /// ads.
    /// </summary>
    int ask_to_remove_counter = 8;

    void Start ()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);
    }

    /// <summary>
    /// Applies only in OFFLINE or ONLINE mode, with two bands. With completed levels strictly
    /// between LVLS_BEFORE_ADS_HALF and LVLS_BEFORE_ADS_FULL, an ad needs twice SECS_BETWEEN_ADS;
    /// from LVLS_BEFORE_ADS_FULL on it needs SECS_BETWEEN_ADS; at or below the half mark none is
    /// shown. Example with half 5, full 10 and 60 seconds: 7 levels needs over 120 seconds, 12
    /// levels over 60.
    /// </summary>
    public void check_if_time_for_ads()
    {
        // NORMAL === AND DAILYY === AND ONLINE ====

        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE || GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            // ads after shorter time
            if (SaveDataManager.STATS_num_levels_completed > RemoteVariables.LVLS_BEFORE_ADS_HALF && SaveDataManager.STATS_num_levels_completed < RemoteVariables.LVLS_BEFORE_ADS_FULL && timer > RemoteVariables.SECS_BETWEEN_ADS*2 ||
                SaveDataManager.STATS_num_levels_completed >= RemoteVariables.LVLS_BEFORE_ADS_FULL && timer > RemoteVariables.SECS_BETWEEN_ADS)
            {
                // The timer is cleared before the attempt, so an ad that is not ready still
                // restarts the wait.
                timer = 0;
                show_normal_ad();
            }
        }
    }

    /// <summary>
    /// Only ever lowers the timer: at 45 seconds reset_ad_timer(30) sets 30, while at 20 it stays
    /// 20.
    /// </summary>
    public void reset_ad_timer(float new_time)
    {
        if (timer > new_time)
        {
            timer = new_time;
        }
    }

    // called by android back to menu from game
    public void show_normal_ad()
    {
        print("SHOULD SHOW AD NOW_________________________________________________");
        // Check if UnityAds ready before calling show method:
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.ADS_interstitial);
            // ask for remove ads
            ask_to_remove_counter = ask_to_remove_counter + 1;
            if (ask_to_remove_counter == 10)
            {                
                SceneSingleton<POP_UP_generic>.Instance.questions(Text_Data.QUESTION_remove_ads, Text_Data.QUESTION_remove_ads, 2, 1);
                ask_to_remove_counter = 0;
            }
            print("AD CCCCCCCCCCCCCCCOOOOOOOOOOOOOOOOOOOOOUUUUUUUUUUNNNNNNNNNTTTTTTTTTTEEEEEEEEERRRRRRRRRR ======= " + ask_to_remove_counter);
        }
        else
        {
            Debug.Log("Ads not ready for default placement");
        }
    }

    /// <summary>
    /// The type is stored in a field because the reward is granted later in HandleShowResult; a
    /// second call before that callback runs would replace it.
    /// </summary>
    public void show_reward_ad(int type)
    {
        // 0 = nothing
        // 1 = coins
        // 2 = show TAP solution
        // 3 = show TIME solution
        // 4 = skip level
        // 5 = double world complete reward

        reward_type = type;

        print("trying to show reward ad");

        // Check if UnityAds ready before calling show method:
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            Debug.Log(string.Format("Ads not ready for placement '{0}'", "rewardedVideo"));
        }
    }

    
    /// <summary>
    /// Only a finished video grants a reward and resets the interstitial timer; skipped or failed
    /// videos just log. Type 0 or any unlisted value grants nothing but still resets the timer.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");

                // Do the reward
                if (reward_type == 1)
                {
                    ResourcesSingleton<SaveDataManager>.Instance.AddCoins(RemoteVariables.NUMBER_COINS[0]);
                    SceneSingleton<CoinCollectedUI>.Instance.refresh_coins();
                    Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.ADS_reward_get_coins);
                }

                if (reward_type == 2)
                {
                    SceneSingleton<POP_UP_generic>.Instance.confirm_purchase(10, 1, 0, false); // shows taps or time solution can be 1 or 2
                    Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.ADS_reward_show_taps_solution);
                }
                if (reward_type == 3)
                {
                    SceneSingleton<POP_UP_generic>.Instance.confirm_purchase(10, 2, 0, false); // shows taps or time solution can be 1 or 2
                    Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.ADS_reward_show_time_solution);
                }
                if (reward_type == 4)
                {
                    SceneSingleton<POP_UP_generic>.Instance.confirm_purchase(12, 0, 0, false); // type 12,0  this is to skip level
                    ResourcesSingleton<SaveDataManager>.Instance.reduce_number_ads_remaining();
                    SceneSingleton<TIMER_menu>.Instance.set_delay_until_next_skip_ads(RemoteVariables.SECS_BETWEEN_SKIP_ADS_REFRESH);

                    // The analytics label uses 1-based world and level numbers with the level
                    // padded to two digits: world index 2 and level index 4 give "3 - 05".
                    int _continent = ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex + 1;
                    int _level = ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex + 1;
                    string _beginning = "";
                    if (_level < 10)
                    {
                        _beginning = "0";
                    }

                    string level_number = _beginning + _level;
                    var data = new Dictionary<string, string>();
                    data.Add("level_number", (_continent + " - " + level_number));
                    Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.ADS_reward_skip_level, data);
                }

                // REWARD FOR WATCHING AD TO DOUBLE WORLD COINS ON WORLD COMPLETE
                if (reward_type == 5)
                {
                    ResourcesSingleton<SaveDataManager>.Instance.AddCoins(RemoteVariables.WORLD_COMPLETE_REWARD * 2);
                    SceneSingleton<CoinCollectedUI>.Instance.refresh_coins();
                    Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.ADS_reward_double_world_coins);
                }

                reset_ad_timer(0);
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    break;
            }
    }

    /// <summary>
    /// The interstitial timer only advances while GlobalSettings.ADS_ACTIVE is true and
    /// SaveDataManager.ads_showing is 1, so time spent with ads off never counts toward the next
    /// ad.
    /// </summary>
    void Update ()
    {
        bool YES_ADS = true;

        if(GlobalSettings.ADS_ACTIVE == YES_ADS && SaveDataManager.ads_showing == 1)
        {
            timer += Time.deltaTime;
        }
	}
}
