/*
 * Tracks one-shot audio sources for a fixed delay after they are queued, so a pause can stop them
 * and an unpause can reschedule each one by the time it had left. Entries leave the list when
 * their delay coroutine finishes or when a reset clears the whole list.
 */
using JetBrains.Annotations;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class QueuedSFXManager : MonoBehaviour
{
    List<ScheduledAudioSource> queuedAudioSources = new List<ScheduledAudioSource>();
    void Awake()
    {
        EventsManager.AddListener<PauseEvent>(OnPauseEvent);
        EventsManager.AddListener<ResetEvent>(OnGameReset);
    }
    void OnDestroy()
    {
        EventsManager.RemoveListener<PauseEvent>(OnPauseEvent);
        EventsManager.RemoveListener<ResetEvent>(OnGameReset);
    }
    public void QueueAudioSource(ScheduledAudioSource audioSource, float delay)
    {
        queuedAudioSources.Add(audioSource);
        // The coroutine removes the entry after delay seconds, whether or not it was paused in
        // between.
        StartCoroutine(RemoveAudioSource(audioSource, delay));
    }
    public IEnumerator RemoveAudioSource(ScheduledAudioSource audioSource, float delay)
    {
        yield return new WaitForSeconds(delay);
        queuedAudioSources.Remove(audioSource);
    }
    void OnPauseEvent(PauseEvent evt)
    {
        if (evt.paused)
        {
            for (int i = 0; i < queuedAudioSources.Count; i++)
            {
                // Stores the time left until targetEndTime, and resuming adds it to the current
                // DSP time. Example: with a target of 10.5, pausing at 10.4 stores 0.1.
                queuedAudioSources[i].onPauseDelay = queuedAudioSources[i].targetEndTime - AudioSettings.dspTime;
                queuedAudioSources[i].audioSource.Stop();
            }
        }
        if (!evt.paused)
        {
            for (int i = 0; i < queuedAudioSources.Count; i++)
            {
                queuedAudioSources[i].audioSource.PlayScheduled(AudioSettings.dspTime + queuedAudioSources[i].onPauseDelay);
            }
        }
    }
    void OnGameReset(ResetEvent evt)
    {
        // Clears tracking only. The sources themselves are not stopped here.
        queuedAudioSources.Clear();
    }
}
