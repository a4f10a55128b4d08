using System;
using System.IO;

// The start: does Unity's part. It registers the scenes and Resources, opens the first scene
// (or the one named after "--"), runs the player loop and reads commands from standard input.
public static class Program
{
    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[args.Length - 1] : Scenes.FIRST_SCENE;
        UnityEngine.Engine.InternetReachable = Environment.GetEnvironmentVariable("GAME_OFFLINE") != "1"; // the device's network: GAME_OFFLINE=1 has none
        UnityEngine.Engine.DebugBuild = Environment.GetEnvironmentVariable("GAME_DEBUG_BUILD") == "1"; // a development build: the admin screens
        HostGame.Start(scene);
        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            if (!HostGame.Command(line, Console.Out))
                break;
        }
        HostGame.Quit();
        return 0;
    }
}
