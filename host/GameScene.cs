using UnityEngine;

// The game scene (build index 1), opened additively from the wheel menu.
public static partial class Scenes
{
    static void BuildGame()
    {
        Make("Game Camera", null, false).AddComponent<Camera>();
    }
}
