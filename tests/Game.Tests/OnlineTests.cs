using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The online levels from the wheel menu: GameSparksManager and NetworkPrompt as the game joins them, answered by the
// GameSparks stand-in's server (its store lives in the test's save folder).
public class OnlineTests : GameTest
{
    // The explore wedge: the first press signs the device in, the second opens the explore pages.
    static readonly string[] Explore = { "frames 60", "tap 540 960", "frames 120", "click Wedge(Clone) 2", "frames 60", "click Wedge(Clone) 2", "frames 120" };

    // A level already on the server (uploaded on an earlier run, by another player if creator is named), then a fresh
    // start of the wheel menu.
    void SeedAndStart(string name, string creator = null)
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        Run("frames 60", "tap 540 960", "frames 120", "click Wedge(Clone)", "frames 120", "click Level(Clone)", "frames 150");  // its results send the best taps and time
        GameSparksManager gs = Singleton<GameSparksManager>.Instance;
        gs.start_GameSparks();
        Engine.Frames(3);
        if (creator != null)
        {
            gs.RegisterNewPlayer(creator, string.Empty);
            Engine.Frames(3);
            File.Delete(Path.Combine(dataPath, "playerName.txt"));
            File.Delete(Path.Combine(dataPath, "GameSparksDevice.txt"));
        }
        gs.UploadLevel(name, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Levels/level_01.txt")).Replace("\n", "").Replace("\r", ""));
        Engine.Frames(5);
        bool admin = GlobalSettings.IS_ADMIN;  // a development build stays one on the next launch
        HostGame.Quit();
        Relaunch();
        GlobalSettings.IS_ADMIN = admin;
        HostGame.Start(Scenes.FIRST_SCENE);
    }

    // The server's list in mode as the explore pages get it: level names, creators, likes, completed plays, starts, best taps.
    static string[] Listed(ONLINE_LEVEL_MODE mode)
    {
        GameSparksManager gs = Singleton<GameSparksManager>.Instance;
        gs.GetLevels(() => { }, null);
        Engine.Frames(5);
        string[] names, players, c, d; int[] likes, played, started, taps, x; float[] t;
        gs.GetDataFromDataSet(mode, out names, out players, out c, out d, out likes, out played, out started, out x, out x, out x, out x, out x, out x, out taps, out t);
        return new Array[] { names, players, likes, played, started, taps }.Select(col => string.Join(",", col.Cast<object>())).ToArray();
    }

    // A tap on a cell of the editor's ring: the editor camera looks down +z from (0, 0, -35) with a 60 degree field of view.
    static string Cell(int layer, int segment)
    {
        double r = (0.25 + (layer + 0.5) * GlobalSettings.LAYER_THICKNESS) / (35 * Math.Tan(Math.PI / 6)) * Screen.height / 2;
        double a = (segment + 0.5) * Utilities.GetRotationOfSegmentInLayer(layer) * Math.PI / 180;
        return string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", Screen.width / 2 + r * Math.Sin(a), Screen.height / 2 + r * Math.Cos(a));
    }

    [Fact]
    public void An_explore_level_downloads_plays_online_to_its_results_counts_its_start_play_and_like_and_is_reported()
    {
        GlobalSettings.IS_ADMIN = true;  // a development build
        SeedAndStart("Ring One", "Bob");
        Assert.Contains("Level Number: Ring One", Run(Explore.Concat(new[] { "show" }).ToArray()));
        Run("click Level(Clone)", "frames 200");
        Assert.Equal(GameManager.GAMEMODE.ONLINE, GameManager.GAME_MODE);
        Assert.DoesNotContain("[Delete Level]", Run("show"));  // another player's level
        for (int i = 0; i < 30; i++)
            Run("tap", "frames 40");
        Run("frames 300", "click Rate(Clone)", "frames 5");
        Assert.Contains("Results Title(Clone): complete!", Run("show"));
        Assert.Equal(new[] { "1", "1", "1" }, Listed(ONLINE_LEVEL_MODE.NEW).Skip(2).Take(3));  // like, completed play, start

        // The results' report button and its "yes"; the admin's reported list has it until the admin's level OK in the
        // level's game (played again) and its "yes".
        Run("click Button(Clone) 4", "frames 30", "click Button(Clone) 2", "frames 30");
        Run("click Reported Levels", "frames 10");
        Assert.Equal(new[] { "Ring One" }, Explore_Manager.levelNames[4]);
        Run("click Button(Clone) 2", "frames 200");  // the results' retry
        Run("click Level OK", "frames 30", "click Button(Clone) 2", "frames 30", "click Reported Levels", "frames 10");
        Assert.Empty(Explore_Manager.levelNames[4]);
        Assert.DoesNotContain("[Error]", log.ToString());
    }

    [Fact]
    public void My_levels_list_my_uploads_and_one_deleted_from_its_game_stays_gone_after_a_restart()
    {
        SeedAndStart("Ring One");  // uploaded by this device on an earlier run
        Assert.Matches(@"Ring One\s+Paddle Title\(Clone\): my levels", Run(Explore.Concat(new[] { "show" }).ToArray()));
        // Its button on the my levels page (after those of the new and random pages), and "yes" to deleting it.
        Run("click Level(Clone) 3", "frames 200", "click Delete Level", "frames 30", "click Button(Clone) 2", "frames 30");
        HostGame.Quit();
        Relaunch();
        HostGame.Start(Scenes.FIRST_SCENE);
        Run(Explore.Take(5).Concat(new[] { "frames 120" }).ToArray());
        Assert.Empty(Explore_Manager.levelNames[5]);
        Assert.Empty(Explore_Manager.levelNames[0]);
        Assert.DoesNotContain("[Error]", log.ToString());
    }

    [Fact]
    public void After_a_restart_the_explore_wedge_signs_in_as_the_game_wakes_and_opens_the_explore_pages()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        Run(Explore);  // the first launch connects
        HostGame.Quit();
        Relaunch();
        HostGame.Start(Scenes.FIRST_SCENE);
        Assert.Contains("Paddle Title(Clone): my levels", Run(Explore.Take(5).Concat(new[] { "frames 120", "show" }).ToArray()));
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void An_editor_level_uploads_under_a_new_user_name_that_signs_in_after_a_restart_and_no_other_device_can_take()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        // The create wedge ("no" to the tutorial), a ring of cells with four coins, and its test play to the results.
        Run("tap", "frames 200", "click Wedge(Clone) 7", "frames 100", "click Wedge(Clone) 7", "frames 300", "click Button(Clone)", "frames 60");
        Run(Enumerable.Range(0, 32).Select(s => Cell(6, s)).ToArray());
        Run(new[] { "click Pencil", "click Palette Colour(Clone) 3" }.Concat(new[] { 4, 8, 12, 16 }.Select(s => Cell(7, s))).Concat(new[] { "click Test Level(Clone)" }).ToArray());
        for (int i = 0; i < 12; i++)
            Run("frames 50", "tap");
        Run("frames 400");
        // The results' upload: the first press signs the device in, the second asks for a user name (an empty one is not
        // sent), then a level name (not one this device uploaded before).
        ResourcesSingleton<SaveDataManager>.Instance.save_uploaded_level_names("Old");
        Run("click Button(Clone) 3", "frames 60", "click Button(Clone) 3", "frames 60", "click Button(Clone) 2");
        Assert.DoesNotContain("Registering Player", log.ToString());
        Assert.Contains("Text(Clone): Ann", Run("type NameInput(Clone) Ann", "click Button(Clone) 2", "frames 60", "show"));  // username_controller
        Assert.Contains(Text_Data.EDITOR_add_different_level_name, Run("type NameInput(Clone) Old", "click Button(Clone) 2", "show"));
        Assert.Contains(Text_Data.EDITOR_are_you_ready_to_upload, Run("type NameInput(Clone) MyRing", "click Button(Clone) 2", "frames 60", "show"));
        Assert.Contains(Text_Data.POPUPS_no_internet, Run("network off", "click Button(Clone) 2", "frames 60", "show"));  // the upload waits
        Assert.Contains(Text_Data.EDITOR_level_uploaded, Run("network on", "click Button(Clone) 2", "frames 60", "show"));  // its refresh
        Assert.Equal(new[] { "MyRing", "Ann", "0", "0", "0", "3" }, Listed(ONLINE_LEVEL_MODE.NEW));
        Assert.Equal("Ann", EncryptionHelper.Decrypt(File.ReadAllText(Path.Combine(dataPath, "playerName.txt"))));

        HostGame.Quit();
        Engine.Reset();
        GameSparksManager.explore_manager_loaded = false;
        Relaunch<SaveDataManager>();
        Relaunch<ColorManager>();
        HostGame.Start(Scenes.FIRST_SCENE);
        Run("frames 10");
        Assert.True(Singleton<GameSparksManager>.Instance.playerLoggedIn);
        Assert.Contains("Text(Clone): Ann", Run("show"));  // username_controller
        Assert.DoesNotContain("[Error]", log.ToString());

        // Another device asks for the same name.
        Singleton<GameSparksManager>.Instance.ResetAuthentication();
        File.Delete(Path.Combine(dataPath, "GameSparksDevice.txt"));
        SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.LOGIN, null, null);
        Assert.Contains(Text_Data.EDITOR_add_different_user_name, Run("frames 30", "type NameInput(Clone) Ann", "click Button(Clone) 2", "frames 30", "show"));
    }

    [Fact]
    public void A_friend_added_by_name_on_the_friends_wedge_lists_their_levels_and_one_plays_online()
    {
        SeedAndStart("Bobs Ring", "Bob");
        Run("frames 60", "tap 540 960", "frames 120", "click Wedge(Clone) 6", "frames 60", "click Wedge(Clone) 6", "frames 120");
        Run("click Add Friend(Clone)", "frames 30", "type NameInput(Clone) Bob", "click Button(Clone) 2");
        Assert.Matches(@"Bobs Ring\s+Paddle Title\(Clone\): Bob", Run("frames 60", "show"));  // Bob's paddle lists his level
        Run("click Level(Clone)", "frames 200");
        Assert.Equal(GameManager.GAMEMODE.ONLINE, GameManager.GAME_MODE);
        Assert.Equal(Explore_Manager.uploadIds_FRIENDS[0], ResourcesSingleton<SaveDataManager>.Instance.current_online_id);
        Assert.DoesNotContain("[Error]", log.ToString());
    }

    [Fact]
    public void With_no_connection_the_network_pop_up_shows_and_its_refresh_retries_once_connected()
    {
        try
        {
            Engine.InternetReachable = false;  // GAME_OFFLINE=1
            HostGame.Start(Scenes.FIRST_SCENE);
            Assert.Contains(Text_Data.POPUPS_no_internet, Run(Explore.Concat(new[] { "show" }).ToArray()));
            Run("click Button(Clone) 2", "frames 30");  // refresh: still offline, the pop-up stays
            Assert.Contains(Text_Data.POPUPS_no_internet, Run("show"));
            string shown = Run("network on", "click Button(Clone) 2", "frames 120", "show");
            Assert.True(Singleton<GameSparksManager>.Instance.DeviceAuthenticatedToOnlineServices);
            Assert.DoesNotContain(Text_Data.POPUPS_no_internet, shown);
            Assert.Contains("Paddle Title(Clone): my levels", shown);  // the explore pages
        }
        finally
        {
            Engine.InternetReachable = true;
        }
    }

    // A signed-in device on a fresh start of the wheel menu.
    static GameSparksManager SignedIn()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        GameSparksManager gs = Singleton<GameSparksManager>.Instance;
        gs.start_GameSparks();
        Engine.Frames(3);
        return gs;
    }

    [Fact]
    public void A_sign_in_the_server_refuses_shows_the_network_pop_up_and_its_refresh_signs_the_device_in_and_leaves_the_busy_screen()
    {
        SignedIn().RegisterNewPlayer("Ann", string.Empty);
        Engine.Frames(3);
        HostGame.Quit();
        File.Delete(Path.Combine(dataPath, "GameSparksServer.json"));  // the server no longer knows Ann
        Relaunch();
        HostGame.Start(Scenes.FIRST_SCENE);
        Assert.Contains(Text_Data.POPUPS_no_internet, Run(Explore.Take(5).Concat(new[] { "show" }).ToArray()));  // the explore press signs in
        Run("click Button(Clone) 2", "frames 30");  // refresh
        Assert.False(SceneSingleton<network_busy_popup>.Instance.show_popup);
    }

    [Fact]
    public void The_level_lists_are_stale_until_every_list_was_fetched_and_again_ten_minutes_after_the_full_refresh()
    {
        GameSparksManager gs = SignedIn();
        gs.GetLevels(() => { }, null);
        Engine.Frames(5);
        Assert.True(gs.NeedToUpdateLevels());  // the searched, friends and reported lists are still unfetched
        gs.Get_Searched_Level_Names(() => { }, null);
        gs.Get_Searched_Creator_Names(() => { }, null);
        gs.Get_Reported_Levels(() => { }, null);
        Engine.Frames(5);
        Assert.False(gs.NeedToUpdateLevels());
        typeof(GameSparksManager).GetField("lastDownloadedTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(gs, DateTime.Now.AddMinutes(-11));
        Assert.True(gs.NeedToUpdateLevels());
    }

    [Fact]
    public void A_failed_download_shows_the_network_pop_up_and_its_refresh_retries_the_download_without_leaving_the_busy_screen()
    {
        SignedIn();
        SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.DOWNLOAD_LEVEL, null, null, "no such level");
        Assert.Contains(Text_Data.POPUPS_no_internet, Run("frames 30", "show"));
        Run("click Button(Clone) 2", "frames 60");  // refresh: the download is tried again and fails again
        Assert.Contains(Text_Data.POPUPS_no_internet, Run("show"));
        Assert.False(SceneSingleton<network_busy_popup>.Instance.show_popup);
        Assert.False(NetworkPrompt.level_download_completed);
    }
}
