/*
 * Plays gameplay sound effects in step with the music's 32-segment loop. A death overlap plays at
 * once. Speed and float or sticky overlaps become pending start requests for looping sources, and
 * other cells become clips in cachedEvents, each tagged with the segment chosen by GetTargetIndex.
 * Each FixedUpdate, while the level is started and not paused, PlaySegment runs for the upcoming
 * segment, and also for the current one when it changes, starting matching sounds with
 * PlayScheduled at AUDIO_TIME_SETTER.next_sample_time. Reset, pause and mute events stop or
 * silence the speed and hover loops, and win-screen helpers schedule their own sources or cache
 * clips.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class OneShotSoundEffectManager : SceneSingleton<OneShotSoundEffectManager>
{

    /// <summary>
    /// Last segment seen by FixedUpdate. It starts at -1 so the first running step counts as a
    /// change.
    /// </summary>
    [SerializeField] private int currentSegment = -1;
    [SerializeField] private AudioClip jumpSoundEffect;
    [SerializeField] private AudioClip deathSoundEffect;
    [SerializeField] private AudioClip warpSoundEffect;
    
    [SerializeField] private AudioClip celebrationStartAudioClip;
    [SerializeField] private AudioClip win_segment_AudioClip;
    [SerializeField] private AudioClip coin_bonus_AudioClip;
    [SerializeField] private AudioClip firework_AudioClip;
    [SerializeField] private AudioClip firework_complete_AudioClip;
    [SerializeField] private AudioClip win_menu_popup_AudioClip;
    [SerializeField] private AudioClip musicEnabledAudioClip;
    
    [SerializeField] private AudioSource audioSourcePrefab;
    [SerializeField] private AudioSource speedAudioSource;
    [SerializeField] private AudioSource hoverAudioSource;
    
    [SerializeField] private AudioSource win_coins_AudioSource;
    [SerializeField] private AudioSource win_segments_AudioSource_1;
    [SerializeField] private AudioSource win_segments_AudioSource_2;
    [SerializeField] private AudioSource win_segments_AudioSource_3;
    [SerializeField] private AudioMixerGroup sfxGroup;
    private bool gameStarted = false;
    private bool gamePaused = false;
    /// <summary>
    /// Created in Awake and holds recently started one-shots so that a pause can stop them and an
    /// unpause can reschedule them.
    /// </summary>
    private QueuedSFXManager sfxManager;

    [SerializeField]
    private int sequencePlacementOffset = 1;
    private float offset;
    [SerializeField] private float offsetMultiplier;
    /// <summary>
    /// Pending start requests for the speed loop and the hover loop, each holding the segment it
    /// should start on. They are null when nothing is pending.
    /// </summary>
    private CachedSpeedEvent cachedSpeedEvent;
    private CachedSpeedEvent cachedFloatEvent;

    /// <summary>
    /// Pending one-shot clips, each with a target segment, removed once played.
    /// </summary>
    private List<CachedEvent> cachedEvents = new List<CachedEvent>();
    /// <summary>
    /// NaN until the first segment change after a start or reset. PlaySegment plays cached
    /// one-shots only once it has a value, and its value is otherwise only tested for NaN.
    /// </summary>
    private double endTick = double.NaN;

    void Awake()
    {
        // Added at runtime on this same GameObject, so it shares this object's lifetime.
        sfxManager = gameObject.AddComponent<QueuedSFXManager>();
        EventsManager.AddListener<SpecialAbilityEvent>(PlayEffectForPlatform);
        EventsManager.AddListener<OnAllCoinsCollected>(OnAllCoinsCollected);
        EventsManager.AddListener<GameStartEvent>(OnLevelStarted);
        EventsManager.AddListener<PauseEvent>(OnPauseEvent);
        EventsManager.AddListener<ResetEvent>(OnReset);
        EventsManager.AddListener<SpecialAbilityFinishedEvent>(OnSpeedEventDeactivated);
        EventsManager.AddListener<OnCeilingOrFloorHit>(OnCeilingOrFloorHitEvent);
        EventsManager.AddListener<mute_music>(mute_music_sounds);

        float angleDifferencePerFrame = 11.25f;
        offset = (angleDifferencePerFrame / 2) * offsetMultiplier / SceneSingleton<GameStats>.Instance.basePlayerSpeedDegreesPerSecond;
    }
    void OnLevelStarted(GameStartEvent gameStartEvent)
    {
        gameStarted = true;
    }
    void OnDestroy()
    {
        EventsManager.RemoveListener<SpecialAbilityEvent>(PlayEffectForPlatform);
        EventsManager.RemoveListener<OnAllCoinsCollected>(OnAllCoinsCollected);
        EventsManager.RemoveListener<GameStartEvent>(OnLevelStarted);
        EventsManager.RemoveListener<PauseEvent>(OnPauseEvent);
        EventsManager.RemoveListener<ResetEvent>(OnReset);
        EventsManager.RemoveListener<SpecialAbilityFinishedEvent>(OnSpeedEventDeactivated);
        EventsManager.RemoveListener<OnCeilingOrFloorHit>(OnCeilingOrFloorHitEvent);
        EventsManager.RemoveListener<mute_music>(mute_music_sounds);
    }

    void OnSpeedEventDeactivated(SpecialAbilityFinishedEvent evt)
    {
        // Only the end of the speed ability stops the speed loop. Other abilities ending leave it
        // playing.
        if (evt.ability == CELL_ID.SPEED)
        {
            speedAudioSource.Stop();
        }
    }
    void OnCeilingOrFloorHitEvent(OnCeilingOrFloorHit hit)
    {
        // Any ceiling or floor hit stops the hover loop.
        hoverAudioSource.Stop();
    }

    void OnPauseEvent(PauseEvent evt)
    {
        PauseMusic(evt.paused);
    }
    void OnReset(ResetEvent evt)
    {
        gameStarted = false;
        // A reset also restores full volume and clears endTick, so cached one-shots wait for the
        // next segment change.
        PauseMusic(false);
        speedAudioSource.Stop();
        hoverAudioSource.Stop();
        endTick = double.NaN;
    }

    /// <summary>
    /// Pausing only changes the loops' volume to 0 and unpausing sets it to 1. Neither stops the
    /// sources, which keep their position.
    /// </summary>
    void PauseMusic(bool paused)
    {
        gamePaused = paused;
        if (paused)
        {
            speedAudioSource.volume = 0f;
            hoverAudioSource.volume = 0f;
        }
        if (!paused)
        {
            speedAudioSource.volume = 1f;
            hoverAudioSource.volume = 1f;
        }
    }

    /// <summary>
    /// Silences both loops without changing gamePaused. The next unpause or reset sets the volume
    /// back to 1.
    /// </summary>
    void mute_music_sounds(mute_music whatevs)
    {
        speedAudioSource.volume = 0f;
        hoverAudioSource.volume = 0f;
    }
    void FixedUpdate()
    {
        if (gameStarted && !gamePaused)
        {
            float angleDifferencePerFrame = Time.fixedDeltaTime;

            angleDifferencePerFrame *= GlobalSettings.MUSIC_PLAYBACK_SPEED;
            Utilities.RoundValue(ref angleDifferencePerFrame);

            // The segment comes from AUDIO_TIME_SETTER rather than local time, keeping effects
            // tied to the audio clock.
            int targetActiveSegmentNumber = AUDIO_TIME_SETTER.active_audio_segment;
            // The segment after the active one, wrapping so that 31 gives 0.
            int targetSequencePlacementNumber = (targetActiveSegmentNumber + 1) % 32;

            if (currentSegment != targetActiveSegmentNumber)
            {
                // On a change this runs before endTick is set, so right after a start or reset the
                // cached one-shots for the current segment are skipped here. The call for the next
                // segment below can play them.
                PlaySegment(targetActiveSegmentNumber);
                // After this, endTick has a value until the next reset.
                endTick = AudioSettings.dspTime + 0.18f;
            }

            // Runs every fixed step, so anything cached for the next segment starts as soon as
            // that segment is the upcoming one.
            PlaySegment(targetSequencePlacementNumber);

            currentSegment = targetActiveSegmentNumber;
        }
    }

    void PlaySegment(int targetSegment)
    {
        if (!double.IsNaN(endTick))
        {
            // Iterates backwards so RemoveAt does not skip entries. Every matching entry plays, so
            // two clips cached for one segment both sound.
            for (int i = cachedEvents.Count - 1; i >= 0; i--)
            {
                if (cachedEvents[i].targetSegment == targetSegment)
                {
                    AudioSource audioSrc = InstantiateNewSoundEffect(cachedEvents[i].clip);
                    cachedEvents.RemoveAt(i);

                    ScheduledAudioSource scheduledSource = new ScheduledAudioSource(audioSrc,0);
                    // Held by QueuedSFXManager for 0.18 s, so a pause within that window stops it
                    // and the matching unpause reschedules it.
                    sfxManager.QueueAudioSource(scheduledSource,0.18f);
                }
            }
        }

        // A matching speed request is consumed either way, but the loop is only started if it is
        // not already playing, so a repeat request does not restart it.
        if (cachedSpeedEvent != null && cachedSpeedEvent.targetSegment == targetSegment)
        {
            if (!speedAudioSource.isPlaying)
            {
                speedAudioSource.PlayScheduled(AUDIO_TIME_SETTER.next_sample_time);
                cachedSpeedEvent = null;
            }

            else
            {
                cachedSpeedEvent = null;
            }
        }

        // Same rule as the speed loop, applied to the hover source.
        if (cachedFloatEvent != null && cachedFloatEvent.targetSegment == targetSegment)
        {
            if (!hoverAudioSource.isPlaying)
            {
                hoverAudioSource.PlayScheduled(AUDIO_TIME_SETTER.next_sample_time);
                cachedFloatEvent = null;
            }

            else
            {
                cachedFloatEvent = null;
            }
        }
    }

    void PlayEffectForPlatform(SpecialAbilityEvent evt)
    {
        // Only the first overlap with a cell triggers a sound.
        if (evt.firstOverlap)
        {
            if (evt.overlappedCell == CELL_ID.DEATH)
            {
                // Death bypasses caching and plays at the next scheduled sample time.
                InstantiateNewSoundEffect(deathSoundEffect);
            }

            else if (evt.overlappedCell == CELL_ID.SPEED)
            {
                cachedSpeedEvent = new CachedSpeedEvent();
                cachedSpeedEvent.targetSegment = GetTargetIndex();
            }

            else if (evt.overlappedCell == CELL_ID.FLOAT)
            {
                cachedFloatEvent = new CachedSpeedEvent();
                cachedFloatEvent.targetSegment = GetTargetIndex();
            }

            else if (evt.overlappedCell == CELL_ID.STICKY)
            {
                // STICKY shares the hover request with FLOAT, so both start hoverAudioSource.
                cachedFloatEvent = new CachedSpeedEvent();
                cachedFloatEvent.targetSegment = GetTargetIndex();
            }

            else
            {
                // Any other cell is cached as a one-shot with the clip from GetClipForEvent.
                AudioClip clip = GetClipForEvent(evt.overlappedCell);

                AddCachedEvent(clip);
            }
        }
    }

    private void AddCachedEvent(AudioClip clip)
    {
        CachedEvent cachedEvent = new CachedEvent();
        cachedEvent.clip = clip;
        cachedEvent.targetSegment = GetTargetIndex();
        cachedEvents.Add(cachedEvent);

    }

    /// <summary>
    /// Picks the segment after the active one, or two ahead once fixed_frame_count reaches 10,
    /// wrapping at 32. Example: active 30 with a count of 12 gives 31 + 1 = 32, which wraps to 0.
    /// Active 31 gives 0, or 1 with a count of 10 or more.
    /// </summary>
    private int GetTargetIndex()
    {
        int targetActiveSegmentNumber = (AUDIO_TIME_SETTER.active_audio_segment + 1) % 32;

        if (AUDIO_TIME_SETTER.fixed_frame_count >= 10)
        {
            targetActiveSegmentNumber += 1;
        }

        if (targetActiveSegmentNumber >= 32)
        {
            targetActiveSegmentNumber = 0;
        }

        return targetActiveSegmentNumber;
    }

    /// <summary>
    /// Only JUMP and TELEPORT have clips. Any other cell returns null.
    /// </summary>
    public AudioClip GetClipForEvent(CELL_ID eventID)
    {
        switch (eventID)
        {
            case CELL_ID.JUMP:
                return jumpSoundEffect;
            case CELL_ID.TELEPORT:
                return warpSoundEffect;
            default:
                return null;
        }
    }

    void OnAllCoinsCollected(OnAllCoinsCollected evt)
    {
        // The celebration clip is optional. When set, it is cached for the next segment like other
        // one-shots.
        if (celebrationStartAudioClip != null)
        {
            AddCachedEvent(celebrationStartAudioClip);
        }
    }

    /// <summary>
    /// seg_num 1 to 3 selects a source. Any other value plays nothing.
    /// </summary>
    public void play_win_circle_segment(int seg_num)
    {
        if (seg_num == 1)
        {
            win_segments_AudioSource_1.PlayScheduled(AUDIO_TIME_SETTER.next_sample_time);
        }
        if (seg_num == 2)
        {
            win_segments_AudioSource_2.PlayScheduled(AUDIO_TIME_SETTER.next_sample_time);
        }
        if (seg_num == 3)
        {
            win_segments_AudioSource_3.PlayScheduled(AUDIO_TIME_SETTER.next_sample_time);
        }
    }

    public void coin_bonus_sound()
    {
        // Plays on its own serialized source, not a pooled one, at the next scheduled sample time.
        win_coins_AudioSource.PlayScheduled(AUDIO_TIME_SETTER.next_sample_time);
    }

    public void play_firework_sound()
    {
        AddCachedEvent(firework_AudioClip);
    }

    public void play_firework_all_complete()
    {
        AddCachedEvent(firework_complete_AudioClip);
    }

    public void play_win_screen_pop_up()
    {
        AddCachedEvent(musicEnabledAudioClip);
    }

    public void play_player_death_sound()
    {
        InstantiateNewSoundEffect(deathSoundEffect);
    }

    /// <summary>
    /// Takes a pooled source requested with the clip's length, routes it to the SFX mixer group and
    /// schedules it at AUDIO_TIME_SETTER.next_sample_time. The source is returned so PlaySegment
    /// can queue it.
    /// </summary>
    AudioSource InstantiateNewSoundEffect(AudioClip clipToUse)
    {
        AudioSource newAudioSource = SceneSingleton<AudioSourcePoolManager>.Instance.RequestAudioSource(clipToUse.length);
        newAudioSource.clip = clipToUse;
        newAudioSource.outputAudioMixerGroup = sfxGroup;
        newAudioSource.PlayScheduled(AUDIO_TIME_SETTER.next_sample_time);
        return newAudioSource;
    }
}

/// <summary>
/// A clip waiting for PlaySegment to reach targetSegment.
/// </summary>
public class CachedEvent
{ 
    public AudioClip clip;
    public int targetSegment;
}

/// <summary>
/// A start request for a looping source, holding only the segment to start on.
/// </summary>
public class CachedSpeedEvent
{
    public int targetSegment;
}
