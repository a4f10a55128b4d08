/// <summary>
/// Raised by the physics handlers when the player overlaps a cell; only PhysicsAbilityManager
/// hears it and turns it into the ability.
/// </summary>
public class AbilityCellOverlapEvent : SpecialAbilityEvent
{
    public AbilityCellOverlapEvent(CELL_ID cell, bool first, int index) : base(cell, first, index)
    {
    }
}
