/// <summary>
/// Raised each time the player bounces off a wall and reverses direction.
/// </summary>
public class OnWallHitEvent : GameEvent
{
    public OnWallHitEvent()
    {
    }
}
