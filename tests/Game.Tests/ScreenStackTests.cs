using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The screen-stack menus, driven from their first scene ("Main Menu") with the host's commands.
public class ScreenStackTests : GameTest
{
    string ToWorldSelect()
    {
        HostGame.Start(Scenes.MAIN_MENU_SCREEN);
        return Run("frames 30", "click Play", "frames 60", "show");
    }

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
        string screen = ToWorldSelect();
        Assert.Contains("[Open World]", screen);
        Assert.Contains("World Progress: 0/15", screen);
        Assert.Contains("Locked World Number: 2", screen);
        Assert.True(Loaded("UI Background"));
        Assert.False(HostGame.Find("Play") != null);
    }

    [Fact]
    public void Choosing_a_level_plays_that_level_in_the_game_scene()
    {
        ToWorldSelect();
        LevelSelectManager.MINIMUM_LEVEL_UNLOCK_VALUE = 3;
        try
        {
            Run("click Open World", "frames 60");
            Assert.True(Loaded("Level Select"));
            Buttons("Level(Clone)")[2].onClick.Invoke();
            Run("frames 60");
        }
        finally { LevelSelectManager.MINIMUM_LEVEL_UNLOCK_VALUE = 0; }
        Assert.True(Loaded(Scenes.GAME_SCENE));
        Assert.False(Loaded("UI Background"));
        Assert.Equal(2, ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex);
        Assert.Equal(GameManager.GAMEMODE.OFFLINE, GameManager.GAME_MODE);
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
        string screen = Run("click Shop", "frames 60", "show", "click Coins 500", "frames 2");
        Assert.Contains("Shop Title: Shop", screen);
        Assert.Equal(before + 500, ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected());
    }

    [Fact]
    public void Settings_opens_the_public_screen_for_players()
    {
        ToWorldSelect();
        string screen = Run("click Settings", "frames 60", "show");
        Assert.Contains("Settings Title: Settings", screen);
        Assert.DoesNotContain("Minimum World", screen);
        Assert.Contains("[Settings]", screen); // the footer followed the screen
    }

    [Fact]
    public void Online_logs_in_and_turns_the_background_to_online_mode_and_back()
    {
        ToWorldSelect();
        string screen = Run("click Online", "frames 30", "click Online", "frames 60", "show");
        Assert.Contains("Online Title: Online", screen);
        Assert.True(UILevelGeneration.IS_IN_ONLINE_MODE);
        Run("click Back", "frames 60");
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
        Run("click Back", "frames 5", "click Back", "frames 60");
        Assert.False(Loaded("Level Editor"));
        Assert.True(Loaded("UI Background"));
        Assert.Contains("[Open World]", Run("show"));
    }
}
