/*
 * Each test opens the main menu scene, clicks through world select, level select, shop, settings,
 * online, profile and editor screens. It then checks the results through three things: the shown
 * text dump, which scenes have root objects loaded, and the screen manager's active screen. It
 * also checks the save, settings and network state those screens change. ToWorldSelect and
 * PlayToResults chain the host commands the tests share. Buttons and Collect find buttons by name
 * for direct invocation and counting.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The screen-stack menus, driven from their first scene ("Main Menu") with the host's commands.
public class ScreenStackTests : GameTest
{
    /// <summary>
    /// Waits 30 frames for the menu to settle, then 60 after Play, and returns the world select
    /// dump.
    /// </summary>
    string ToWorldSelect()
    {
        HostGame.Start(Scenes.MAIN_MENU_SCREEN);
        return Run("frames 30", "click Play", "frames 60", "show");
    }

    /// <summary>
    /// Thirty taps 40 frames apart, then 300 frames, long enough for a level to end and its results
    /// to show.
    /// </summary>
    string PlayToResults()
    {
        for (int i = 0; i < 30; i++)
            Run("tap", "frames 40");
        return Run("frames 300", "show");
    }

    /// <summary>
    /// A scene counts as loaded while any root object belongs to it, so additive loads and unloads
    /// are checked through Engine.Roots.
    /// </summary>
    static bool Loaded(string scene)
    {
        return Engine.Roots().Exists(go => go.scene.name == scene);
    }

    // The active buttons with that name, in hierarchy order.
    static List<Button> Buttons(string name)
    {
        List<Button> found = new List<Button>();
        foreach (GameObject root in Engine.Roots())
            Collect(root.transform, name, found);
        return found;
    }

    /// <summary>
    /// Depth-first with the parent before its children, so the list follows transform order; an
    /// inactive object cuts off its whole subtree.
    /// </summary>
    static void Collect(Transform t, string name, List<Button> found)
    {
        if (!t.gameObject.activeInHierarchy)
            return;
        if (t.name == name && t.GetComponent<Button>() != null)
            found.Add(t.GetComponent<Button>());
        foreach (Transform child in t)
            Collect(child, name, found);
    }

    [Fact]
    public void The_main_menu_opens_world_select_with_the_first_world_open_and_the_others_locked()
    {
        HostGame.Start(Scenes.MAIN_MENU_SCREEN);
        Run("frames 30");
        // The expected colour is the Default background tint tag with the scene's opacity applied
        // as alpha.
        Color tint = ResourcesSingleton<ColorManager>.Instance.GetColorFromTag("Background Tint Default");
        tint.a = 0.6f;  // the scene's opacity level
        Assert.Equal(tint.ToString(), Engine.Roots().Find(go => go.name == "UI Background").transform.GetChild(0).GetComponent<Image>().color.ToString());  // faded in as the background woke
        string screen = Run("click Play", "frames 60", "show");
        Assert.Contains("[Open World]", screen);
        Assert.Contains("World Progress: 0/15", screen);
        Assert.Contains("Locked World Number: 2", screen);
        Assert.True(Loaded("UI Background"));
        // The Play button is gone once world select has replaced the main menu.
        Assert.False(HostGame.Find("Play") != null);
    }

    [Fact]
    public void The_chosen_level_plays_to_its_results_and_back_returns_to_level_select_with_the_next_level_open()
    {
        ToWorldSelect();
        // A floor of 3 opens the first three level buttons, so the third one can be clicked.
        LevelSelectManager.MINIMUM_LEVEL_UNLOCK_VALUE = 3;
        try
        {
            Run("click Open World", "frames 60");
            // The third active button, which becomes level index 2 in the save.
            Buttons("Level(Clone)")[2].onClick.Invoke();
            Run("frames 150");
        }
        finally { LevelSelectManager.MINIMUM_LEVEL_UNLOCK_VALUE = 0; }
        SaveDataManager save = ResourcesSingleton<SaveDataManager>.Instance;
        Assert.Equal(2, save.currentLvlIndex);
        // The game scene replaces the UI background while a level plays.
        Assert.False(Loaded("UI Background"));
        Assert.Contains("complete!", PlayToResults());
        string screen = Run("click Back", "frames 120", "show");
        Assert.False(Loaded(Scenes.GAME_SCENE));
        Assert.True(Loaded("UI Background"));
        Assert.IsType<LevelSelectManager>(Singleton<ScreenStackManager>.Instance.GetActiveScreen());
        Assert.True(save.GetEntryFromWorldAndLevel(0, 2).completed);
        Assert.Equal(3, Buttons("Level(Clone)").Count); // the first, the one played and the one after it
    }

    [Fact]
    public void Back_removes_the_level_select_screen_and_shows_world_select_again()
    {
        ToWorldSelect();
        Run("click Open World", "frames 60");
        string screen = Run("click Back", "frames 60", "show");
        Assert.False(Loaded("Level Select"));
        Assert.Contains("[Open World]", screen);
        Assert.IsType<WorldSelectManager>(Singleton<ScreenStackManager>.Instance.GetActiveScreen());
    }

    [Fact]
    public void The_shop_adds_the_coins_bought_to_the_save()
    {
        ToWorldSelect();
        int before = ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected();
        // "show" runs before the purchase, so the dump is the shop screen; two frames let the 500
        // coins reach the save.
        string screen = Run("click Shop", "frames 60", "show", "click Coins 500", "frames 2");
        Assert.Contains("Shop Title: Shop", screen);
        Assert.Equal(before + 500, ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected());
    }

    [Fact]
    public void Settings_opens_the_public_screen_for_players_and_for_admins_the_developer_screen_whose_level_floor_opens_levels()
    {
        ToWorldSelect();
        string screen = Run("click Settings", "frames 60", "show");
        Assert.Contains("Settings Title: Settings", screen);
        // Players get the public settings without the developer minimum fields.
        Assert.DoesNotContain("Minimum World", screen);
        // The footer's own entry shows that the footer switched with the screen.
        Assert.Contains("[Settings]", screen); // the footer followed the screen
        GlobalSettings.IS_ADMIN = true;
        try
        {
            // Back and Settings again pick up the admin flag; two Level Up presses raise the
            // minimum level from 0 to 2.
            screen = Run("click Back", "frames 60", "click Settings", "frames 60", "click Level Up", "click Level Up", "show");
            Assert.Contains("Settings Title: Developer Settings", screen);
            Assert.Contains("Minimum Level: 2", screen);
            Run("click Back", "frames 60", "click Open World", "frames 60");
            // With a floor of 2, exactly two level buttons are open in the first world.
            Assert.Equal(2, Buttons("Level(Clone)").Count);
        }
        finally { GlobalSettings.IS_ADMIN = false; LevelSelectManager.MINIMUM_LEVEL_UNLOCK_VALUE = 0; }
    }

    [Fact]
    public void The_developer_settings_switch_a_track_off_and_reset_data_clears_the_save()
    {
        ToWorldSelect();
        SaveDataManager save = ResourcesSingleton<SaveDataManager>.Instance;
        save.AddCoins(50);
        save.GetEntryFromWorldAndLevel(0, 0).completed = true;
        GlobalSettings.IS_ADMIN = true; // a development build
        Assert.Contains("Kick State: Off", Run("click Settings", "frames 60", "click Kick", "show"));
        // The Kick toggle turns a default-on preference off and stores false.
        Assert.False(PlayerPrefsX.GetBool("KICK_DRUM_ENABLED", true));
        // Reset Data clears coins, level completion and the stored preference key together.
        Run("click Reset Data");
        Assert.Equal(0, save.GetCurrencyCollected());
        Assert.False(save.GetEntryFromWorldAndLevel(0, 0).completed);
        Assert.False(PlayerPrefs.HasKey("KICK_DRUM_ENABLED"));
    }

    [Fact]
    public void Online_logs_in_and_turns_the_background_to_online_mode_and_back()
    {
        ToWorldSelect();
        string screen = Run("click Online", "frames 60", "show");
        Assert.Contains("Online Title: Online", screen);
        Assert.True(UILevelGeneration.IS_IN_ONLINE_MODE);
        Run("click Back", "frames 60");
        // Leaving the online screen turns the background's online mode back off.
        Assert.False(UILevelGeneration.IS_IN_ONLINE_MODE);
    }

    [Fact]
    public void The_editor_screen_opens_the_twelve_load_slots_and_goes_back()
    {
        ToWorldSelect();
        Run("click Editor", "frames 60");
        Assert.True(Loaded("Level Editor"));
        Assert.False(Loaded("UI Background"));
        string screen = Run("click Load", "frames 5", "show");
        Assert.Equal(12, Buttons("Slot(Clone)").Count);
        Assert.Contains("Slot Name: Empty", screen);
        // The first Back closes the load panel, the second leaves the editor.
        Run("click Back", "frames 5", "click Back", "frames 60");
        Assert.False(Loaded("Level Editor"));
        Assert.True(Loaded("UI Background"));
        Assert.Contains("[Open World]", Run("show"));
    }
    [Fact]
    public void The_editor_screen_saves_a_level_under_a_typed_name_and_its_play_tests_the_level_being_edited()
    {
        ToWorldSelect();
        // The tap at 540, 700 places a cell, which is why the saved array holds a 1. The name goes
        // to the first slot, slot 0.
        Run("click Editor", "frames 60", "tap 540 700", "click Save", "frames 5", "click Slot(Clone)",
            "type Level Name Input My First Ring", "click Use Name", "frames 5");
        Assert.Equal("My First Ring", ResourcesSingleton<SaveDataManager>.Instance.LoadUserLevelFromSlot(0).levelName);
        int[] level = SceneSingleton<LevelEditorLevelGenerator>.Instance.SaveLevelToArray();
        Assert.Contains(1, level);
        Run("click Test Level", "frames 120");
        Assert.True(Loaded(Scenes.GAME_SCENE));
        // The game scene's generator receives exactly the array the editor produced.
        Assert.Equal(level, SceneSingleton<LevelGenerator>.Instance.LoadArrayFromEditor());
        Assert.True(Solution_Manager.solution_recording);
    }

    [Fact]
    public void Profile_registers_a_new_player_through_the_pop_up_and_later_logs_the_account_in()
    {
        ToWorldSelect();
        string screen = Run("click Profile", "frames 60", "type NameInput(Clone) alice", "click Button(Clone) 2", "frames 120", "show");
        Assert.Contains("Player Name: alice", screen);
        Run("click Back", "frames 60");
        Assert.Contains("Player Name: alice", Run("click Profile", "frames 120", "show"));
        Assert.IsType<ProfileScreen>(Singleton<ScreenStackManager>.Instance.GetActiveScreen());
        Assert.Contains("Authorising Player", log.ToString());
        // Splitting on the marker gives one more piece than it has occurrences, so subtracting 1
        // leaves the count, here 2.
        Assert.Equal(2, log.ToString().Split("NETWORK STUFF COMPLETED").Length - 1);  // the registration, then one sign-in
    }

    [Fact]
    public void Shared_levels_lists_the_uploads_and_loads_the_chosen_one_into_the_editor()
    {
        ToWorldSelect();
        // Logged in, the player uploads from a level's results (the upload sends the best taps and time shown there).
        Run("click Online", "frames 60", "click Back", "frames 60", "click Open World", "frames 60", "click Level(Clone)", "frames 150");
        PlayToResults();
        // Each array marks a different cell with a different value, so the loaded level shows
        // which upload was chosen.
        int[] first = new int[1500], second = new int[1500];
        first[64] = 1;
        second[70] = 2;
        // First is uploaded before Second, with 30 frames for each upload to finish.
        foreach ((string name, int[] level) in new[] { ("First", first), ("Second", second) })
        {
            SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.UPLOAD, null, null, name, level);
            Run("frames 30");
        }
        string screen = Run("click Back", "frames 60", "click Back", "frames 60", "click Editor", "frames 60", "click Download", "frames 30", "show");
        Assert.Equal(2, Buttons("Shared Level(Clone)").Count);
        Assert.Contains("Shared Level Name: Second", screen); // the newest first
        // Newest first puts First on the second button.
        Run("click Shared Level(Clone) 2", "frames 30");
        Assert.False(Loaded("Shared Levels"));
        // The editor now holds First's array, cell 64 set to 1.
        Assert.Equal(first, SceneSingleton<LevelEditorLevelGenerator>.Instance.SaveLevelToArray());
    }
}
