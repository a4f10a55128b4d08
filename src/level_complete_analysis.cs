using UnityEngine;

/// <summary>
/// Counts which abilities a level holds, for the upload data: death cells are counted as the
/// level is built, the others as the player uses them in the current attempt.
/// </summary>
public class level_complete_analysis : SceneSingleton<level_complete_analysis>
{
    public static int num_1bounces;
    public static int num_2zoom;
    public static int num_3explode;
    public static int num_4float;
    public static int num_5warp;
    public static int num_6sticky;

    protected override void Awake()
    {
        base.Awake();
        EventsManager.AddListener<SpecialAbilityEvent>(OnSpecialAbility);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventsManager.RemoveListener<SpecialAbilityEvent>(OnSpecialAbility);
    }

    public void reset_level_analysis_live()
    {
        num_1bounces = 0;
        num_2zoom = 0;
        num_4float = 0;
        num_5warp = 0;
        num_6sticky = 0;
    }

    public void reset_level_analysis_death()
    {
        num_3explode = 0;
    }

    public void num_explodes_in_level()
    {
        num_3explode++;
    }

    private void OnSpecialAbility(SpecialAbilityEvent evt)
    {
        if (!evt.firstOverlap)
            return;
        if (evt.overlappedCell == CELL_ID.JUMP) num_1bounces++;
        if (evt.overlappedCell == CELL_ID.SPEED) num_2zoom++;
        if (evt.overlappedCell == CELL_ID.FLOAT) num_4float++;
        if (evt.overlappedCell == CELL_ID.TELEPORT) num_5warp++;
        if (evt.overlappedCell == CELL_ID.STICKY) num_6sticky++;
    }
}
