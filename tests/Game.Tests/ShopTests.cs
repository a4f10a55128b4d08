/*
 * Drives the store wedge, coin packs, the reward video, palette purchases, interstitial ads and
 * the conversion of likes to coins from the first scene with the host's commands. It then checks
 * the saved coin total, PlayerPrefs keys, static save flags and the analytics lines in the shared
 * log. Each test starts the first scene itself, and OpenShop turns the wheel to the store wedge
 * and opens it. The store declines purchases by default, so the coin-pack test switches
 * UnityPurchasing's test-success flag on for one click and restores it in a finally block.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The wheel menu's store wedge, coin purchases, ads and analytics, driven from the first scene with the host's commands.
public class ShopTests : GameTest
{
    /// <summary>
    /// Looks the singleton up on every access instead of holding an instance.
    /// </summary>
    static SaveDataManager Save { get { return ResourcesSingleton<SaveDataManager>.Instance; } }

    /// <summary>
    /// The store is "Wedge(Clone) 3": the first click turns the wheel to it and the second opens
    /// it, with frame waits for the turn and the zoom after the intro tap.
    /// </summary>
    void OpenShop()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        Run("frames 60", "tap 540 960", "frames 120", "click Wedge(Clone) 3", "frames 90", "click Wedge(Clone) 3", "frames 150");
    }

    [Fact]
    public void A_coin_pack_is_declined_by_the_store_and_paid_only_when_the_test_allows_it()
    {
        OpenShop();
        int coins = Save.GetCurrencyCollected();
        // The first purchase reaches the store and is declined, so the coin total is unchanged and
        // ads_showing stays 1.
        Run("click Product(Clone) 2", "frames 5");
        Assert.Equal(coins, Save.GetCurrencyCollected());
        Assert.Equal(1, SaveDataManager.ads_showing);
        // Turned back off in the finally even if the click throws, so paid test purchases do not
        // carry over into later tests.
        UnityPurchasing.SetTestPurchasesSucceed(true);
        try { Run("click Product(Clone) 2", "frames 5"); }
        finally { UnityPurchasing.SetTestPurchasesSucceed(false); }
        // The accepted pack adds 2000 coins and clears ads_showing to 0.
        Assert.Equal(coins + 2000, Save.GetCurrencyCollected());
        Assert.Equal(0, SaveDataManager.ads_showing);
        // The UI AudioSource is a private field, so it is read by reflection to check that the
        // last clip played was the purchase sound.
        AudioSource ui = (AudioSource)typeof(AUDIO_UI_play_controller).GetField("UI_sound_effects", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AUDIO_UI_play_controller.Instance);
        Assert.Equal("buy_money", ui.clip.name);
        Assert.Contains("[Flurry] SHOP_BITS_PURCHASED", log.ToString());
    }

    [Fact]
    public void The_store_reward_video_pays_the_remote_default_reward()
    {
        OpenShop();
        int coins = Save.GetCurrencyCollected();
        // The first product is the reward video, which pays the default reward of 200 coins.
        Run("click Product(Clone) 1", "frames 5");
        Assert.Equal(coins + 200, Save.GetCurrencyCollected());
        Assert.Contains("[Flurry] ADS_reward_get_coins", log.ToString());
        Assert.Contains("[Flurry] MENU_type_entered {menu_type=shop}", log.ToString()); // the store wedge (index 2)
    }

    [Fact]
    public void A_palette_slot_is_bought_with_coins_and_unlocks()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        Run("frames 60", "tap 540 960", "frames 120", "click Wedge(Clone) 7", "frames 90", "click Wedge(Clone) 7", "frames 200", "click Button(Clone) 1", "frames 60");
        // 1000 coins is more than slot 5 costs, so the expected balance is 1000 minus that slot's
        // price.
        Save.AddCoins(1000);
        Run("click Pencil", "frames 10", "click button_palette_colours_locked(Clone) 2", "frames 30", "click Button(Clone) 2", "frames 120");
        Assert.Equal(1000 - RemoteVariables.SPECIAL_PLATFORMS_COSTS[5], Save.GetCurrencyCollected());
        Assert.Equal(1, PlayerPrefs.GetInt(SaveDataManager.palette_unlocked[5]));
        Assert.Null(HostGame.Find("button_palette_colours_locked(Clone) 5")); // five locked slots before, four after
    }

    [Fact]
    public void Between_levels_the_interstitial_shows_when_due_and_the_second_asks_to_remove_ads_which_the_store_declines()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        Run("frames 60", "tap 540 960", "frames 120", "click Wedge(Clone)", "frames 120", "click Level(Clone)", "frames 150", "tap", "frames 30");
        // Marks exactly enough completed levels for full-screen ads to be due.
        SaveDataManager.STATS_num_levels_completed = RemoteVariables.LVLS_BEFORE_ADS_FULL;
        // The ad timer is private, so it is set by reflection before each retry to one second past
        // the required gap.
        FieldInfo timer = typeof(adverts).GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance);
        for (int i = 0; i < 2; i++)
        {
            timer.SetValue(adverts.Instance, RemoteVariables.SECS_BETWEEN_ADS + 1f); // the play time since the last ad
            Run("click Pause Button", "frames 60", "click Button(Clone) 2", "frames 60", "tap", "frames 30");
        }
        // Splitting the log on the tag gives one more piece than there are matches, so Length - 1
        // counts the interstitials: two.
        Assert.Equal(2, log.ToString().Split("[Flurry] ADS_interstitial").Length - 1);
        // "Yes" to the remove-ads question buys coins_01, which the store declines, so ads_showing
        // stays 1.
        Run("click Button(Clone) 2", "frames 30");
        Assert.Contains("IAP purchase failed: coins_01 PaymentDeclined", log.ToString());
        Assert.Equal(1, SaveDataManager.ads_showing);
    }

    [Fact]
    public void New_likes_are_offered_after_the_intro_and_convert_to_coins_at_the_remote_rate()
    {
        // Five likes are stored before the launch; at 20 coins a like they convert to 100 coins,
        // and STATS_new_likes drops to 0.
        PlayerPrefs.SetInt(SaveDataManager.total_likes, 5); // likes the server reported on the player's levels
        PlayerPrefs.Save();
        HostGame.Start(Scenes.FIRST_SCENE);
        Run("frames 60", "tap 540 960", "frames 120", "click Button(Clone)", "frames 30");
        Assert.Equal(5 * 20, Save.GetCurrencyCollected());
        Assert.Equal(0, SaveDataManager.STATS_new_likes);
        Assert.Contains("[Flurry] SHOP_convert_coins {number_likes_converted=5}", log.ToString());
    }
}
