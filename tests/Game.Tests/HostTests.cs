using Xunit;

public class HostTests : GameTest
{
    [Fact]
    public void The_start_opens_the_first_scene_runs_frames_and_answers_quit()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        Assert.Contains(UnityEngine.Engine.Roots(), go => go.scene.name == Scenes.FIRST_SCENE);
        Run("frames 10", "show");
        Assert.False(HostGame.Command("quit", new System.IO.StringWriter()));
    }
}
