/*
 * Plays the wheel menu and the game scene it opens with the host's text commands, then checks save
 * entries, static game state, PlayerPrefs and the shared log. ToMenu, OpenWedge and PlayLevel
 * chain together: a test starts at the title wheel, turns to a wedge and opens it, and plays
 * levels of world 1 from the play wedge. A wedge's click index is its number plus one. Shown and
 * Playing walk every root's hierarchy to find active objects by name or with a playing
 * AudioSource. Many tests end with NoErrors, which fails if any error line was logged.
 */
using System;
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
        // Entries are marked after Start, while the title still waits for its tap; ToMenu(2) marks
        // levels 1 and 2 of world 1 (indices 0 and 1).
        HostGame.Start(Scenes.FIRST_SCENE);
        for (int i = 0; i < completed; i++)
            Save.GetEntryFromWorldAndLevel(0, i).completed = true;
        return Run("frames 60", "tap 540 960", "frames 120");
    }

    // Turns the wheel to wedge (0-7) and opens it (friends, once connected, opens on its first click).
    void OpenWedge(int wedge)
    {
        // Clicks are 1-based, so wedge 0 is "Wedge(Clone) 1". A turning click is skipped when the
        // wheel already points at the wedge, or for wedge 5 once first_time_connected_to_GS is
        // set. For example, OpenWedge(2) from index 0 clicks "Wedge(Clone) 3" twice.
        if (Create_Main_Menu.index_to_rotate_to != wedge && !(wedge == 5 && SaveDataManager.first_time_connected_to_GS))
            Run("click Wedge(Clone) " + (wedge + 1), "frames 60");
        Run("click Wedge(Clone) " + (wedge + 1), "frames 150");
    }

    // Plays level N of world 1 from the play wedge: the start tap, then a tap every 40 frames until it is complete.
    void PlayLevel(int n)
    {
        OpenWedge(0);
        Run("click Level(Clone) " + n, "frames 150");
        // Stops as soon as level_complete is set and after at most 30 taps, so a level that never
        // completes ends the loop instead of hanging the test.
        for (int i = 0; i < 30 && !GameManager.level_complete; i++)
            Run("tap", "frames 40");
    }

    // Whether an active object of that name is on screen.
    static bool Shown(string name)
    {
        // Searches each root depth-first and stops at the first active match.
        return Engine.Roots().Exists(root => Shown(root.transform, name));
    }

    static bool Shown(Transform t, string name)
    {
        // An inactive object hides its whole subtree, so its children are not searched.
        if (!t.gameObject.activeInHierarchy)
            return false;
        if (t.name == name)
            return true;
        foreach (Transform child in t)
            if (Shown(child, name))
                return true;
        return false;
    }

    void NoErrors()
    {
        Assert.DoesNotContain("[Error]", log.ToString());
    }

    [Fact]
    public void Every_wedge_opens_its_menu_and_goes_back_the_drag_turns_the_wheel_and_back_asks_to_quit()
    {
        ToMenu();
        // A leftward drag turns the wheel to the explore wedge, and back on the title wheel asks
        // to quit.
        Assert.Contains("Paddle Title(Clone): explore", Run("drag 800 1200 300 1200", "frames 120", "show"));
        Assert.Contains("quit the game?", Run("back", "frames 60", "show"));
        Run("click Button(Clone)", "frames 60"); // no
        Assert.DoesNotContain("quit the game?", Run("show"));
        // Wedges 0 to 6 each open at zoom layer 2 with menu_type wedge + 2 (wedge 3 gives (5, 2));
        // clicking the unnumbered Wedge(Clone) goes back to type 1 on layer 1.
        for (int wedge = 0; wedge < 7; wedge++)
        {
            OpenWedge(wedge);
            Assert.Equal((wedge + 2, 2), (Create_Main_Menu.menu_type, Create_Main_Menu.current_menu_zoom_layer));
            Run("click Wedge(Clone)", "frames 150");
            Assert.Equal((1, 1), (Create_Main_Menu.menu_type, Create_Main_Menu.current_menu_zoom_layer));
        }
        Save.save_total_number_of_likes(5, 1); // the server's count, as its player data brings it
        OpenWedge(2);
        Assert.Equal("5", Likes_UI.Instance.likes_text.text); // the store shows the new likes
        Run("back", "frames 60", "click Button(Clone) 3"); // yes, under the create intro and the new likes question
        Assert.True(Engine.QuitRequested);
        NoErrors();
    }

    [Fact]
    public void A_locked_world_is_bought_with_coins_and_without_enough_the_store_opens()
    {
        ToMenu();
        // Exactly the price of world 2 (index 1), so buying it leaves 0 coins and the next unlock
        // cannot be paid.
        Save.AddCoins(RemoteVariables.UNLOCK_WORLD_COSTS[1]);
        OpenWedge(0);
        Run("drag 800 1200 300 1200", "frames 120", "click Unlock World(Clone)", "frames 60", "click Button(Clone) 2", "frames 200");
        Assert.Equal(1, PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[1]));
        Assert.Equal(0, Save.GetCurrencyCollected());
        Assert.NotNull(HostGame.Find("Level(Clone) 2")); // world 2's first level
        // The same drag and unlock, this time on world 3 with no coins left.
        Run("drag 800 1200 300 1200", "frames 120", "click Unlock World(Clone)", "frames 60", "click Button(Clone) 2", "frames 200");
        Assert.Equal(0, PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[2]));
        Assert.Contains("UNLOCK_not_enough_coins", log.ToString());
        // menu_type 4 is the store wedge's type (wedge 2 + 2), opened because coins are missing.
        Assert.Equal(4, Create_Main_Menu.menu_type);
        NoErrors();
    }

    [Fact]
    public void A_bought_solution_plays_the_level_to_its_end()
    {
        ToMenu(2);
        // Exactly the solution's cost, so paying for it leaves 0 coins.
        Save.AddCoins(RemoteVariables.SOLUTIONS_COST);
        OpenWedge(0);
        // level 3 has a recorded solution: pause, the taps solution, pay in coins, then the start tap
        Run("click Level(Clone) 3", "frames 150", "tap", "frames 30", "click Pause Button", "frames 60", "click Button(Clone) 4", "frames 60",
            "click Button(Clone)", "frames 60", "tap");
        Assert.True(Solution_Manager.solution_playback_time); // the taps and time solutions are the same
        Assert.Equal(0, Save.GetCurrencyCollected());
        // 1200 frames give the recorded playback time to reach the end of the level.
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
        // Started once and then retried from the pause menu, so the skip button shows on the
        // second start.
        Run("click Level(Clone)", "frames 150", "tap", "frames 30", "click Pause Button", "frames 60", "click Button(Clone) 2", "frames 120");
        Save.AddCoins(RemoteVariables.SKIP_LEVEL_COST);
        int coins = Save.GetCurrencyCollected();
        Run("click Skip Level Button", "frames 60", "click Button(Clone) 2", "frames 300");
        Assert.True(Save.GetEntryFromWorldAndLevel(0, 0).completed);
        Assert.Equal(coins - RemoteVariables.SKIP_LEVEL_COST, Save.GetCurrencyCollected());
        // currentLvlIndex 1 is the level after the skipped first one.
        Assert.Equal(1, Save.currentLvlIndex);
        NoErrors();
    }

    [Fact]
    public void The_daily_challenge_is_played_and_its_streak_reward_paid()
    {
        ToMenu();
        // A streak of 5 before today's daily, which the completed daily raises to 6.
        PlayerPrefs.SetInt("stats_num_dailys_in_a_row", 5);
        Run("click Wedge(Clone) 8", "frames 60", "click Wedge(Clone) 8"); // turn to the daily wedge, then start it
        Assert.True(DAILY_challenges.daily_challenge_gamemode);
        // current_daily_level is the day of the month less one, for example 0 on the 1st.
        Assert.Equal(DateTime.Now.Day - 1, Save.current_daily_level);
        // The text is refreshed after the swap, so the shown goal matches the new level.
        Save.set_daily_world_and_level(0, 0, Save.current_daily_challenge_option); // the first day's level: one tap wins it
        DAILY_challenges.Instance.set_daily_text();
        Run("frames 200", "tap", "frames 600");
        Assert.Equal(1, SaveDataManager.DAILY_challenge_complete);
        Assert.Equal(6, SaveDataManager.STATS_num_dailys_in_a_row);
        int coins = Save.GetCurrencyCollected();
        Run("frames 400", "click Daily Reward(Clone)", "frames 30", "click Daily Reward(Clone)", "frames 30");
        Assert.Equal(coins + RemoteVariables.DAILY_WIN_COIN_REWARD, Save.GetCurrencyCollected()); // paid once, however often tapped
        // Collecting the reward moves the completion flag from 1 to 2 and zeroes the in-a-row
        // count.
        Assert.Equal((2, 0), (SaveDataManager.DAILY_challenge_complete, SaveDataManager.STATS_num_dailys_in_a_row));
        Assert.Equal(1, SaveDataManager.STATS_num_dailys_in_a_row_TOTAL); // the total of dailies is kept
        NoErrors();
    }

    [Fact]
    public void Achievements_count_while_playing_show_in_their_grid_and_pay_once()
    {
        ToMenu();
        // Coins reach the easy coin target, so a coin achievement is due once the level ends.
        Save.AddCoins(GlobalSettings.easy_coins_target);
        PlayLevel(1);
        Run("frames 900", "click Button(Clone)", "frames 200"); // the results, then back to the menu
        // Level 1 took nine jumps, counted both in the stats and in the first easy achievement's
        // progress.
        Assert.Equal(9, SaveDataManager.STATS_num_jumps_total);
        Assert.Equal(9, ACHIEVEMENTS.achievements_easy_current_[0]);
        int coins = Save.GetCurrencyCollected();
        Assert.Contains("collector", Run("show"));
        // Tapping the pop-up pays the reward, and check_achievements then returns false because
        // nothing is left to pay.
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
        // the game's remote settings announce a live event
        System.IO.File.WriteAllText(System.IO.Path.Combine(dataPath, "remote_settings.json"), "{\"event_active\": true, \"event_code\": \"RING24\"}");
        ToMenu();
        OpenWedge(3);
        float volume;
        AudioMixer mixer = AUDIO_master_volume_controller.Instance.mixer_master;
        Run("click Setting(Clone)", "frames 200");
        // The first toggle mutes by setting master_vol to -70, and the second sets it back to 0.
        Assert.True(mixer.GetFloat("master_vol", out volume) && volume == -70);
        Run("click Setting(Clone)", "frames 200");
        Assert.True(mixer.GetFloat("master_vol", out volume) && volume == 0);
        // Settings 2, 3 and 7 each log an OpenURL line: the store page, the contact mail and the
        // privacy page; the rate button is also counted once.
        Run("click Setting(Clone) 2", "click Setting(Clone) 3", "click Setting(Clone) 7");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.game", log.ToString());
        Assert.Contains("OpenURL: mailto:contact@mail.example?subject=", log.ToString());
        Assert.Contains("OpenURL: https://www.iubenda.com/privacy-policy/", log.ToString());
        Assert.Equal(1, SaveDataManager.STATS_num_rate_button_pressed);
        // A code that differs from the event's leaves event mode off, and the matching code then
        // turns it on.
        Run("click Setting(Clone) 8", "frames 60", "type NameInput(Clone) RING25", "click Button(Clone) 2", "frames 60");
        Assert.Contains("incorrect code", Run("show"));
        Assert.False(LIVE_EVENTS.live_event_mode_active);
        Run("type NameInput(Clone) RING24", "click Button(Clone) 2", "frames 60");
        Assert.True(LIVE_EVENTS.live_event_mode_active);
        NoErrors();
    }

    [Fact]
    public void A_new_player_is_shown_where_to_tap_and_offered_the_solution_on_the_fourth_start()
    {
        ToMenu(2);
        OpenWedge(0);
        Run("click Level(Clone) 3", "frames 400");
        // After 400 frames without a tap the tap hint shows, and the first tap hides it.
        Assert.True(Shown("Tap Icon(Clone)"));
        Run("tap", "frames 30");
        Assert.False(Shown("Tap Icon(Clone)"));
        // Three retries make four starts, which bring up the solution offer and the skip button.
        for (int i = 0; i < 3; i++)
            Run("click Pause Button", "frames 60", "click Button(Clone) 2", "frames 120"); // retry
        Assert.Contains("unlock the taps solution?", Run("show"));
        Assert.True(Shown("Skip Level Button"));
        // yes: the hint points at the pause menu, whose taps solution now plays for free
        Run("click Button(Clone) 2", "frames 120", "click Pause Button", "frames 60", "click Button(Clone) 4", "frames 60", "tap");
        Assert.True(Solution_Manager.solution_playback_time); // the taps and time solutions are the same
        Assert.True(Save.GetEntryFromWorldAndLevel(0, 2).tapsSolution);
        Assert.Equal(1, SaveDataManager.STATS_num_solutions_unlocked);
        NoErrors();
    }

    [Fact]
    public void The_last_level_of_a_world_pays_the_world_reward_between_levels()
    {
        // Marks the first 14 entries completed before "Level(Clone) 15" is played.
        ToMenu(14);
        PlayLevel(15);
        Assert.Contains("world complete!", Run("frames 900", "click Next Level(Clone)", "frames 200", "show"));
        int coins = Save.GetCurrencyCollected();
        // Tapping the pop-up pays WORLD_COMPLETE_REWARD once.
        Run("click Pop Up Fade(Clone)", "frames 60");
        Assert.Equal(coins + RemoteVariables.WORLD_COMPLETE_REWARD, Save.GetCurrencyCollected());
        NoErrors();
    }

    // The active objects with a playing AudioSource.
    static int Playing()
    {
        // Counts rather than only detecting, adding one for each active object whose AudioSource
        // is playing.
        int n = 0;
        foreach (GameObject root in Engine.Roots())
            n += Playing(root.transform);
        return n;
    }

    static int Playing(Transform t)
    {
        // Unlike Shown, the walk goes on below inactive objects; they add nothing because their
        // children are inactive in the hierarchy too.
        int n = t.gameObject.activeInHierarchy && t.GetComponent<AudioSource>() != null && t.GetComponent<AudioSource>().isPlaying ? 1 : 0;
        foreach (Transform child in t)
            n += Playing(child);
        return n;
    }

    [Fact]
    public void Menu_music_and_the_level_sequencers_play_on_the_audio_clock()
    {
        ToMenu();
        PlayLevel(1);
        Assert.True(Playing() > 0);
        Assert.True(GameManager.level_complete);
        NoErrors();
    }

    [Fact]
    public void A_note_due_as_the_game_pauses_plays_on_resume()
    {
        ToMenu();
        OpenWedge(0);
        Run("click Level(Clone)", "frames 150");
        for (int i = 0; i < 4; i++)
            Run("tap", "frames 40"); // a note of the level's music is due as the pause comes
        Run("click Pause Button", "frames 60", "click Button(Clone) 3"); // resume
        // Steps one frame at a time until timeScale is no longer 0, the paused state.
        while (Time.timeScale == 0)
            Run("frames 1");
        Assert.True(Playing() > 0);
    }

    [Fact]
    public void Slow_frames_in_the_first_levels_lower_the_graphics_quality()
    {
        ToMenu();
        OpenWedge(0);
        Run("click Level(Clone)", "frames 150");
        // Each frame covers twice the game time, so the first levels run slowly; after 700 frames
        // the quality is 0, both applied and saved.
        Time.timeScale = 2; // 30 frames a second
        Run("frames 700");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(0, PlayerPrefs.GetInt("setup_quality_setting"));
    }

    [Fact]
    public void Each_locked_world_shows_its_price_and_the_themed_worlds_wait_for_worlds_2_to_6()
    {
        ToMenu();
        OpenWedge(0);
        string menu = Run("show");
        // Each price is searched for from the previous match, so the prices must appear in world
        // order for worlds 2 to 9.
        int at = 0;
        for (int world = 1; world < 9; world++)
        {
            at = menu.IndexOf("Text(Clone): " + RemoteVariables.UNLOCK_WORLD_COSTS[world], at);
            Assert.True(at > 0, "price of world " + (world + 1));
        }
        // Unlocking worlds 2 to 5 leaves the themes locked; world 6 (index 5) then unlocks them.
        for (int world = 1; world < 5; world++)
            Save.unlock_world_saved_data(world);
        themed_world_unlock_process.Instance.check_to_unlock_themed_worlds(1);
        Assert.False(Create_Main_Menu.themes_unlocked);
        Save.unlock_world_saved_data(5);
        themed_world_unlock_process.Instance.check_to_unlock_themed_worlds(1);
        Assert.True(Create_Main_Menu.themes_unlocked);
    }

    [Fact]
    public void The_daily_goal_types_set_their_targets_and_going_over_the_taps_fails()
    {
        ToMenu();
        DAILY_challenges daily = DAILY_challenges.Instance;
        DAILY_challenges.perfect_taps = 4;
        DAILY_challenges.perfect_time = 500;
        daily.target_coins = 10;
        // Coin goals of 10 × 0.75 = 7.5 show as 8, and with target_type 2 a perfect 4 taps gives 4
        // × 1.1 = 4.4, shown as 5.
        DAILY_challenges.bits_multiplier = 2; // 0.75 of the coins
        DAILY_challenges.target_type = 2; // 1.1 times the perfect score
        DAILY_challenges.challenge_type = 1;
        Assert.Equal(string.Format(Text_Data.DAILY_complete_in_01, 5), daily.get_level_description());
        DAILY_challenges.challenge_type = 2;
        Assert.Equal(string.Format(Text_Data.DAILY_complete_in_02, "00:05:53"), daily.get_level_description());
        DAILY_challenges.challenge_type = 3;
        Assert.Equal(string.Format(Text_Data.DAILY_collect_bits_in_01, 8, "00:05:53"), daily.get_level_description());

        // today's challenge played as a taps goal of 1: the third tap fails it
        Run("click Wedge(Clone) 8", "frames 60", "click Wedge(Clone) 8", "frames 200");
        DAILY_challenges.challenge_type = 1;
        DAILY_challenges.perfect_taps = 1;
        DAILY_challenges.target_type = 1;
        // Called for its effect of setting the current goal from the new values: one tap.
        daily.get_level_description();
        bool died = false;
        // Records the player's death event, so the taps below stop once the goal fails.
        EventsManager.AddListener<OnPlayerDeath>(e => died = true);
        // The first tap starts the level, and then up to five more taps follow until the death.
        Run("tap", "frames 60");
        for (int i = 0; i < 5 && !died; i++)
            Run("tap", "frames 40");
        Assert.True(died);
        Assert.False(GameManager.level_complete);
    }

    [Fact]
    public void The_next_launch_after_midnight_resets_the_daily_and_a_missed_day_breaks_the_streak()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        // Stored as DateTime.ToBinary text two days back, so a whole day is missed between the
        // last completed daily and this launch.
        string twoDaysAgo = DateTime.Now.AddDays(-2).ToBinary().ToString();
        PlayerPrefs.SetString("last_daily_reset", twoDaysAgo);
        PlayerPrefs.SetString("date_completed", twoDaysAgo);
        PlayerPrefs.SetInt("daily_complete", 1);
        PlayerPrefs.SetInt("stats_num_dailys_in_a_row", 3);
        PlayerPrefs.Save();
        Relaunch();
        HostGame.Start(Scenes.FIRST_SCENE);
        // The relaunch clears the completion flag and the streak of 3, and it counts 0 days since
        // the reset.
        Assert.Equal((0, 0), (SaveDataManager.DAILY_challenge_complete, SaveDataManager.STATS_num_dailys_in_a_row));
        Assert.Equal(0, Save.get_days_since_last_reset());
    }

    [Fact]
    public void A_world_counts_as_perfect_only_with_all_twelve_levels()
    {
        ToMenu();
        // Eleven of world 1's twelve levels with their taps goal do not count as perfect; the
        // twelfth makes the count 1.
        for (int level = 0; level < 11; level++)
            Save.GetEntryFromWorldAndLevel(0, level).tapsComplete = true;
        ACHIEVEMENTS.Instance.check_achievements();
        Assert.Equal(0, SaveDataManager.STATS_num_worlds_completed_perfect_taps);
        Save.GetEntryFromWorldAndLevel(0, 11).tapsComplete = true;
        ACHIEVEMENTS.Instance.check_achievements();
        Assert.Equal(1, SaveDataManager.STATS_num_worlds_completed_perfect_taps);
    }
}
