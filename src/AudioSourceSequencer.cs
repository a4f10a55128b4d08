/*
 * Holds one track's clips per loop segment and plays them in time with a shared audio clock. A
 * manager fills the segments with SetEmptySequence or SetSequence and then SetIndividualEntry. On
 * each physics step while the game is running and not paused, FixedUpdate reads the clock's active
 * segment and schedules the not-yet-queued entries of the following segment on pooled
 * AudioSources. Each scheduled entry is flagged as queued, and a coroutine clears the flag after
 * the play delay. Global start, pause, reset and mute events set the play and volume state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;


public class AudioSourceSequencer : MonoBehaviour 
{
    #region Private Variables

    private bool gameStarted;

    /// <summary>
    /// Indexed by segment, and each list holds the clips that play at that segment.
    /// SetEmptySequence or SetSequence must run before FixedUpdate or the utility methods touch it.
    /// </summary>
    private List<AudioSequenceEntry>[] audioSourceSequence;

    #endregion


    #region Public Variables

    /// <summary>
    /// Marks which segments hold at least one entry. SetIndividualEntry only sets flags;
    /// ResetSequencer and the Set methods rebuild the array.
    /// </summary>
    public bool[] sequenceBoolArray;

    // Length of track (in seconds)
    public float length;

    public float timer;
    [SerializeField]
    float offsetMultiplier = 0;
    public float offset;

    private bool gamePaused;
    [SerializeField]
    private bool log = false;

    /// <summary>
    /// While true, newly scheduled sources get volume 0 but are still scheduled, so timing carries
    /// on while the sound is silent.
    /// </summary>
    private bool muted;

    #endregion


    #region Actions / Properties

    private Action<AudioSequencerTrack, float> OnElementPlayed;

    public int SequenceCount {
        get { return audioSourceSequence.Length; }
    }

    public int CurrentSegment {
        get { return currentSegment; }
    }

    #endregion


    #region Inspector Properties

    [SerializeField]
    private AudioSequencerTrack track;

    [SerializeField]
    public AudioMixerGroup mixerGroup;

    private QueuedSFXManager sfxManager;
    #endregion


    protected virtual void Awake() 
    {
        // Add Relevant Component Handler
        sfxManager = gameObject.AddComponent<QueuedSFXManager>();
        
        // Each listener added here has a matching removal in OnDestroy, and the two lists must
        // stay paired.
        EventsManager.AddListener<GameStartEvent>(OnLevelStarted);
        EventsManager.AddListener<PauseEvent>(OnPauseEvent);
        EventsManager.AddListener<ResetEvent>(OnGameReset);
        EventsManager.AddListener<OnAllCoinsCollected>(OnAllCoinsCollected);
        EventsManager.AddListener<ReEnableMusic>(OnReneableMusic);
        EventsManager.AddListener<mute_music>(mute_music_sounds);
    }

    protected virtual void OnDestroy()
    {
        EventsManager.RemoveListener<GameStartEvent>(OnLevelStarted);
        EventsManager.RemoveListener<PauseEvent>(OnPauseEvent);
        EventsManager.RemoveListener<ResetEvent>(OnGameReset);
        EventsManager.RemoveListener<OnAllCoinsCollected>(OnAllCoinsCollected);
        EventsManager.RemoveListener<ReEnableMusic>(OnReneableMusic);
        EventsManager.RemoveListener<mute_music>(mute_music_sounds);
    }


    public void AddListener(Action<AudioSequencerTrack, float> callback) {
        OnElementPlayed += callback;
    }

    public void RemoveListener(Action<AudioSequencerTrack, float> callback) {
        OnElementPlayed -= callback;
    }


    #region Utility Methods

    /// <summary>
    /// Empties the lists in place and keeps the array, so a sequence handed in through SetSequence
    /// is also emptied for the caller that still holds it.
    /// </summary>
    public void ResetSequencer() {
        for (int i = 0; i < audioSourceSequence.Length; i++) 
        {
            audioSourceSequence[i].Clear();
        }

        //If we have more clips on this level, then we want to add more bools if such is the case.
        sequenceBoolArray = new bool[audioSourceSequence.Length];
    }

    public bool IsIndexOccupied(int index) {
        return audioSourceSequence[index].Count > 0;
    }

    /// <summary>
    /// The length is fixed at 5.76 seconds here, while SetSequence takes it from the caller.
    /// </summary>
    public void SetEmptySequence(AudioSequencerTrack trackType) {
        // Assign variables
        track     = trackType;
        length    = 5.76f;
        audioSourceSequence = new List<AudioSequenceEntry>[GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK];
        sequenceBoolArray = new bool[GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK];

        for (int i = 0; i < audioSourceSequence.Length; i++) {
            audioSourceSequence[i] = new List<AudioSequenceEntry>();
        }
    }

    public void SetSequence(List<AudioSequenceEntry>[] sequence, float trackLength, AudioSequencerTrack trackType) {
        // Assign variables
        track       = trackType;
        length      = trackLength;
        // The array is stored by reference, not copied, so later edits by the caller show up in
        // playback.
        audioSourceSequence = sequence;
        sequenceBoolArray = new bool[sequence.Length];

        // Search through sequence
        for(int i = 0; i < sequence.Length; i++) {
            // Record true for each occupied sequence
            if(sequence[i].Count > 0) {
                sequenceBoolArray[i] = true;
            }
        }
    }

    public void SetIndividualEntry(AudioClip clip, int index)
    {
        AudioSequenceEntry newEntry = new AudioSequenceEntry(clip);

        // Entries are appended with no duplicate check, so adding the same clip twice plays it
        // twice.
        audioSourceSequence[index].Add(newEntry);

        sequenceBoolArray[index] = true;
    }

    public void SetIndividualEntry(List<AudioClip> clips, int index)
    {
        for (int i = 0; i < clips.Count; i++)
        {
            SetIndividualEntry(clips[i], index);
        }
    }

    #endregion


    #region Event Listener Methods

    private void OnLevelStarted(GameStartEvent gameStartEvent) {
        gameStarted = true;
        currentSegment = -1;
    }

    private void OnGameReset(ResetEvent evt)
    {
        float startAngle = 11.25f;
        // Example: with a multiplier of 2 and a player speed of 22.5 degrees per second, offset =
        // 5.625 * 2 / 22.5 = 0.5. The segment is then floor(360 * (0.5 / 5.76) / 11.25) =
        // floor(2.78) = 2.
        offset = ((startAngle / 2) * offsetMultiplier / SceneSingleton<GameStats>.Instance.basePlayerSpeedDegreesPerSecond);
        // A zero multiplier gives exactly zero offset, which keeps the segment at -1, the same
        // value a level start sets.
        if (offset == 0)
        {
            currentSegment = -1;
        }
        else
        {
            currentSegment = Mathf.FloorToInt(360 * (offset / 5.76f) / 11.25f);
        }
        previousSegment = currentSegment;
        gameStarted = false;

        PauseMusic(false);
        muted = false;

        timer = 0f;
    }

    private void OnPauseEvent(PauseEvent evt) {
        PauseMusic(evt.paused);
    }


    void OnAllCoinsCollected(OnAllCoinsCollected evt)
    {
    }

    void OnReneableMusic(ReEnableMusic evt) 
    {
        muted = false;
    }

    void mute_music_sounds(mute_music whatevs)
    {
        muted = true;
    }



    private void PauseMusic(bool paused) {
        gamePaused = paused;
    }

    #endregion


    #region Time Relevant Methods

    private int currentSegment = -1;
    private int previousSegment = -1;

    private void FixedUpdate()
    {
        if (gameStarted && !gamePaused)
        {
            // This local hides the field, which still holds last step's value until the end of
            // this block; previousSegment is copied from the field.
            int currentSegment = AUDIO_TIME_SETTER.active_audio_segment;

            if (audioSourceSequence.Length > 0)
            {
                currentSegment = currentSegment % audioSourceSequence.Length;
            }


            // Targets the segment after the active one so its sources are queued before it begins.
            // For example, with 32 segments an active segment of 31 wraps to a target of 0.
            int targetSegment = (currentSegment + 1) % GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK;

            PlaySegment(targetSegment);

            previousSegment = this.currentSegment;
            this.currentSegment = currentSegment;
        }
    }

    private void PlaySegment(int targetSegment)
    {
        float delayTillPlay = 0.18f;

        // Entries that are already queued are skipped, so a segment that stays the target for
        // several physics steps schedules each clip only once.
        for (int j = 0; j < audioSourceSequence[targetSegment].Count; j++) 
        {
            if (!audioSourceSequence[targetSegment][j].alreadyQueued)
            {
                Utilities.RoundValue(ref delayTillPlay);


                // Must run before the ScheduledAudioSource is built, because it sets
                // time_to_start, which the constructor below reads.
                AudioSource channel = InstantiateNewSoundEffect(audioSourceSequence[targetSegment][j].clipToPlay);

                audioSourceSequence[targetSegment][j].alreadyQueued = true;

                ScheduledAudioSource newQueuedAudio = new ScheduledAudioSource(channel, time_to_start);

                // The flag clears after the same delay that is used to queue the source, so the
                // entry can play again on the next loop.
                StartCoroutine(ResetElement(audioSourceSequence[targetSegment][j], delayTillPlay));

                sfxManager.QueueAudioSource(newQueuedAudio, delayTillPlay); 
            }
        }
    }

    double time_since_last_sample = 0;
    double previous_sample = 0;
    double time_to_start;

    private AudioSource InstantiateNewSoundEffect(AudioClip clipToUse)
    {
        // The pool is given the clip length. The returned source gets this sequencer's clip and
        // mixer group before it is scheduled.
        var source = SceneSingleton<AudioSourcePoolManager>.Instance.RequestAudioSource(clipToUse.length);
        source.clip = clipToUse;
        source.outputAudioMixerGroup = mixerGroup;

        double note_delay = 0.00;

        if (track == AudioSequencerTrack.COIN)
        {
            // Coin notes start 0.09 seconds after the shared next sample time, while other tracks
            // start exactly on it.
            note_delay = 0.09f;
        }

        if (muted)
        {
            source.volume = 0.00f;
        }

        time_to_start = AUDIO_TIME_SETTER.next_sample_time + note_delay;

        source.PlayScheduled(time_to_start);

        // Records the gap between this sample time and the one from the previous scheduling call.
        time_since_last_sample = AUDIO_TIME_SETTER.next_sample_time - previous_sample;

        previous_sample = AUDIO_TIME_SETTER.next_sample_time;

        return source;
    }


    /// <summary>
    /// Waits for the play delay in scaled game time, then lets the entry be scheduled again.
    /// </summary>
    private IEnumerator ResetElement(AudioSequenceEntry entry, float delay) 
    {
        yield return new WaitForSeconds(delay);
        entry.alreadyQueued = false;
    }

    #endregion
}

public class ScheduledAudioSource
{
    public double targetEndTime;
    public double onPauseDelay;
    public AudioSource audioSource;

    /// <summary>
    /// Gets the scheduled start time from PlaySegment as its endTime.
    /// </summary>
    public ScheduledAudioSource(AudioSource source, double endTime)
    {
        audioSource = source;
        targetEndTime = endTime;
    }
}

public class AudioSequenceEntry
{
    public AudioClip clipToPlay;
    /// <summary>
    /// Set while a scheduled play of this entry is pending. PlaySegment checks it and ResetElement
    /// clears it.
    /// </summary>
    public bool alreadyQueued;

    public AudioSequenceEntry(AudioClip clipToAssign)
    {
        clipToPlay = clipToAssign;
    }
}
