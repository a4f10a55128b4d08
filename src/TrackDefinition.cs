/*
 * Exposes a list of clip and step-sequence pairs as parallel arrays. GetData fills the clips and
 * sequences index for index, or returns only the sequences.
 */
using UnityEngine;

public class TrackDefinition : MonoBehaviour
{
    [SerializeField] private SequenceDefinition[] sequenceDefinitions;

    public void GetData(out AudioClip[] audioClips, out bool[][] sequences)
    {
        audioClips = new AudioClip[sequenceDefinitions.Length];
        sequences = new bool[sequenceDefinitions.Length][];
        for(int i = 0; i< sequenceDefinitions.Length; i++)
        {
            audioClips[i] = sequenceDefinitions[i].clip;
            // Each sequence array is the same object held by the definition, so changes made
            // through the result alter the definition.
            sequences[i] = sequenceDefinitions[i].sequence;
        }
    }

    public bool[][] GetData()
    {
        bool[][] sequences = new bool[sequenceDefinitions.Length][];
        for (int i = 0; i < sequenceDefinitions.Length; i++)
        {
            sequences[i] = sequenceDefinitions[i].sequence;
        }
        return sequences;
    }

}

/// <summary>
/// One layer of a track: a clip and its on/off steps.
/// </summary>
[System.Serializable]
public class SequenceDefinition
{
    public AudioClip clip;
    public bool[] sequence;
}
