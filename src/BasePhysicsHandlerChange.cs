/// <summary>
/// Raised after the player's physics handlers have been swapped.
/// </summary>
public class BasePhysicsHandlerChange : GameEvent
{
    public BasePhysicsHandlerChange()
    {
    }
}
