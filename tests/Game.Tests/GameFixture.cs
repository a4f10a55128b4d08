using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test runs the game on the one engine stand-in, with its save folder in a fresh temporary directory.
public abstract class GameTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Directory.CreateDirectory(dataPath);
        Engine.PersistentDataPath = dataPath;
        Engine.LogSink = line => log.WriteLine(line);
        Engine.Reset();
        Relaunch<SaveDataManager>();
        Relaunch<ColorManager>();
    }

    // A fresh start, as a new app launch: ResourcesSingleton stops loading for good once an instance was destroyed.
    static void Relaunch<T>() where T : MonoBehaviour
    {
        foreach (string field in new[] { "applicationIsQuitting", "_instance" })
            typeof(ResourcesSingleton<T>).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, field == "_instance" ? null : (object)false);
    }

    // Runs host commands, one a line, and returns what they printed.
    protected string Run(params string[] lines)
    {
        StringWriter output = new StringWriter();
        foreach (string line in lines)
            HostGame.Command(line, output);
        return output.ToString();
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(dataPath, true);
    }
}
