using System.Collections;
using UnityEngine;

/// <summary>
/// The player. Runs the current x handler (which turns the level) and y handler (which works out
/// the vertical velocity) each fixed step and moves the player by that velocity. Taps go to the y
/// handler; solutions are recorded and played back against screen_tap_timer.
/// </summary>
public class PlayerController : SceneSingleton<PlayerController>
{
    // Fixed steps since the level started, the time base of recorded and played solutions
    public static float screen_tap_timer;
    public static int solution_index;
    public static CELL_ID special_platform_type;

    public int currentDirection = 1;
    public float speed_multiplier = 1;

    [SerializeField] private Transform playerGraphic;
    [SerializeField] private float platformRange = 1f;

    [SerializeField] private BaseXPhysicsHandler defaultXPhysics;
    [SerializeField] private CelebrationPhysicsX celebrationXPhysics;
    [SerializeField] private DefaultYPhysicsHandler defaultYPhysics;
    [SerializeField] private HoverYPhysicsHandler hoverYPhysics;
    [SerializeField] private sticky_y_physics stickyYPhysics;
    [SerializeField] private CelebrationPhysicsY celebrationYPhysics;

    private BaseXPhysicsHandler xPhysics;
    private BaseYPhysicsHandler yPhysics;

    private float yVelocity;
    private float inputTimer;
    private bool gameStarted;
    private bool dead;

    public void Reset()
    {
        // The level end switches the controller off, a retry switches it back on.
        enabled = true;
        StopCoroutine("PlatformDeathDelay");

        gameStarted = false;
        dead = false;
        yVelocity = 0;
        inputTimer = 0;
        speed_multiplier = 1;

        // The player waits at the start marker until PreLevelManager drops it.
        transform.position = new Vector3(0, SceneSingleton<GameStats>.Instance.levelStartHeightInCells * GlobalSettings.LAYER_THICKNESS, 0);
        set_physics(PHYSICS_ABILITY_CHANGE.DEFAULT);
    }

    public void reset_direction()
    {
        currentDirection = SceneSingleton<GameStats>.Instance.startDirection;
    }

    public void reset_solution_data()
    {
        solution_index = 0;
        screen_tap_timer = 0;
    }

    /// <summary>
    /// Called by PreLevelManager when the player is dropped into the level.
    /// </summary>
    public void start_level()
    {
        gameStarted = true;
        screen_tap_timer = 0;
        EventsManager.Raise(new ReEnableMusic());
        EventsManager.Raise(new GameStartEvent());
    }

    public void set_physics(PHYSICS_ABILITY_CHANGE ability)
    {
        if (ability == PHYSICS_ABILITY_CHANGE.FLOAT)
            change_handlers(defaultXPhysics, hoverYPhysics);
        else if (ability == PHYSICS_ABILITY_CHANGE.STICKY)
            change_handlers(defaultXPhysics, stickyYPhysics);
        else if (ability == PHYSICS_ABILITY_CHANGE.CELEBRATION)
        {
            change_handlers(celebrationXPhysics, celebrationYPhysics);
            // The player flies up out of the level and stays there.
            celebrationYPhysics.MakePlayerJump(ref yVelocity, SceneSingleton<GameStats>.Instance.levelEndHeightInCells * GlobalSettings.LAYER_THICKNESS - transform.position.y);
        }
        else
            change_handlers(defaultXPhysics, defaultYPhysics);
    }

    void change_handlers(BaseXPhysicsHandler newX, BaseYPhysicsHandler newY)
    {
        if (xPhysics != newX)
        {
            if (xPhysics != null)
                xPhysics.Deactivate();
            xPhysics = newX;
            xPhysics.Initialize(OnWallHit);
        }
        if (yPhysics != newY)
        {
            if (yPhysics != null)
                yPhysics.Deactivate();
            yPhysics = newY;
            yPhysics.Initialize(platformRange);
        }
    }

    /// <summary>
    /// A jump pad: the current y handler throws the player up to height.
    /// </summary>
    public void jump(float height)
    {
        yPhysics.MakePlayerJump(ref yVelocity, height);
    }

    /// <summary>
    /// Moves the player through the centre to the other side of the ring, warpStartHeight layers
    /// out.
    /// </summary>
    public void warp_player()
    {
        float side = transform.position.y > 0 ? -1 : 1;
        yVelocity = 0;
        transform.position = new Vector3(0, side * SceneSingleton<GameStats>.Instance.warpStartHeight * GlobalSettings.LAYER_THICKNESS, 0);
        // Stops the landing that triggered the warp from also firing the edge check.
        DefaultYPhysicsHandler.teleport_fix = true;
        EventsManager.Raise(new WarpEvent(true));
    }

    void OnWallHit()
    {
        currentDirection = -currentDirection;
        EventsManager.Raise(new OnWallHitEvent());
    }

    public Vector3 GetPlayerGraphicPos()
    {
        if (playerGraphic != null)
            return playerGraphic.position;
        return transform.position;
    }

    /// <summary>
    /// Called every frame a daily challenge is failed, so only the first call counts.
    /// </summary>
    public void kill_player(bool platformDeath = false)
    {
        if (dead || !gameStarted || GameManager.level_complete)
            return;
        dead = true;
        EventsManager.Raise(new OnPlayerDeath(platformDeath, GetPlayerGraphicPos()));
        if (platformDeath)
            StartCoroutine("PlatformDeathDelay");
    }

    IEnumerator PlatformDeathDelay()
    {
        yield return new WaitForSeconds(SceneSingleton<GameStats>.Instance.deathDelay);
        EventsManager.Raise(new PlatformDeathDelayFinished());
    }

    /// <summary>
    /// Sideways, keeping the height: the game camera follows the player's height.
    /// </summary>
    public void move_player_offscreen()
    {
        transform.position = new Vector3(1000, transform.position.y, transform.position.z);
    }

    void Update()
    {
        // Taps before the drop belong to PreLevelManager; a paused game takes none.
        if (gameStarted && !dead && Time.timeScale > 0 && Input.GetMouseButtonDown(0) && !solution_playing())
        {
            // Kept for a short time, so a tap just before landing still jumps.
            inputTimer = SceneSingleton<GameStats>.Instance.cachedInputTime;
        }
    }

    void FixedUpdate()
    {
        if (!gameStarted || dead)
            return;

        screen_tap_timer += 1;

        if (solution_playing())
        {
            int tap_time = solution_tap_time();
            if (tap_time > 0 && screen_tap_timer >= tap_time)
                tap();
        }
        else if (inputTimer > 0)
        {
            if (tap())
                inputTimer = 0;
            else
                inputTimer -= Time.fixedDeltaTime;
        }

        float speed = SceneSingleton<GameStats>.Instance.basePlayerSpeedDegreesPerSecond * speed_multiplier * currentDirection;
        xPhysics.UpdateXPhysics(ref speed);
        if (dead)
            return;

        yPhysics.UpdateYPhysics(ref yVelocity, currentDirection);
        if (dead)
            return;

        transform.position += new Vector3(0, yVelocity * Time.fixedDeltaTime, 0);

        // Fell through the centre and out past the far side of the level.
        if (transform.position.y < -SceneSingleton<GameStats>.Instance.levelStartHeightInCells * GlobalSettings.LAYER_THICKNESS)
            kill_player();
    }

    /// <summary>
    /// Returns true when the y handler took the tap. The handler moves solution_index on, so the
    /// tap time is recorded under the index it had before.
    /// </summary>
    bool tap()
    {
        int index = solution_index;
        xPhysics.OnPlayerInput();
        if (!yPhysics.OnInputPressed(ref yVelocity, SceneSingleton<GameStats>.Instance.heightToJump))
            return false;

        if (Solution_Manager.solution_recording)
        {
            Solution_Manager.live_taps_recorded_[index] = (int)screen_tap_timer;
            if (index < SceneSingleton<Solution_Manager>.Instance.live_taps_recorded_for_dev.Length)
                SceneSingleton<Solution_Manager>.Instance.save_to_solution_array_for_dev(index, (int)screen_tap_timer);
        }
        return true;
    }

    bool solution_playing()
    {
        return Solution_Manager.solution_playback_taps || Solution_Manager.solution_playback_time
            || Solution_Manager.solution_show_replay || Solution_Manager.playing_maunal_taps;
    }

    // 0 means no tap is left to play
    int solution_tap_time()
    {
        if (Solution_Manager.playing_maunal_taps)
        {
            if (solution_index >= SceneSingleton<Solution_Manager>.Instance.live_taps_recorded_for_dev.Length)
                return 0;
            return SceneSingleton<Solution_Manager>.Instance.get_manual_solution_data(solution_index);
        }
        if (Solution_Manager.solution_show_replay)
            return Solution_Manager.live_taps_recorded_[solution_index];
        if (Solution_Manager.solution_playback_taps)
            return Solution_Manager.solution_array_taps_[solution_index];
        return Solution_Manager.solution_array_time_[solution_index];
    }
}
