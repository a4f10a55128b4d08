// Stand-in for the PlayerPrefsX helper script (global namespace): bools and arrays kept in PlayerPrefs under the key
// itself (so PlayerPrefs.HasKey sees them); arrays are stored as JSON text.
using System.Text.Json;
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
        return true;
    }

    public static bool GetBool(string name, bool defaultValue)
    {
        return PlayerPrefs.GetInt(name, defaultValue ? 1 : 0) == 1;
    }

    public static bool SetStringArray(string key, string[] stringArray)
    {
        if (stringArray == null) return false;
        PlayerPrefs.SetString(key, JsonSerializer.Serialize(stringArray));
        return true;
    }

    public static string[] GetStringArray(string key) { return GetArray<string>(key); }

    public static int[] GetIntArray(string key) { return GetArray<int>(key); }

    /// <summary>An empty array when the key is missing or holds something else.</summary>
    static T[] GetArray<T>(string key)
    {
        if (!PlayerPrefs.HasKey(key)) return new T[0];
        try { return JsonSerializer.Deserialize<T[]>(PlayerPrefs.GetString(key)) ?? new T[0]; }
        catch (JsonException) { Debug.LogError("PlayerPrefsX: " + key + " is not an array"); return new T[0]; }
    }
}
