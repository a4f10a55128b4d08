using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class Editor2Scratch : GameTest
{
    readonly ITestOutputHelper o;
    public Editor2Scratch(ITestOutputHelper o) { this.o = o; }
    [Fact]
    public void Twice()
    {
        try {
        HostGame.Start(Scenes.FIRST_SCENE);
        Run("tap", "frames 200", "click Wedge(Clone) 7", "frames 100", "click Wedge(Clone) 7", "frames 300", "click Button(Clone)", "frames 60");
        var E = SceneSingleton<LevelEditorLevelGenerator>.Instance;
        for (int s = 0; s < 32; s++) E.SetWedge((int)CELL_ID.NORMAL, Utilities.GetTotalCellsTakenUpToLayer(6) + s);
        foreach (int s in new[]{4,8,12,16}) E.SetWedge((int)CELL_ID.COIN, Utilities.GetTotalCellsTakenUpToLayer(7) + s);
        for (int round = 0; round < 2; round++) {
            o.WriteLine("=== round " + round + Run("click Test Level(Clone)"));
            for (int i = 0; i < 12; i++) Run("frames 50", "tap");
            o.WriteLine(Run("frames 400", "show"));
            o.WriteLine("active=" + SceneSingleton<POP_UP_generic>.Instance.this_editor_object.gameObject.activeSelf);
            o.WriteLine(Run("click Button(Clone) 1", "frames 200", "show"));
        }
        } finally { o.WriteLine(log.ToString()); }
    }
}
