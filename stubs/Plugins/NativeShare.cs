// Stand-in for the NativeShare plug-in (global namespace): sharing only logs what would be shared.
using UnityEngine;

public class NativeShare
{
    public static void ShareImageAndText(Texture2D texture, string subject, string text, string url)
    {
        Debug.Log("[NativeShare] " + subject + " | " + text + " | " + url + (texture != null ? " (with image)" : string.Empty));
    }
}
