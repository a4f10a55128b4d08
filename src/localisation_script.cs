using UnityEngine;

/// <summary>
/// Asset holding the translation table that Text_Data reads.
/// </summary>
public class localisation_script : ScriptableObject
{
    public TextAsset levelAsset;
}
