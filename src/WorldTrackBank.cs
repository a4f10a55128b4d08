/*
 * Asset grouping a world's bass clips with a separate start clip.
 */
using UnityEngine;

public class WorldTrackBank : ScriptableObject
{
    public AudioClip[] bassAudioClips;
    public AudioClip startClip;
}
