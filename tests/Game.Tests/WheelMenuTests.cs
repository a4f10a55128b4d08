using System;
using System.IO;
using UnityEngine;
using Xunit;

// The wheel menu (MENU) and the game scene it opens, driven with the host's commands.
public class WheelMenuTests : GameTest
{
    // The title wheel after the intro tap.
    string ToMenu()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        return Run("frames 60", "tap 540 960", "frames 120");
    }

    [Fact]
    public void Scratch()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        File.WriteAllText("/tmp/wheel/start.out", log.ToString());
        ResourcesSingleton<SaveDataManager>.Instance.GetEntryFromWorldAndLevel(0, 0).completed = true;
        ResourcesSingleton<SaveDataManager>.Instance.GetEntryFromWorldAndLevel(0, 1).completed = true;
        ResourcesSingleton<SaveDataManager>.Instance.AddCoins(500);
        Run("frames 60", "tap 540 960", "frames 120");
        string s = Run("click Wedge(Clone)", "frames 120", "click Level(Clone) 3", "frames 150", "tap", "frames 30", "click Pause Button", "frames 60", "show");
        s += "\n=====\n" + Run("click Button(Clone) 4", "frames 60", "show");
        s += "\n=====\n" + Run("click Button(Clone)", "frames 60", "tap", "show");
        for (int i = 0; i < 20 && !GameManager.level_complete; i++) Run("frames 60");
        s += "\n=====\n" + Run("frames 300", "show") + GameManager.level_complete + " coins " + ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected();
        File.WriteAllText("/tmp/wheel/scratch.out", s + "\n----\n" + log);
    }
}
