using UnityEngine;
using Xunit;

public class ResourcesTests : GameTest
{
    [Fact]
    public void The_games_data_loads_through_its_own_code()
    {
        Scenes.RegisterResources();

        SaveDataManager save = ResourcesSingleton<SaveDataManager>.Instance;
        Assert.True(save.GetWorldUnlocked(0));
        Assert.False(save.GetEntryFromWorldAndLevel(0, 0).completed);
        Assert.Equal((Color)new Color32(33, 41, 48, 255), ResourcesSingleton<ColorManager>.Instance.GetColorFromTag("Background Tint Default"));

        Scenes.MakeTextData(new GameObject("Text"));
        DAILY_challenges daily = new GameObject("Daily").AddComponent<DAILY_challenges>();
        Engine.Frame();
        save.set_daily_world_and_level(0, 0, 0);
        daily.set_daily_text();
        Assert.Equal(4, daily.get_target_coins());
        Assert.Equal("complete in 2 taps", daily.get_level_description());
        Assert.Equal("paused", Text_Data.PLAY_paused);
    }
}
