/*
 * Counts elapsed time once the duration has been set through Initialize. When that time has
 * passed, it raises OnSpeedEventFinished and removes itself.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
    private float timeToTime;
    private float currentTimer = 0.01f;
    private int framesActive = 1;

    public void Initialize(float timeToCover) {
        timeToTime = timeToCover;
    }

    public void FixedUpdate() {
        currentTimer += Time.deltaTime;
        // The check passes only on every 36th call, so the event may fire up to 35 fixed steps
        // late.
        if (currentTimer >= timeToTime && framesActive % 36 == 0) {
            OnTimePassed();
        }
        framesActive++;
    }

    public void Reset() {
        currentTimer = 0.01f;
    }

    public void OnTimePassed() {
        EventsManager.Raise(new OnSpeedEventFinished());
        DestroyImmediate(this);
    }
}
