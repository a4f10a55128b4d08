using UnityEngine;

/// <summary>
/// Used for enum values that refer to a gameevent, must inherit custom property drawer
/// </summary>
public class GameEventAttribute : PropertyAttribute
{
    /// <summary>
    /// Only holds the event name as data; it has no behavior itself.
    /// </summary>
    public string gameEvent;
}
