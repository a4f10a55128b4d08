/*
 * Turns a generated level into audio sequencers. OnLevelGenerated first runs four analysers over
 * the level array, then builds a kick track, a glitch track and a start-cue track. Each track is
 * an AudioSourceSequencer instantiated from the prefab and parented under this object. The
 * multi-clip overload of SetupTrackAudioSource turns a layer-by-column grid of flags into
 * per-column clip lists and raises SequencerCreatedEvent. The single-clip overload fills an empty
 * sequence entry by entry and raises no event. The glitch track reads the glitch analyser's grid,
 * so analysis has to run before the tracks are generated.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class AudioInitialization : SceneSingleton<AudioInitialization>
{

    [SerializeField] TrackDefinition kickTrack;

    [SerializeField] AudioMixerGroup kickMixerGroup;
    [SerializeField] AudioMixerGroup voiceMixerGroup;
    [SerializeField] AudioSourceSequencer audioSourcePrefab;

    [SerializeField] GlitchHitLevelAnalysis glitchHitAnalysis;
    [SerializeField] PadPulseLevelAnalysis padPulseLevelAnalysis;
    [SerializeField] BassTrackManager bassLevelAnalysis;
    [SerializeField] CoinTrackAnalysis coinTrackAnalysis;

    [SerializeField] AudioClip[] glitchHitSounds;
    [SerializeField] AudioMixerGroup glitchMixerGroup;


    public void OnLevelGenerated(int[] levelArray)
    {
        // The glitch analyser is given the number of glitch clips available, along with the level
        // data.
        glitchHitAnalysis.AnalyseLevelForMelodies(levelArray, glitchHitSounds.Length);
        padPulseLevelAnalysis.AnalyseLevelForMelodies(levelArray);
        bassLevelAnalysis.AnalyseLevelForMelodies(levelArray);
        coinTrackAnalysis.AnalyseLevel(levelArray);

        GenerateKickTrack();
        GenerateGlitchTrack();
        GenerateStartTrack();
    }

    public void GenerateKickTrack()
    {
        bool[][] sequences;
        AudioClip[] clips;
        kickTrack.GetData(out clips, out sequences);
        SetupTrackAudioSource(clips, sequences, "Kick", kickMixerGroup, AudioSequencerTrack.KICK);
    }

    private void SetupTrackAudioSource(AudioClip[] clips, bool[][] sequences, string name, AudioMixerGroup group, AudioSequencerTrack track)
    {
        AudioSourceSequencer source = Instantiate(audioSourcePrefab) as AudioSourceSequencer;
        source.transform.parent = transform;

        // One list per step, sized from the first layer's length; each list collects the clips
        // that fire together on that step.
        List<AudioSequenceEntry>[] seqList = new List<AudioSequenceEntry>[sequences[0].Length];
        for (int columnIndex = 0; columnIndex < seqList.Length; columnIndex++)
        {
            seqList[columnIndex] = new List<AudioSequenceEntry>();
        }

        for (int layerIndex = 0; layerIndex < sequences.Length; layerIndex++)
        {
            for (int columnIndex = 0; columnIndex < sequences[layerIndex].Length; columnIndex++)
            {
                // The layer index selects the clip, clamped so that layers beyond the clip count
                // reuse the last clip: with 3 clips, layer 5 plays clip 2.
                int clipIndex = Mathf.Clamp(layerIndex, 0, clips.Length - 1);
                if (sequences[layerIndex][columnIndex])
                {
                    seqList[columnIndex].Add(new AudioSequenceEntry(clips[clipIndex]));
                }
            }

        }
        source.name = name;
        source.SetSequence(seqList, 5.76f, track);
        source.mixerGroup = group;
        EventsManager.Raise(new SequencerCreatedEvent(source));
    }

    private void SetupTrackAudioSource(AudioClip clip, bool[] sequence, string name, AudioMixerGroup group, AudioSequencerTrack track)
    {
        AudioSourceSequencer source = Instantiate(audioSourcePrefab) as AudioSourceSequencer;
        source.transform.parent = transform;
        // Starts from an empty sequence and sets only the flagged columns, so unflagged steps stay
        // silent.
        source.SetEmptySequence(track);
        for (int columnIndex = 0; columnIndex < sequence.Length; columnIndex++)
        {
            if (sequence[columnIndex])
            {
                source.SetIndividualEntry(clip, columnIndex);
            }
        }
        source.name = name;
        source.mixerGroup = group;
    }

    private void GenerateGlitchTrack()
    {
        bool[][] glitchHitArray = glitchHitAnalysis.GetSequenceArrays();
        SetupTrackAudioSource(glitchHitSounds, glitchHitArray, "Glitch", glitchMixerGroup, AudioSequencerTrack.GLITCH);
    }
    private void GenerateStartTrack()
    {
        // A 32-step pattern with only step 30 set, so the start clip is placed on that single
        // step.
        bool[] array = new bool[32];
        int index = 30;
        array[index] = true;
        // The bank is loaded by name from Resources using the current world index, e.g. world 2
        // reads "World Track Bank 2".
        AudioClip clip = (Resources.Load("World Audio Banks/World Track Bank " + ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex.ToString()) as WorldTrackBank).startClip;
        SetupTrackAudioSource(clip, array, "Start", voiceMixerGroup, AudioSequencerTrack.VOICE);
    }
}

public class SequencerCreatedEvent : GameEvent
{
    public AudioSourceSequencer sequence;

    public SequencerCreatedEvent(AudioSourceSequencer sequencer)
    {
        sequence = sequencer;
    }
}

public class ReEnableMusic : GameEvent
{ }

public class mute_music : GameEvent
{ }
