using UnityEngine;

/// <summary>
/// The pre-game: after a reset the level idles until the first tap, then spins at
/// startRotateSpeed until it comes round to its start angle, where the player is dropped in.
/// </summary>
public class PreLevelManager : SceneSingleton<PreLevelManager>
{
    private bool waitingForTap;
    private bool spinning;

    public void Reset()
    {
        waitingForTap = true;
        spinning = false;
    }

    void Update()
    {
        // A paused game (time scale 0) takes no tap.
        if (waitingForTap && Time.timeScale > 0 && Input.GetMouseButtonDown(0))
        {
            waitingForTap = false;
            spinning = true;
            SceneSingleton<LevelGenerator>.Instance.hide_start_marker();
            if (TUTORIALS.Instance != null)
                TUTORIALS.Instance.TUTORIAL_hide_tap_screen();
        }
    }

    void FixedUpdate()
    {
        if (!spinning)
            return;

        GameStats stats = SceneSingleton<GameStats>.Instance;
        LevelSchematicManager level = SceneSingleton<LevelSchematicManager>.Instance;
        level.RotateTransform(stats.startRotateSpeed);

        // The shown angle is checked, so the level does not jump when the rotation is zeroed.
        float angle = level.transform.eulerAngles.z;
        if (angle < stats.rotationToDropPlayer || angle > 360 - stats.rotationToDropPlayer)
        {
            spinning = false;
            level.reset_to_zero();
            // The music bar starts with the level.
            SceneSingleton<AUDIO_TIME_SETTER>.Instance.reset_audio_timer();
            SceneSingleton<PlayerController>.Instance.start_level();
        }
    }
}
