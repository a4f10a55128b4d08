using System;
using UnityEngine;
using Xunit;

// The online level service through the game's own GameSparksManager, answered by the GameSparks stand-in's server.
public class OnlineServerTests : GameTest
{
    // A signed-in GameSparksManager, as the program gets it; UploadLevel reads the best taps/time from Win_Menu_Manager_2.
    GameSparksManager SignIn()
    {
        Engine.Reset();
        new GameObject("Win Menu").AddComponent<Win_Menu_Manager_2>();
        GameSparksManager gs = Singleton<GameSparksManager>.Instance;
        gs.manager_explore = new GameObject("explore manager");
        gs.start_GameSparks();
        Engine.Frames(3);
        Assert.True(gs.DeviceAuthenticatedToOnlineServices);
        return gs;
    }

    string[] List(GameSparksManager gs, ONLINE_LEVEL_MODE mode, out string[] ids, out int[] ratings, out int[] played, out int[] bounce)
    {
        string[] names, players, entries;
        int[] started, zoom, explode, flt, warp, sticky, taps;
        float[] time;
        gs.GetDataFromDataSet(mode, out names, out players, out ids, out entries, out ratings, out played, out started,
            out bounce, out zoom, out explode, out flt, out warp, out sticky, out taps, out time);
        return names;
    }

    [Fact]
    public void An_uploaded_level_is_listed_and_downloads_as_sent()
    {
        GameSparksManager gs = SignIn();
        level_complete_analysis.num_1bounces = 3;
        gs.UploadLevel("Ring One", new[] { 5, 0, 12 });
        Engine.Frames(5);

        bool listed = false;
        gs.GetLevels(() => listed = true, null);
        Engine.Frames(5);
        Assert.True(listed);
        string[] ids; int[] ratings, played, bounce;
        Assert.Equal(new[] { "Ring One" }, List(gs, ONLINE_LEVEL_MODE.NEW, out ids, out ratings, out played, out bounce));
        Assert.Equal(3, bounce[0]);
        Assert.Contains(ids[0], log.ToString());  // the upload's answer and its complete message named this upload id

        string text = null;
        gs.DownloadLevel(ids[0], t => text = t, null);
        Engine.Frames(5);
        Assert.Equal("5,0,12", text);
        Assert.Equal("5,0,12", download_online_to_editor.array_as_string);
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void Likes_and_plays_count_on_my_levels_and_a_deleted_level_is_gone()
    {
        GameSparksManager gs = SignIn();
        gs.UploadLevel("Quiet", new[] { 1 });
        gs.UploadLevel("Loud", new[] { 2 });
        Engine.Frames(5);
        gs.Get_my_Levels(() => { }, null);
        Engine.Frames(3);
        string[] ids; int[] ratings, played, bounce;
        Assert.Equal(new[] { "Loud", "Quiet" }, List(gs, ONLINE_LEVEL_MODE.MY_LEVELS, out ids, out ratings, out played, out bounce));

        PlayerPrefs.SetString("ONLINE_LEVEL_UPLOAD_ID", ids[1]);
        gs.OnRatePressed(1, null, null);
        gs.on_online_level_completed(1, null, null);
        gs.GetLevels(() => { }, null);
        Engine.Frames(5);
        Assert.Equal(new[] { "Quiet", "Loud" }, List(gs, ONLINE_LEVEL_MODE.TOP, out ids, out ratings, out played, out bounce));
        Assert.Equal(new[] { 1, 0 }, ratings);
        Assert.Equal(new[] { 1, 0 }, played);

        gs.DELETE_LEVEL();  // the liked one, "Quiet"
        string error = null;
        gs.DownloadLevel(ids[0], null, e => error = e);
        int count = -1;
        gs.GetLevelNumbers(n => count = n);
        Engine.Frames(5);
        Assert.NotNull(error);
        Assert.Equal(1, count);

        gs = SignIn();  // the app starts again: the server's store is read back from its file
        gs.GetLevels(() => { }, null);
        Engine.Frames(5);
        Assert.Equal(new[] { "Loud" }, List(gs, ONLINE_LEVEL_MODE.NEW, out ids, out ratings, out played, out bounce));
        Assert.DoesNotContain("Exception", log.ToString());
    }
}
