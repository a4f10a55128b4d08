/// <summary>
/// Screen with no closing transition: its removal finishes as soon as it starts.
/// </summary>
public class GameUIScreen : BaseUIScreen
{
    public override void StartRemoveScreenFromStack(bool toRemoveFromStack)
    {
        base.StartRemoveScreenFromStack(toRemoveFromStack);
        ReadyToRemoveScreen();
    }

    public override void ReadyToRemoveScreen()
    {
        base.ReadyToRemoveScreen();
    }
}
