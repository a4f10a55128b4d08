/// <summary>
/// Game event carrying whether the game is paused, fixed at construction.
/// </summary>
public class PauseEvent: GameEvent
{
    public bool paused;
    public PauseEvent(bool pause)
    {
        paused = pause;
    }
}
