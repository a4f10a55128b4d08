/*
 * Builds the list of layered clips for a pad pulse: always the base clip, plus clips[i] for each
 * entry i of percentageArray that is at or above threshold.
 */
using System.Collections.Generic;
using UnityEngine;

public class PadPulseBank : ScriptableObject
{
    [SerializeField] private AudioClip baseAudioClip;
    [SerializeField] private AudioClip[] clips;
    [SerializeField] private float threshold = 0.3f;
    private List<AudioClip> clipsToUse = new List<AudioClip>();
    /// <summary>
    /// Returns the same reused list on every call, so a held reference changes on the next call.
    /// clips must have at least as many entries as percentageArray.
    /// </summary>
    public List<AudioClip> GetAudioClipsToUse(float[] percentageArray)
    {
        clipsToUse.Clear();
        clipsToUse.Add(baseAudioClip);
        for(int i = 0; i<percentageArray.Length; ++i)
        {
            if (percentageArray[i] >= threshold)
            {
                clipsToUse.Add(clips[i]);
            }
        }
        return clipsToUse;
    }
}
