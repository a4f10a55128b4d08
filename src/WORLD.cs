/// <summary>
/// Main menu indices for Scroll_pop_ups.world_to_naviagte_to; GATEWAY is also the first page.
/// </summary>
public static class WORLD
{
    public const int GATEWAY = 0;
    public const int EXPLORE = 1;
    public const int CREATOR = 6;
}
