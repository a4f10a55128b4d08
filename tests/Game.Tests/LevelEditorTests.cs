/*
 * Drives the level editor inside the wheel menu with host commands (taps at computed screen
 * points, clicks on named clones, frame steps) and checks the results in the editor's static level
 * array, the save manager and static flags. Every test first reaches the editor through ToEditor.
 * Cell turns a layer and segment into an array index, and At turns them into the screen point over
 * that cell, so a tap and the index it is checked against name the same cell. The rule tests at
 * the end call the editor's methods directly. Some tests unlock items in PlayerPrefs before
 * entering, and one relaunches on the same save folder.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The level editor inside the wheel menu (the create wedge), driven with the host's commands.
public class LevelEditorTests : GameTest
{
    /// <summary>
    /// Read at each use, so assertions see the live cells; the tests treat 0 as an empty cell and
    /// other values as CELL_ID numbers.
    /// </summary>
    static int[] Level { get { return LevelEditorLevelGenerator.levelArray; } }
    static LevelEditorLevelGenerator Editor { get { return SceneSingleton<LevelEditorLevelGenerator>.Instance; } }

    /// <summary>
    /// The index is the count of cells in all inner layers plus the segment, so if the layers below
    /// hold N cells, segment 2 of this layer is index N + 2.
    /// </summary>
    static int Cell(int layer, int segment)
    {
        return Utilities.GetTotalCellsTakenUpToLayer(layer) + segment;
    }

    // The screen point over a cell: the editor camera looks down +z from (0, 0, z) with a 60 degree field of view.
    static string At(int layer, int segment)
    {
        // The camera sits at negative z, so this is its distance to the ring plane.
        float z = -SceneSingleton<CameraController>.Instance.transform.position.z;
        // r is the radius of the cell's middle: a 0.25 inner gap plus layer + 0.5 thicknesses.
        // Half the screen height spans z·tan 30° world units, so with z = 30 on a 1920-pixel-high
        // screen, r = 3 lies 3 / (30 · 0.577) · 960 ≈ 166 pixels from the centre.
        float r = 0.25f + (layer + 0.5f) * GlobalSettings.LAYER_THICKNESS, px = r / (z * (float)Math.Tan(Math.PI / 6)) * Screen.height / 2f;
        // The angle of the segment's middle in radians, e.g. 5.625° for segment 0 when segments
        // are 11.25° wide.
        double a = (segment + 0.5) * Utilities.GetRotationOfSegmentInLayer(layer) * Math.PI / 180;
        // x uses sin and y uses cos, so segment 0 lies straight above the screen centre and
        // segments advance clockwise.
        return string.Format(CultureInfo.InvariantCulture, "{0} {1}", Screen.width / 2f + px * Math.Sin(a), Screen.height / 2f + px * Math.Cos(a));
    }

    static string Tap(int layer, int segment) { return "tap " + At(layer, segment); }

    // Title wheel, the create wedge twice, "no" to the tutorial question.
    string ToEditor()
    {
        HostGame.Start(Scenes.FIRST_SCENE);
        return Run("tap", "frames 200", "click Wedge(Clone) 7", "frames 100", "click Wedge(Clone) 7", "frames 300", "click Button(Clone)", "frames 60");
    }

    /// <summary>
    /// Host clicks count from 1. In these tests 1 clears, 2 opens loading, 3 opens saving, 4
    /// rotates, 6 picks backgrounds, 7 picks canvas sizes and 8 starts the tutorial.
    /// </summary>
    static string Menu(int button) { return "click button_editor_menu_right(Clone) " + button; }

    [Fact]
    public void A_tap_paints_one_cell_and_a_drag_a_stroke_with_each_palette_cell()
    {
        // Marks every palette item as bought before the editor opens, so all nine palette entries
        // below can be picked.
        foreach (string key in SaveDataManager.palette_unlocked)
            PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.Save();
        ToEditor();
        Run("click Pencil");
        // Entry n on screen, counted from 1, is expected to paint palette[n - 1].
        CELL_ID[] palette = { CELL_ID.NORMAL, CELL_ID.NONE, CELL_ID.COIN, CELL_ID.JUMP, CELL_ID.SPEED, CELL_ID.DEATH, CELL_ID.FLOAT, CELL_ID.TELEPORT, CELL_ID.STICKY };
        for (int i = 0; i < palette.Length; i++)
        {
            // Each entry paints its own even segment of layer 5, so a later entry never overwrites
            // an earlier one.
            Run("click Palette Colour(Clone) " + (i + 1), Tap(5, 2 * i), Tap(5, 0));
            Assert.Equal((int)palette[i], Level[Cell(5, 2 * i)]);
        }
        // One drag from layer 3 out to layer 10 along segment 1; the 15 frames let the stroke's
        // moves be processed.
        Run("click Palette Colour(Clone) 1", "drag " + At(3, 1) + " " + At(10, 1), "frames 15");
        // The drag paints where the finger moves to (from the first move on).
        for (int layer = 4; layer <= 10; layer++)
            Assert.Equal((int)CELL_ID.NORMAL, Level[Cell(layer, 1)]);
        // The whole run, including the drag, logs no error.
        Assert.DoesNotContain("[Error]", log.ToString());
    }

    [Fact]
    public void Coins_stop_at_the_budget_of_twenty_and_an_erased_coin_comes_back()
    {
        ToEditor();
        Run("click Pencil", "click Palette Colour(Clone) 3");
        // 21 taps on segments 0 to 20 of layer 8, one more than the budget, so the last tap must
        // be refused.
        for (int s = 0; s < 21; s++)
            Run(Tap(8, s));
        Assert.Equal(GlobalSettings.MAXIMUM_COINS_LEVEL_EDITOR, Level.Count(c => c == (int)CELL_ID.COIN));
        Assert.Equal(0, Level[Cell(8, 20)]);
        // Entry 2 erases the coin on segment 0, which frees one coin of the budget, so segment 20
        // now takes one.
        Run("click Palette Colour(Clone) 2", Tap(8, 0), "click Palette Colour(Clone) 3", Tap(8, 20));
        Assert.Equal((int)CELL_ID.COIN, Level[Cell(8, 20)]);
        // With the budget full again, the shown screen has a text reading 0.
        Assert.Contains("Text(Clone): 0", Run("show"));
    }

    [Fact]
    public void Undo_reverts_one_stroke_clear_empties_and_rotate_turns_the_ring()
    {
        ToEditor();
        // Two strokes: the drag over layers 4 to 10 of segment 1, then a single tap on layer 9.
        Run("drag " + At(3, 1) + " " + At(10, 1), "frames 15", Tap(9, 4));
        // The first undo takes back only the later tap; the drag stays.
        Run("click Undo");
        Assert.Equal(0, Level[Cell(9, 4)]);
        Assert.Equal((int)CELL_ID.NORMAL, Level[Cell(6, 1)]);
        Run("click Undo");
        Assert.Equal(0, Level[Cell(6, 1)]);

        // A tap on layer 7, then Clear from the options menu empties it.
        Run(Tap(7, 7), "click Options", Menu(1));
        Assert.Equal(0, Level[Cell(7, 7)]);
        // Rotate turns the ring by one segment of 11.25°, so the screen point of segment 0 now
        // lies over stored segment 1.
        Run(Menu(4));
        Assert.Equal(11.25f, Editor.transform.rotation.eulerAngles.z, 3);
        Run(Tap(5, 0));
        Assert.Equal((int)CELL_ID.NORMAL, Level[Cell(5, 1)]);
    }

    [Fact]
    public void The_pan_button_makes_a_drag_move_the_camera_and_the_zoom_buttons_move_it_in_and_out()
    {
        ToEditor();
        Transform cam = SceneSingleton<CameraController>.Instance.transform;
        // In pan mode, a drag to the right moves the camera to negative x and paints no cell.
        Run("click Pan", "drag 300 900 800 900", "frames 15");
        Assert.True(cam.localPosition.x < -1f);
        Assert.Equal(0, Level.Count(c => c != 0));
        // One zoom in sets the camera z to -25; five zoom outs then reach -60.
        Run("click Zoom In");
        Assert.Equal(-25f, cam.localPosition.z, 3);
        Run("click Zoom Out", "click Zoom Out", "click Zoom Out", "click Zoom Out", "click Zoom Out");
        Assert.Equal(-60f, cam.localPosition.z, 3);
        // A second click on Pan leaves pan mode, so the same kind of drag paints again.
        Run("click Pan", "drag 300 1100 800 1100", "frames 15");
        Assert.NotEqual(0, Level.Count(c => c != 0));
    }

    [Fact]
    public void A_bought_background_colour_and_canvas_size_are_chosen_and_the_size_bounds_painting()
    {
        // Buys background 1 and canvas size 2 through their PlayerPrefs keys.
        PlayerPrefs.SetInt(SaveDataManager.backgrounds_unlocked[1], 1);
        PlayerPrefs.SetInt(SaveDataManager.canvas_unlocked[2], 1);
        PlayerPrefs.Save();
        ToEditor();
        Run("click Options", Menu(6), "frames 30", "click Background(Clone) 2", "frames 5");
        // Index 32 of the level array holds the chosen background colour instead of a painted
        // cell.
        Assert.NotEqual(0, Level[32]);
        Assert.Equal(POP_UP_generic.background_colour_selected, Level[32]);

        // Layer 22 lies outside the default canvas, so the tap paints nothing until the larger
        // canvas is picked.
        Run(Tap(22, 0));
        Assert.Equal(0, Level[Cell(22, 0)]);
        Run("frames 60", Menu(7), "frames 30", "click Canvas Size(Clone) 2", "frames 5");
        Assert.Equal(2, POP_UP_generic.canvas_size_selected);
        Run(Tap(22, 0));
        Assert.Equal((int)CELL_ID.NORMAL, Level[Cell(22, 0)]);
    }

    [Fact]
    public void A_named_level_saved_to_a_slot_loads_back_after_a_restart()
    {
        ToEditor();
        // The first tap paints with the starting tool; a coin then goes on layer 7. Slot 4 on
        // screen is slot index 3 in the save manager.
        Run(Tap(6, 3), "click Pencil", "click Palette Colour(Clone) 3", Tap(7, 4), "click Options", Menu(3), "frames 30", "click Slot(Clone) 4", "frames 30");
        // The input's clone is found by the name of the pop-up's text input plus "(Clone)".
        HostGame.Type(SceneSingleton<POP_UP_generic>.Instance.text_input.name + "(Clone)", "Spiral");
        Run("click Button(Clone) 3", "frames 60");
        Assert.Equal("Spiral", ResourcesSingleton<SaveDataManager>.Instance.LoadUserLevelFromSlot(3).levelName);
        Assert.Equal((int)CELL_ID.NORMAL, ResourcesSingleton<SaveDataManager>.Instance.LoadUserLevelFromSlot(3).levelArray[Cell(6, 3)]);

        // A quit and a relaunch reset the statics, so the editor opens empty until the slot is
        // loaded.
        HostGame.Quit();
        Relaunch();
        ToEditor();
        Assert.Equal(0, Level[Cell(6, 3)]);
        string shown = Run("click Options", Menu(2), "frames 30", "click Slot(Clone) 4", "frames 60", "show");
        Assert.Equal((int)CELL_ID.NORMAL, Level[Cell(6, 3)]);
        Assert.Equal((int)CELL_ID.COIN, Level[Cell(7, 4)]);
        Assert.Contains("Level Name Label(Clone): Spiral", shown);
    }

    [Fact]
    public void Test_play_runs_the_level_in_the_game_scene_to_its_results_and_keeps_the_best_taps_and_time()
    {
        ToEditor();
        // Fills all 32 segments of layer 6 before four coins are placed on layer 7.
        for (int s = 0; s < 32; s++)
            Run(Tap(6, s));
        Run("click Pencil", "click Palette Colour(Clone) 3", Tap(7, 4), Tap(7, 8), Tap(7, 12), Tap(7, 16), "click Test Level(Clone)");
        Assert.Equal(GameManager.GAMEMODE.LEVEL_EDITOR, GameManager.GAME_MODE);
        // A test play writes the level to Test.txt in the save folder as comma-separated values
        // that start with the editor's array.
        Assert.StartsWith(string.Join(",", Editor.SaveLevelToArray().Take(300)), System.IO.File.ReadAllText(System.IO.Path.Combine(dataPath, "Test.txt")));
        for (int i = 0; i < 12; i++)
            Run("frames 50", "tap");
        string results = Run("frames 400", "show");
        Assert.Contains("Results Title(Clone): " + Text_Data.PLAY_complete, results);
        // After the run, index 34 holds the best taps shown on the results and index 35 holds a
        // nonzero time.
        Assert.Equal(SceneSingleton<Win_Menu_Manager_2>.Instance.localBestTaps, Level[34]);
        Assert.True(Level[34] > 0 && Level[35] > 0);
    }

    [Fact]
    public void A_tap_during_a_test_play_leaves_the_level_alone_and_after_the_exit_a_second_test_play_runs()
    {
        ToEditor();
        for (int s = 0; s < 32; s++)
            Run(Tap(6, s));
        string tap = Tap(8, 3);
        // A tap over layer 8 during the test play, then pause and the first pause button to leave
        // the test play.
        Run("click Test Level(Clone)", "frames 100", tap, "frames 30", "click Pause Button", "frames 60", "click Button(Clone) 1", "frames 300");
        // The tap during play painted nothing.
        Assert.Equal(0, Level[Cell(8, 3)]);
        // Back in the editor, the same tap paints, and a second test play starts.
        Run(tap, "click Test Level(Clone)", "frames 100");
        Assert.Equal((int)CELL_ID.NORMAL, Level[Cell(8, 3)]);
        Assert.Equal(2, Create_Main_Menu.game_state);
        Assert.DoesNotContain("[Error]", log.ToString());
    }

    [Fact]
    public void The_create_tutorial_starts_from_the_menu_and_moves_on_after_sixteen_cells()
    {
        ToEditor();
        // Menu 8 asks about the tutorial, and button 2 starts it at step 1.
        Run("click Options", Menu(8), "frames 30", "click Button(Clone) 2", "frames 30");
        Assert.True(TUTORIALS.tutorial_active);
        Assert.Equal(1, TUTORIALS.tutorial_create_index);
        // Sixteen cells painted on layer 9 move the tutorial to step 2.
        for (int s = 0; s < 16; s++)
            Run(Tap(9, s));
        Assert.Equal(2, TUTORIALS.tutorial_create_index);
    }

    // ---- rules ----

    [Fact]
    public void Undo_keeps_one_snapshot_fewer_than_its_depth()
    {
        ToEditor();
        for (int stroke = 0; stroke < 6; stroke++)
        {
            // Each stroke is opened and closed as a touch would do it, so each becomes one undo
            // step.
            Editor.OnNewBlocksToBePlaced();
            Editor.SetWedge((int)CELL_ID.NORMAL, Cell(4, stroke));
            Editor.OnBlockPlacementFinished();
        }
        for (int i = 0; i < 6; i++)
            Editor.OnUndoClicked();
        // Six undos take back only strokes 6 down to 3; segments 0 and 1 stay painted (1), so four
        // strokes were kept.
        Assert.Equal(new[] { 1, 1, 0, 0, 0, 0 }, Enumerable.Range(0, 6).Select(s => Level[Cell(4, s)]).ToArray());
    }

    [Fact]
    public void Clearing_gives_the_coin_budget_back()
    {
        ToEditor();
        for (int s = 0; s < 20; s++)
            Editor.SetWedge((int)CELL_ID.COIN, Cell(10, s));
        // Without the coin count going back to zero here, every coin set below would be refused.
        Editor.ClearLevel();
        for (int s = 0; s < 21; s++)
            Editor.SetWedge((int)CELL_ID.COIN, Cell(11, s));
        Assert.Equal(20, Level.Count(c => c == (int)CELL_ID.COIN));
    }

    [Fact]
    public void A_slot_round_trip_keeps_the_name_and_the_cells_as_seen_on_the_turned_ring()
    {
        ToEditor();
        Editor.SetWedge((int)CELL_ID.DEATH, Cell(5, 3));
        // The ring turns by one segment of 11.25°, so the death cell saved from segment 3 is
        // stored at segment 2.
        Editor.RotateWorld(1, 11.25f);
        Editor.SetCurrentLevelName("Turned");
        Editor.SaveLevelPlayer(11);
        IndividualUserGeneratedLevelEntry entry = ResourcesSingleton<SaveDataManager>.Instance.LoadUserLevelFromSlot(11);
        Assert.Equal("Turned", entry.levelName);
        Assert.Equal((int)CELL_ID.DEATH, entry.levelArray[Cell(5, 2)]);
        Editor.ClearLevel();
        Editor.LoadLevelPlayer(11);
        // Loading the slot leaves the ring unturned, with the cell at its saved segment.
        Assert.Equal(0f, Editor.transform.rotation.eulerAngles.z, 3);
        Assert.Equal((int)CELL_ID.DEATH, Level[Cell(5, 2)]);
    }
}
