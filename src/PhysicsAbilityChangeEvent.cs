/// <summary>
/// Asks PhysicsAbilityManager to swap the player's physics to the given ability.
/// </summary>
public class PhysicsAbilityChangeEvent : BasePhysicsHandlerChange
{
    public PHYSICS_ABILITY_CHANGE ability;

    public PhysicsAbilityChangeEvent(PHYSICS_ABILITY_CHANGE change)
    {
        ability = change;
    }
}
