using UnityEngine;

/// <summary>
/// Turns the cells the physics handlers report into abilities: death, jump pad, speed boost,
/// float, teleport and sticky. Each one is announced with a SpecialAbilityEvent (sounds, bass
/// notes, trails and the tile flash), and handler swaps go through PhysicsAbilityChangeEvent.
/// </summary>
public class PhysicsAbilityManager : SceneSingleton<PhysicsAbilityManager>
{
    private PHYSICS_ABILITY_CHANGE currentAbility;
    private float speedTimer;
    private bool playerDead;

    protected override void Awake()
    {
        base.Awake();
        EventsManager.AddListener<AbilityCellOverlapEvent>(OnCellOverlap);
        EventsManager.AddListener<PhysicsAbilityChangeEvent>(OnPhysicsAbilityChange);
        EventsManager.AddListener<OnAllCoinsCollected>(OnAllCoinsCollected);
        EventsManager.AddListener<OnPlayerDeath>(OnPlayerDeath);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventsManager.RemoveListener<AbilityCellOverlapEvent>(OnCellOverlap);
        EventsManager.RemoveListener<PhysicsAbilityChangeEvent>(OnPhysicsAbilityChange);
        EventsManager.RemoveListener<OnAllCoinsCollected>(OnAllCoinsCollected);
        EventsManager.RemoveListener<OnPlayerDeath>(OnPlayerDeath);
    }

    /// <summary>
    /// Runs after PlayerController.Reset, which has already put the default handlers back.
    /// </summary>
    public void Reset()
    {
        currentAbility = PHYSICS_ABILITY_CHANGE.DEFAULT;
        speedTimer = 0;
        playerDead = false;
        DefaultYPhysicsHandler.teleport_fix = false;
    }

    private void OnPlayerDeath(OnPlayerDeath evt)
    {
        playerDead = true;
    }

    private void OnCellOverlap(AbilityCellOverlapEvent evt)
    {
        CELL_ID cell = evt.overlappedCell;
        // Plain, coin and empty cells carry no ability; a dead player or a finished level takes none.
        if (cell != CELL_ID.DEATH && cell != CELL_ID.JUMP && cell != CELL_ID.SPEED && cell != CELL_ID.FLOAT
            && cell != CELL_ID.TELEPORT && cell != CELL_ID.STICKY)
            return;
        if (playerDead || currentAbility == PHYSICS_ABILITY_CHANGE.CELEBRATION)
            return;

        PlayerController.special_platform_type = cell;
        if (evt.firstOverlap)
        {
            SpecialAbilityEvent.cell_index = evt.cellIndex;
            SpecialAbilityEvent.cell_id = cell;
            if (cell == CELL_ID.FLOAT)
                SpecialAbilityEvent.float_pulse_status = 1;
        }
        EventsManager.Raise(new SpecialAbilityEvent(cell, evt.firstOverlap, evt.cellIndex));

        PlayerController player = SceneSingleton<PlayerController>.Instance;
        GameStats stats = SceneSingleton<GameStats>.Instance;

        if (cell == CELL_ID.DEATH)
        {
            player.kill_player(true);
        }
        else if (cell == CELL_ID.JUMP)
        {
            // Only the default y handler can jump, so float and sticky end here.
            EventsManager.Raise(new PhysicsAbilityChangeEvent(PHYSICS_ABILITY_CHANGE.DEFAULT));
            player.jump(stats.blueJumpHeight);
        }
        else if (cell == CELL_ID.SPEED)
        {
            // Another speed cell restarts the boost.
            player.speed_multiplier = stats.speedBoostMultiplier;
            speedTimer = stats.speedBoostTimePeriod;
        }
        else if (cell == CELL_ID.FLOAT)
        {
            EventsManager.Raise(new PhysicsAbilityChangeEvent(PHYSICS_ABILITY_CHANGE.FLOAT));
        }
        else if (cell == CELL_ID.TELEPORT)
        {
            EventsManager.Raise(new PhysicsAbilityChangeEvent(PHYSICS_ABILITY_CHANGE.WARP));
        }
        else if (cell == CELL_ID.STICKY)
        {
            EventsManager.Raise(new PhysicsAbilityChangeEvent(PHYSICS_ABILITY_CHANGE.STICKY));
        }
    }

    /// <summary>
    /// Raised here for cells and by the float and sticky handlers to drop back to default.
    /// </summary>
    private void OnPhysicsAbilityChange(PhysicsAbilityChangeEvent evt)
    {
        PHYSICS_ABILITY_CHANGE previous = currentAbility;
        // The celebration lasts until the next reset; a warp always runs.
        if (previous == PHYSICS_ABILITY_CHANGE.CELEBRATION || (evt.ability == previous && evt.ability != PHYSICS_ABILITY_CHANGE.WARP))
            return;

        PlayerController player = SceneSingleton<PlayerController>.Instance;
        player.set_physics(evt.ability);
        currentAbility = evt.ability;

        if (evt.ability == PHYSICS_ABILITY_CHANGE.WARP)
        {
            player.warp_player();
            currentAbility = PHYSICS_ABILITY_CHANGE.DEFAULT;
        }

        if (previous == PHYSICS_ABILITY_CHANGE.FLOAT)
            EventsManager.Raise(new SpecialAbilityFinishedEvent(CELL_ID.FLOAT));
        if (previous == PHYSICS_ABILITY_CHANGE.STICKY)
            EventsManager.Raise(new SpecialAbilityFinishedEvent(CELL_ID.STICKY));

        EventsManager.Raise(new BasePhysicsHandlerChange());
    }

    private void OnAllCoinsCollected(OnAllCoinsCollected evt)
    {
        EventsManager.Raise(new PhysicsAbilityChangeEvent(PHYSICS_ABILITY_CHANGE.CELEBRATION));
    }

    void FixedUpdate()
    {
        if (speedTimer > 0)
        {
            speedTimer -= Time.fixedDeltaTime;
            if (speedTimer <= 0)
            {
                SceneSingleton<PlayerController>.Instance.speed_multiplier = 1;
                EventsManager.Raise(new SpecialAbilityFinishedEvent(CELL_ID.SPEED));
                EventsManager.Raise(new OnSpeedEventFinished());
            }
        }
    }
}
