using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The wheel menu's store wedge, coin purchases, ads and analytics, driven from the first scene with the host's commands.
public class ShopTests : GameTest
{
    static SaveDataManager Save { get { return ResourcesSingleton<SaveDataManager>.Instance; } }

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
        Run("click Product(Clone) 2", "frames 5");
        Assert.Equal(coins, Save.GetCurrencyCollected());
        Assert.Equal(1, SaveDataManager.ads_showing);
        UnityPurchasing.SetTestPurchasesSucceed(true);
        try { Run("click Product(Clone) 2", "frames 5"); }
        finally { UnityPurchasing.SetTestPurchasesSucceed(false); }
        Assert.Equal(coins + 2000, Save.GetCurrencyCollected());
        Assert.Equal(0, SaveDataManager.ads_showing);
        AudioSource ui = (AudioSource)typeof(AUDIO_UI_play_controller).GetField("UI_sound_effects", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AUDIO_UI_play_controller.Instance);
        Assert.Equal("buy_money", ui.clip.name);
        Assert.Contains("[Flurry] SHOP_BITS_PURCHASED", log.ToString());
    }

    [Fact]
    public void The_store_reward_video_pays_the_remote_default_reward()
    {
        OpenShop();
        int coins = Save.GetCurrencyCollected();
        Run("click Product(Clone) 1", "frames 5");
        Assert.Equal(coins + 200, Save.GetCurrencyCollected());
        Assert.Contains("[Flurry] ADS_reward_get_coins", log.ToString());
    }
}
public class ShopScratch : GameTest
{
    readonly Xunit.Abstractions.ITestOutputHelper o;
    public ShopScratch(Xunit.Abstractions.ITestOutputHelper o) { this.o = o; }
    [Fact]
    public void Scratch()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        Run("frames 60", "tap 540 960", "frames 120", "click Wedge(Clone) 7", "frames 90", "click Wedge(Clone) 7", "frames 200", "click Button(Clone) 1", "frames 60");
        ResourcesSingleton<SaveDataManager>.Instance.AddCoins(1000);
        UI_Fixed_Switch_on_off.Instance.editor_left_on_off();
        o.WriteLine(Run("frames 10", "click button_palette_colours_locked(Clone) 2", "frames 30", "click Button(Clone) 2", "click Button(Clone) 2", "frames 120", "show"));
        o.WriteLine("coins " + ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected());
        o.WriteLine(Run("click button_palette_colours_locked(Clone) 4", "frames 30", "click Button(Clone) 2", "frames 200", "show"));
        o.WriteLine("coins " + ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected());
        o.WriteLine(log.ToString());
    }
}
