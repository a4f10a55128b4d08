using System;
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

// The wheel menu (MENU) and the game scene it opens, driven with the host's commands.
public class WheelMenuTests : GameTest
{
    static SaveDataManager Save { get { return ResourcesSingleton<SaveDataManager>.Instance; } }

    // The title wheel after the intro tap, with the first levels of world 1 already completed.
    string ToMenu(int completed = 0)
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        for (int i = 0; i < completed; i++)
            Save.GetEntryFromWorldAndLevel(0, i).completed = true;
        return Run("frames 60", "tap 540 960", "frames 120");
    }

    // Turns the wheel to wedge (0-7) and opens it (friends, once connected, opens on its first click).
    void OpenWedge(int wedge)
    {
        if (Create_Main_Menu.index_to_rotate_to != wedge && !(wedge == 5 && SaveDataManager.first_time_connected_to_GS))
            Run("click Wedge(Clone) " + (wedge + 1), "frames 60");
        Run("click Wedge(Clone) " + (wedge + 1), "frames 150");
    }

    // Plays level N of world 1 from the play wedge: the start tap, then a tap every 40 frames until it is complete.
    void PlayLevel(int n)
    {
        OpenWedge(0);
        Run("click Level(Clone) " + n, "frames 150");
        for (int i = 0; i < 30 && !GameManager.level_complete; i++)
            Run("tap", "frames 40");
    }

    void NoErrors()
    {
        Assert.DoesNotContain("[Error]", log.ToString());
    }

    [Fact]
    public void Every_wedge_opens_its_menu_and_goes_back_the_drag_turns_the_wheel_and_back_asks_to_quit()
    {
        ToMenu();
        Assert.Contains("Paddle Title(Clone): explore", Run("drag 800 1200 300 1200", "frames 120", "show"));
        for (int wedge = 0; wedge < 7; wedge++)
        {
            OpenWedge(wedge);
            Assert.Equal((wedge + 2, 2), (Create_Main_Menu.menu_type, Create_Main_Menu.current_menu_zoom_layer));
            Run("click Wedge(Clone)", "frames 150");
            Assert.Equal((1, 1), (Create_Main_Menu.menu_type, Create_Main_Menu.current_menu_zoom_layer));
        }
        Assert.Contains("quit the game?", Run("back", "frames 60", "show"));
        Run("click Button(Clone) 4"); // yes (the create wedge's tutorial question is still open under it)
        Assert.True(Engine.QuitRequested);
        NoErrors();
    }

    [Fact]
    public void A_locked_world_is_bought_with_coins_and_without_enough_the_store_opens()
    {
        ToMenu();
        Save.AddCoins(RemoteVariables.UNLOCK_WORLD_COSTS[1]);
        OpenWedge(0);
        Run("drag 800 1200 300 1200", "frames 120", "click Unlock World(Clone)", "frames 60", "click Button(Clone) 2", "frames 200");
        Assert.Equal(1, PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[1]));
        Assert.Equal(0, Save.GetCurrencyCollected());
        Assert.Equal(2, HostGame.Find("Level(Clone) 2").GetComponent<Button_Controller_Play>() != null ? 2 : 0);
        Run("drag 800 1200 300 1200", "frames 120", "click Unlock World(Clone)", "frames 60", "click Button(Clone) 2", "frames 200");
        Assert.Equal(0, PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[2]));
        Assert.Contains("UNLOCK_not_enough_coins", log.ToString());
        Assert.Equal(4, Create_Main_Menu.menu_type);
        NoErrors();
    }

    [Fact]
    public void A_bought_solution_plays_the_level_to_its_end()
    {
        ToMenu(2);
        Save.AddCoins(RemoteVariables.SOLUTIONS_COST);
        OpenWedge(0);
        // level 3 has a recorded solution: pause, the taps solution, pay in coins, then the start tap
        Run("click Level(Clone) 3", "frames 150", "tap", "frames 30", "click Pause Button", "frames 60", "click Button(Clone) 4", "frames 60",
            "click Button(Clone)", "frames 60", "tap");
        Assert.True(Solution_Manager.solution_playback_time); // the taps and time solutions are the same
        Assert.Equal(0, Save.GetCurrencyCollected());
        Run("frames 1200");
        Assert.True(GameManager.level_complete);
        Assert.Contains("solution complete!", Run("frames 300", "show"));
        NoErrors();
    }

    [Fact]
    public void A_level_started_twice_is_skipped_for_coins()
    {
        ToMenu();
        OpenWedge(0);
        Run("click Level(Clone)", "frames 150", "tap", "frames 30", "click Pause Button", "frames 60", "click Button(Clone) 2", "frames 120");
        Save.AddCoins(RemoteVariables.SKIP_LEVEL_COST);
        int coins = Save.GetCurrencyCollected();
        Run("click Skip Level Button", "frames 60", "click Button(Clone) 2", "frames 300");
        Assert.True(Save.GetEntryFromWorldAndLevel(0, 0).completed);
        Assert.Equal(coins - RemoteVariables.SKIP_LEVEL_COST, Save.GetCurrencyCollected());
        Assert.Equal(1, Save.currentLvlIndex);
        NoErrors();
    }

    [Fact]
    public void The_daily_challenge_is_played_and_its_streak_reward_paid()
    {
        ToMenu();
        PlayerPrefs.SetInt("stats_num_dailys_in_a_row", 5);
        OpenWedge(7);
        Run("click Wedge(Clone) 8", "frames 200");
        Assert.True(DAILY_challenges.daily_challenge_gamemode);
        Assert.Equal(DateTime.Now.Day - 1, Save.current_daily_level);
        Run("tap", "frames 600");
        Assert.Equal(1, SaveDataManager.DAILY_challenge_complete);
        Assert.Equal(6, SaveDataManager.STATS_num_dailys_in_a_row);
        int coins = Save.GetCurrencyCollected();
        Run("frames 400", "click Daily Reward(Clone)", "frames 30");
        Assert.Equal(coins + RemoteVariables.DAILY_WIN_COIN_REWARD, Save.GetCurrencyCollected());
        Assert.Equal((2, 0), (SaveDataManager.DAILY_challenge_complete, SaveDataManager.STATS_num_dailys_in_a_row));
        NoErrors();
    }

    [Fact]
    public void Achievements_count_while_playing_show_in_their_grid_and_pay_once()
    {
        ToMenu();
        Save.AddCoins(GlobalSettings.easy_coins_target);
        PlayLevel(1);
        Run("frames 900", "click Button(Clone)", "frames 200"); // the results, then back to the menu
        Assert.Equal(9, SaveDataManager.STATS_num_jumps_total);
        Assert.Equal(9, ACHIEVEMENTS.achievements_easy_current_[0]);
        File.WriteAllText("/tmp/wheel/ach.out", Run("show"));
        int coins = Save.GetCurrencyCollected();
        Assert.Contains("collector", Run("show"));
        Run("frames 60", "click Pop Up Fade(Clone)", "frames 60");
        Assert.Equal(coins + RemoteVariables.ACHIEVEMENT_COIN_REWARD_1, Save.GetCurrencyCollected());
        Assert.False(ACHIEVEMENTS.Instance.check_achievements());
        Run("click Wedge(Clone)", "frames 150");
        OpenWedge(4);
        Assert.Contains("Achievement Title: collector", Run("show"));
        NoErrors();
    }

    [Fact]
    public void Settings_mute_rate_contact_privacy_and_the_live_event_code()
    {
        ToMenu();
        OpenWedge(3);
        float volume;
        AudioMixer mixer = AUDIO_master_volume_controller.Instance.mixer_master;
        Run("click Setting(Clone)", "frames 200");
        Assert.True(mixer.GetFloat("master_vol", out volume) && volume == -70);
        Run("click Setting(Clone)", "frames 200");
        Assert.True(mixer.GetFloat("master_vol", out volume) && volume == 0);
        Run("click Setting(Clone) 2", "click Setting(Clone) 3", "click Setting(Clone) 7");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.game", log.ToString());
        Assert.Contains("OpenURL: mailto:contact@mail.example?subject=OCO&body=", log.ToString());
        Assert.Contains("OpenURL: https://www.iubenda.com/privacy-policy/", log.ToString());
        Assert.Equal(1, SaveDataManager.STATS_num_rate_button_pressed);
        RemoteVariables.EVENT_ACTIVE = true; // the remote settings announce a live event
        Run("click Setting(Clone) 8", "frames 60", "type NameInput(Clone) " + RemoteVariables.EVENT_CODE, "click Button(Clone) 2", "frames 60");
        Assert.True(LIVE_EVENTS.live_event_mode_active);
        NoErrors();
    }

    [Fact]
    public void Tutorials_and_the_prompts_between_levels()
    {
        ToMenu(2);
        OpenWedge(0);
        string s = Run("click Level(Clone) 3", "frames 400", "show");
        s += "\n===TAP\n" + Run("tap", "frames 30", "show");
        s += "\n===RETRY\n" + Run("click Pause Button", "frames 60", "click Button(Clone) 2", "frames 120", "click Pause Button", "frames 60", "click Button(Clone) 2", "frames 120", "show");
        File.WriteAllText("/tmp/wheel/tut.out", s);
    }

    [Fact]
    public void World_complete_and_likes()
    {
        ToMenu(14);
        OpenWedge(0);
        string s = Run("show");
        File.WriteAllText("/tmp/wheel/wc.out", s);
    }

    [Fact]
    public void Scratch()
    {
        try { Tutorials_and_the_prompts_between_levels(); }
        finally { File.WriteAllText("/tmp/wheel/scratch.out", log.ToString()); }
    }
}
