using UnityEngine;
using Xunit;

// The campaign level job: title wheel, play wedge, world 1's grid, a level, its results and the saved progress;
// then the rules under it (death and reset, the targets, the first-win reward).
public class CampaignTests : GameTest
{
    static SaveDataManager Save => ResourcesSingleton<SaveDataManager>.Instance;

    // From the title to world 1's level grid (its first levels completed), as shown.
    string Grid(int completed = 0)
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        for (int i = 0; i < completed; i++)
            Save.GetEntryFromWorldAndLevel(0, i).completed = true;
        return Run("frames 60", "tap 540 960", "frames 120", "click Wedge(Clone)", "frames 120", "show");
    }

    // Into world 1's level, and the tap that drops the player in.
    void Reach(int level)
    {
        Grid(level - 1);
        Run("click Level(Clone) " + level, "frames 150", "tap");
    }

    [Fact]
    public void Level_one_plays_to_its_results_and_the_saved_progress_and_coins_show_after_a_restart()
    {
        Reach(1);
        string results = Run("frames 600", "show");
        Assert.Contains("Results Title(Clone): complete!", results);
        float angle = LevelSchematicManager.Instance.RotationValue;
        Run("frames 30");
        Assert.Equal(angle, LevelSchematicManager.Instance.RotationValue);  // the celebration's spin ended with it
        Assert.Contains("Text(Clone): 1 tap", results);      // the taps target
        Assert.Contains("Text(Clone): 0 taps", results);     // the record: the level needs no jump
        IndividualSaveDataEntry entry = Save.GetDataForCurrentLevel();
        Assert.True(entry.completed && entry.tapsComplete && entry.timeComplete);
        Assert.Equal(3 * 100 + 4, Save.GetCurrencyCollected()); // first win, taps and time rewards, and the 4 coins
        float time = entry.timeRecord;

        HostGame.Quit();                                     // a new launch on the same save folder
        Engine.Reset();
        Relaunch<SaveDataManager>();
        Relaunch<ColorManager>();
        string menu = Grid();
        Assert.Contains("Text(Clone): 304", menu);
        Assert.Contains("Level Number: 2", menu);            // unlocked by the saved win
        Assert.Equal(time, Save.GetEntryFromWorldAndLevel(0, 0).timeRecord);
    }

    [Fact]
    public void A_tap_into_the_death_cell_kills_and_the_level_resets_after_GameManagers_delay()
    {
        Reach(4);
        Run("frames 270", "tap", "frames 10");               // walking back under the death cells of level 4
        Assert.True(GameManager.Instance.start_reset_timer);
        Assert.Equal(1, GameManager.Instance.get_coins_collected());
        Run("frames " + (60 - GameManager.Instance.reset_timer));
        Assert.True(GameManager.Instance.start_reset_timer);  // the delay: 60 frames after the death
        Run("frames 1");
        Assert.False(GameManager.Instance.start_reset_timer);
        Assert.Equal(0, GameManager.Instance.get_coins_collected());
        Assert.Equal(2, Save.GetDataForCurrentLevel().times_started);
        Assert.Contains("PLAY_player_died", log.ToString());
    }

    [Fact]
    public void The_targets_decide_the_completion_flags_and_the_first_win_reward_is_paid_once()
    {
        Reach(1);
        Run("frames 98", "tap", "frames 28", "tap", "frames 900");  // two jumps on the way
        IndividualSaveDataEntry entry = Save.GetDataForCurrentLevel();
        Assert.True(entry.completed && entry.timeComplete);
        Assert.False(entry.tapsComplete);                    // more taps than the target of 1
        int coins = Save.GetCurrencyCollected();

        Run("click Button(Clone) 2", "frames 60", "tap", "frames 600");  // results: retry, then no jump
        Assert.True(entry.tapsComplete);
        Assert.Equal(coins + 100 + 4, Save.GetCurrencyCollected());     // the taps reward and the coins, no second win
    }

    [Fact]
    public void The_results_share_button_shares_the_levels_text_and_its_screenshot()
    {
        Reach(1);
        Run("frames 600", "click Button(Clone) 3", "frames 30");  // results: the share button
        Assert.Contains("[NativeShare]  | " + string.Format(Text_Data.SHARE_completed_offline, 1) + " |  (with image)", log.ToString());
    }
}
