/// <summary>
/// Raised by PhysicsAbilityManager when the player touches an ability cell. The statics hold the
/// last cell touched, so platform_controller can flash that tile.
/// </summary>
public class SpecialAbilityEvent : GameEvent
{
    public static int cell_index;
    public static CELL_ID cell_id;
    // 0 = nothing, 1 = a float tile waits to flash, 2 = it has flashed
    public static int float_pulse_status;

    public CELL_ID overlappedCell;
    public bool firstOverlap;
    public int cellIndex;

    public SpecialAbilityEvent(CELL_ID cell, bool first, int index)
    {
        overlappedCell = cell;
        firstOverlap = first;
        cellIndex = index;
    }
}
