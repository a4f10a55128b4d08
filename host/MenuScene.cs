using UnityEngine;

// The wheel menu scene (build index 0).
public static partial class Scenes
{
    static void BuildMenu()
    {
        Make("Main Camera", null, false).AddComponent<Camera>();
    }
}
