using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marks string fields that hold a ColorManager tag, as on ColorTag.colorTag.
/// </summary>
public class ColorAttribute : PropertyAttribute
{
    public string term;
}
public class ColorManager : ResourcesSingleton<ColorManager>
{
    [SerializeField] private ColorCombination[] colorCombinations;

    /// <summary>
    /// Tries to find the given color tag, it is an error to call this function with a tag that doesn't exist
    /// </summary>
    /// <param name="colorTag">The desired tag for the color</param>
    /// <param name="succeeded">Will be set to true if the color exists</param>
    /// <returns></returns>
    public Color GetColorFromTag(string colorTag, out bool succeeded)
    {
        succeeded = false;
        // Linear, case-sensitive ordinal match; with duplicate tags the first entry in the array
        // wins.
        for (int i = 0; i < colorCombinations.Length; i++)
        {
            if(colorCombinations[i].tag.Equals(colorTag))
            {
                succeeded = true;
                return colorCombinations[i].color;
            }
        }
        // On a miss, succeeded stays false and white is returned, so callers must check the flag
        // to tell a miss from a real white.
        Debug.LogError("No Color Exists for tag");

        return Color.white;
    }

    public Color GetColorFromTag(string colorTag)
    {
        bool succeeded;
        return GetColorFromTag(colorTag, out succeeded);
    }

    /// <summary>
    /// This will return the different tags currently defined in the color manager
    /// </summary>
    /// <returns></returns>
    public string[] GetTagsForColors()
    {
        // Duplicate tags are kept; the result is sorted with the default string comparer.
        List<string> tags = new List<string>();
        for (int i = 0; i < colorCombinations.Length; i++)
        {
            tags.Add(colorCombinations[i].tag);
        }

        //Sorts alphabetically
        tags.Sort();
        return tags.ToArray();
    }

}

[System.Serializable]
public class ColorCombination
{
    public Color color;
    public string tag;
}
