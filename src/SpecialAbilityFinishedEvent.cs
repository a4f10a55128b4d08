/// <summary>
/// Raised when an ability that lasts (speed, float, sticky) ends.
/// </summary>
public class SpecialAbilityFinishedEvent : GameEvent
{
    public CELL_ID ability;

    public SpecialAbilityFinishedEvent(CELL_ID finishedAbility)
    {
        ability = finishedAbility;
    }
}
