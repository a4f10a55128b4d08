// Stand-in for Unity's audio (UnityEngine, UnityEngine.Audio): nothing is heard; clips are blank placeholders with a
// name and a length, and a source's playing state is worked out against AudioSettings.dspTime.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        [SerializeField] float m_Length;

        public float length { get { return m_Length; } }

        /// <summary>Driving call for the start: a blank clip of the given length in seconds.</summary>
        public static AudioClip Create(string name, float length)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_Length = length;
            return clip;
        }
    }

    public class AudioBehaviour : Behaviour { }

    public class AudioSource : AudioBehaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] AudioMixerGroup m_Output;
        [SerializeField] float m_Pitch = 1f, m_Volume = 1f;
        [NonSerialized] bool started;
        [NonSerialized] double startTime;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public AudioMixerGroup outputAudioMixerGroup { get { return m_Output; } set { m_Output = value; } }
        public float pitch { get { return m_Pitch; } set { m_Pitch = Mathf.Clamp(value, -3f, 3f); } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp(value, 0f, 1f); } }

        /// <summary>
        /// As in Unity, true from Play or PlayScheduled (also while waiting for the scheduled start)
        /// until the clip has run its length at this pitch, or Stop.
        /// </summary>
        public bool isPlaying
        {
            get
            {
                if (!started || m_Clip == null || !isActiveAndEnabled) return false;
                if (m_Pitch == 0f) return true;
                return AudioSettings.dspTime < startTime + m_Clip.length / Math.Abs(m_Pitch);
            }
        }

        public void Play() { PlayScheduled(AudioSettings.dspTime); }

        public void PlayScheduled(double time)
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            started = true;
            startTime = Math.Max(time, AudioSettings.dspTime);
        }

        public void Stop() { started = false; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }

    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) { values[name] = value; return true; }

        /// <summary>For the start and tests: the value last set, false if none.</summary>
        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}
