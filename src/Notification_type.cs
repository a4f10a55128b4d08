/// <summary>
/// The this_type values of POP_UP_generic.notifications.
/// </summary>
public static class Notification_type
{
    public const int LOAD_MAIN_MENU = 7;
}
