/*
 * Describes level data: an asset with an unlock progress threshold and main-game level entries,
 * plus a serializable user-level entry built from a name and int array.
 */
using UnityEngine;

public class WorldLevelDefinitions : ScriptableObject
{
    public int levelProgressNeededForUnlock;
    public IndividualMainGameLevelEntry[] levelDefinitions;
}

[System.Serializable]
public class IndividualUserGeneratedLevelEntry
{
    public string levelName;
    public int[] levelArray;

    public IndividualUserGeneratedLevelEntry(string lvlName, int[] lvlArray)
    {
        this.levelName = lvlName;
        this.levelArray = lvlArray;
    }
}

[System.Serializable]
public class IndividualMainGameLevelEntry
{
    public string levelName;
    public TextAsset levelAsset;

    /// <summary>
    /// Reads a static value, so every entry reports the same target.
    /// </summary>
    public int taps_target
    {
        get
        {
            return LevelGenerator.current_taps_target;
        }
    }

    public float time_target
    {
        get
        {
            return LevelGenerator.current_time_target;
        }
    }

    public bool GetTapsComplete(int taps)
    {
        return taps <= LevelGenerator.current_taps_target;
    }

    /// <summary>
    /// Unlike taps, time gets extra allowance from GlobalSettings before failing.
    /// </summary>
    public bool GetTimeComplete(float time)
    {
        return time <= LevelGenerator.current_time_target + GlobalSettings.extra_time_to_allow_for_minor_issues;
    }
}
