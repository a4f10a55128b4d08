/// <summary>
/// The this_type values of POP_UP_generic.questions, as its callers pass them.
/// </summary>
public static class CONFIRMATION_TYPE
{
    /// <summary>
    /// These are plain int constants, not an enum, so nothing stops two kinds from sharing a value;
    /// keep them distinct.
    /// </summary>
    public const int RATE = 1;
    public const int JAVA = 2;
    public const int WHATS_NEW = 3;
    public const int TUTORIAL_EXPLORE = 4;
    public const int TUTORIAL_CREATE = 5;
    public const int QUESTION_AND_ANSWER = 6;
    public const int TUTORIAL_CREATE_STARTUP = 7;
    public const int NOTIFICATION2 = 8;
    public const int QUESTION_AND_ANSWER_NO_HELP = 9;
    public const int QUESTION_AND_ANSWER_DRAW_HELP = 10;
    public const int REPORT_LEVEL = 11;
    public const int DELETE_LEVEL = 12;
    public const int QUIT_GAME = 13;
    public const int CANCEL = 14;
}
