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

    string[] List(GameSparksManager gs, ONLINE_LEVEL_MODE mode, out string[] ids)
    {
        string[] names, players, entries;
        int[] x;
        float[] time;
        gs.GetDataFromDataSet(mode, out names, out players, out ids, out entries, out x, out x, out x, out x, out x, out x, out x, out x, out x, out x, out time);
        return names;
    }

    [Fact]
    public void My_levels_lists_my_uploads_and_a_deleted_level_stays_gone_after_a_restart()
    {
        GameSparksManager gs = SignIn();
        gs.UploadLevel("Quiet", new[] { 1 });
        gs.UploadLevel("Loud", new[] { 2 });
        Engine.Frames(5);
        gs.Get_my_Levels(() => { }, null);
        Engine.Frames(3);
        string[] ids;
        Assert.Equal(new[] { "Loud", "Quiet" }, List(gs, ONLINE_LEVEL_MODE.MY_LEVELS, out ids));

        PlayerPrefs.SetString("ONLINE_LEVEL_UPLOAD_ID", ids[1]);
        gs.DELETE_LEVEL();  // "Quiet"
        string error = null;
        gs.DownloadLevel(ids[1], null, e => error = e);
        int count = -1;
        gs.GetLevelNumbers(n => count = n);
        Engine.Frames(5);
        Assert.NotNull(error);
        Assert.Equal(1, count);

        gs = SignIn();  // the app starts again: the server's store is read back from its file
        gs.GetLevels(() => { }, null);
        Engine.Frames(5);
        Assert.Equal(new[] { "Loud" }, List(gs, ONLINE_LEVEL_MODE.NEW, out ids));
        Assert.DoesNotContain("Exception", log.ToString());
    }
}
