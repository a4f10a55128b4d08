/*
 * Starts at the first scene, expects the shown menu to list a play wedge, and expects quit to
 * return false.
 */
using Xunit;

public class HostTests : GameTest
{
    [Fact]
    public void The_start_opens_the_wheel_menu_shows_its_wedges_and_answers_quit()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        Assert.Contains("[Wedge(Clone)] (play)", Run("frames 10", "show"));  // the wheel menu's title
        Assert.False(HostGame.Command("quit", new System.IO.StringWriter()));
    }
}
