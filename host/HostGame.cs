using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Runs the game for the console start and for the tests: the scene registry, the player loop and the input commands.
public static class HostGame
{
    // Registers the scenes and Resources, then opens a scene and builds it.
    public static void Start(string scene)
    {
        Engine.Reset();
        Time.fixedDeltaTime = 0.01f; // the project's fixed timestep
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene, UnityEngine.SceneManagement.LoadSceneMode.Single);
        Engine.Frames(2);
    }

    public static void Quit()
    {
        Engine.Quit();
    }

    // Runs one command line; returns false on quit. An exception in the game's code is logged, as Unity logs it.
    public static bool Command(string line, TextWriter output)
    {
        try
        {
            return Run(line, output);
        }
        catch (Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            return !Engine.QuitRequested;
        }
    }

    static bool Run(string line, TextWriter output)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        switch (words[0])
        {
            case "frames":
                Engine.Frames(words.Length > 1 ? int.Parse(words[1]) : 1);
                break;
            case "tap":
                string[] xy = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Engine.Tap(xy.Length > 2 ? new Vector2(F(xy[1]), F(xy[2])) : new Vector2(Screen.width / 2f, Screen.height / 2f));
                Engine.Frames(2);
                break;
            case "drag":
                string[] d = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Engine.Drag(new Vector2(F(d[1]), F(d[2])), new Vector2(F(d[3]), F(d[4])), 10);
                break;
            case "click":
                if (!Click(line.Trim().Substring(6)))
                    output.WriteLine("no active button or toggle named " + line.Trim().Substring(6));
                Engine.Frames(1);
                break;
            case "type":
                // The name is the fewest leading words that name an active input field (names may hold spaces, as for click).
                string t = line.Trim().Substring(4).Trim();
                int cut = t.IndexOf(' ');
                while (cut >= 0 && !Type(t.Substring(0, cut), t.Substring(cut + 1)))
                    cut = t.IndexOf(' ', cut + 1);
                if (cut < 0 && !Type(t, ""))
                    output.WriteLine("no active input field named " + t);
                Engine.Frames(1);
                break;
            case "back":
                Engine.PressKey(KeyCode.Escape);
                Engine.Frames(1);
                break;
            case "show":
                Show(output);
                break;
            case "network":
                Engine.InternetReachable = words[1] == "on"; // the device's network mid-run: "network off" / "network on"
                break;
            case "quit":
                return false;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
        return !Engine.QuitRequested;
    }

    static float F(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    // The first active control (button, toggle or input field) with that name, in hierarchy order;
    // "NAME N" with no control of that whole name picks the Nth control named NAME.
    public static GameObject Find(string name)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in Engine.Roots())
            Find(root.transform, name, found);
        if (found.Count > 0)
            return found[0];
        int space = name.LastIndexOf(' ');
        int n;
        if (space < 0 || !int.TryParse(name.Substring(space + 1), out n))
            return null;
        foreach (GameObject root in Engine.Roots())
            Find(root.transform, name.Substring(0, space), found);
        return n >= 1 && n <= found.Count ? found[n - 1] : null;
    }

    static void Find(Transform t, string name, List<GameObject> found)
    {
        if (!t.gameObject.activeInHierarchy)
            return;
        if (t.gameObject.name == name && (t.GetComponent<Button>() != null || t.GetComponent<Toggle>() != null
            || t.GetComponent<InputField>() != null || t.GetComponent<TMP_InputField>() != null))
            found.Add(t.gameObject);
        foreach (Transform child in t)
            Find(child, name, found);
    }

    public static bool Click(string name)
    {
        GameObject go = Find(name);
        if (go == null)
            return false;
        if (go.GetComponent<Button>() != null)
            go.GetComponent<Button>().Click();
        else if (go.GetComponent<Toggle>() != null)
            go.GetComponent<Toggle>().Click();
        else
            return false;
        return true;
    }

    public static bool Type(string name, string text)
    {
        GameObject go = Find(name);
        if (go == null)
            return false;
        if (go.GetComponent<InputField>() != null)
            go.GetComponent<InputField>().text = text;
        else if (go.GetComponent<TMP_InputField>() != null)
            go.GetComponent<TMP_InputField>().text = text;
        else
            return false;
        return true;
    }

    // Every active GameObject that holds a text or a button, in hierarchy order: its name and its text.
    public static void Show(TextWriter output)
    {
        foreach (GameObject root in Engine.Roots())
            Show(root.transform, output, 0);
    }

    static void Show(Transform t, TextWriter output, int depth)
    {
        if (!t.gameObject.activeInHierarchy)
            return;
        string text = null;
        if (t.GetComponent<TMP_Text>() != null) text = t.GetComponent<TMP_Text>().text;
        else if (t.GetComponent<Text>() != null) text = t.GetComponent<Text>().text;
        else if (t.GetComponent<InputField>() != null) text = t.GetComponent<InputField>().text;
        bool button = t.GetComponent<Button>() != null || t.GetComponent<Toggle>() != null;
        if (text != null || button)
            output.WriteLine(new string(' ', depth * 2) + (button ? "[" + t.gameObject.name + "]" : t.gameObject.name)
                + (text != null ? ": " + text.Replace("\n", " ") : button && Picture(t) != null ? " (" + Picture(t) + ")" : ""));
        foreach (Transform child in t)
            Show(child, output, depth + 1);
    }

    // What a button without a text shows: the sprite of the first active image below it (a wedge's label, an icon).
    static string Picture(Transform t)
    {
        foreach (Transform child in t)
        {
            Image image = child.GetComponent<Image>();
            string name = !child.gameObject.activeInHierarchy ? null : image != null && image.sprite != null ? image.sprite.name : Picture(child);
            if (name != null)
                return name;
        }
        return null;
    }
}
