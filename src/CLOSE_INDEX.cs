/// <summary>
/// The transition types of Scroll_pop_ups.start_close_transition: what runs once a pop-up has closed.
/// </summary>
public static class CLOSE_INDEX
{
    public const int CLOSE = 0;
    public const int CLOSE_INDEX_BASIC = 1;
    public const int TRANSITION_TO_PLAY_MENU_MISSING_LEVEL_TUTORIAL = 10;
    public const int TRANSITION_TO_PLAY_MENU = 13;
    public const int SOLUTION_AND_TUTORIAL_SPIN_ONLY = 16;
    public const int SOLUTION_NO_HELP = 17;
    public const int SOLUTION_DRAW_HELP = 18;
    public const int LIGHT_POP = 20;
}
