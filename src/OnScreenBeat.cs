/*
 * Flashes an object in time with the loop. While a level runs and is not paused, a timer advances
 * through the loop length and is turned into one of 32 segments of 11.25 degrees each. On entering
 * a segment that is a multiple of interval, the object is shown for onScreenTime seconds. Start,
 * reset and pause events from EventsManager control when the timer runs.
 */
using System.Collections;
using UnityEngine;

public class OnScreenBeat : MonoBehaviour
{
    bool gameStarted = false;
    double timer;
    int currentSegment = -1;
    [SerializeField] private int interval;
    [SerializeField] private float onScreenTime = 0.05f;
    [SerializeField] GameObject obj;
    private bool isPaused;

    void Awake()
    {
        EventsManager.AddListener<GameStartEvent>(OnLevelStarted);
        EventsManager.AddListener<ResetEvent>(OnResetEvent);
        EventsManager.AddListener<PauseEvent>(OnPauseEvent);


        float angleDifferencePerFrame = 360 / 32f;

        // Starts half a segment early: at 200 degrees per second, -(11.25 / 200) / 2 ≈ -0.028 s,
        // which shifts every segment boundary by that amount.
        timer = -(angleDifferencePerFrame / SceneSingleton<GameStats>.Instance.basePlayerSpeedDegreesPerSecond)/2;
    }
    void OnLevelStarted(GameStartEvent gameStartEvent)
    {
        gameStarted = true;
    }
    void OnResetEvent(ResetEvent resetEvent)
    {
        gameStarted = false;

        float angleDifferencePerFrame = 360 / 32f;
        timer = -(angleDifferencePerFrame / SceneSingleton<GameStats>.Instance.basePlayerSpeedDegreesPerSecond) / 2;
    }
    void OnPauseEvent(PauseEvent resetEvent)
    {
        isPaused = resetEvent.paused;
    }
    void OnDestroy()
    {
        EventsManager.RemoveListener<GameStartEvent>(OnLevelStarted);
        EventsManager.RemoveListener<ResetEvent>(OnResetEvent);
        EventsManager.RemoveListener<PauseEvent>(OnPauseEvent);
    }
    void FixedUpdate()
    {
        if (gameStarted && !isPaused)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step.
            timer += Time.deltaTime;
            // C# % keeps the sign, so the negative start value stays negative until it passes zero
            // and maps to segment -1, which matches the initial currentSegment and causes no
            // flash.
            timer = timer % GlobalSettings.CURRENT_LOOP_LENGTH;

            // Example: a loop length of 4 s with timer 1.0 gives 90 degrees, so segment 8.
            int targetActiveSegmentNumber = (Mathf.FloorToInt((float)(360 * ((float)timer / GlobalSettings.CURRENT_LOOP_LENGTH)) / 11.25f));

            if (currentSegment != targetActiveSegmentNumber)
            {
                // interval must be non-zero. With interval 4, segments 0, 4, 8 and so on flash.
                if (targetActiveSegmentNumber % interval == 0)
                {
                    obj.SetActive(true);
                    StartCoroutine(ShowObj());
                }
            }
            currentSegment = targetActiveSegmentNumber;
        }
    }

    IEnumerator ShowObj()
    {
        yield return new WaitForSeconds(onScreenTime);
        obj.SetActive(false);
    }
}
