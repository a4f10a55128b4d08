/*
 * Asset holding synth clips, one per layer, looked up directly by layer number.
 */
using UnityEngine;

public class SynthBank : ScriptableObject
{
    [SerializeField] AudioClip[] clips;

    public AudioClip GetSynthAudio(int layerNumber)
    {
        return clips[layerNumber];
    }
}
