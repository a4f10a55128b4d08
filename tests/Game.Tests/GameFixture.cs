using System;
using System.Collections.Generic;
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
        Relaunch();
    }

    // A new app launch on the same save folder: a fresh engine, the initial statics, the Resources singletons loaded again.
    protected static void Relaunch()
    {
        Engine.Reset();
        foreach (KeyValuePair<FieldInfo, object> initial in initialStatics)
            initial.Key.SetValue(null, Copy(initial.Value));
        Relaunch<SaveDataManager>();
        Relaunch<ColorManager>();
    }

    // A fresh start, as a new app launch: the game's static fields go back to the values they had before any test ran.
    static readonly Dictionary<FieldInfo, object> initialStatics = new Dictionary<FieldInfo, object>();

    static GameTest()
    {
        foreach (Type type in typeof(GameManager).Assembly.GetTypes())
            if (!type.ContainsGenericParameters)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly)
                        initialStatics[f] = Copy(f.GetValue(null));
    }

    // A copy of an array, list or dictionary, so a test's changes don't reach the initial value.
    static object Copy(object value)
    {
        if (value is Array array)
            return array.Clone();
        if (value is System.Collections.ICollection && value.GetType().IsGenericType)
            return Activator.CreateInstance(value.GetType(), value);
        return value;
    }

    // A fresh start, as a new app launch: ResourcesSingleton stops loading for good once an instance was destroyed.
    protected static void Relaunch<T>() where T : MonoBehaviour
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
