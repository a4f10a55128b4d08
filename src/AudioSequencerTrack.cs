/*
 * Lists sequencer tracks; MAX, last, equals the count before it.
 */
using UnityEngine;

public enum AudioSequencerTrack
{
    KICK,
    PAD_PULSE,
    GLITCH,
    COIN,
    SNARE,
    VOICE,
    BASS,
    MAX
}
