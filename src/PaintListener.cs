/*
 * Turns TouchScript gestures into painting on the level editor grid. The point of a drag or a tap
 * is converted from screen to world space, mapped to an array index around the level centre using
 * the generator's current z rotation, and written with the selected cell type through SetWedge. A
 * drag is bracketed by the generator's begin and finish calls and hides the fixed panels while it
 * lasts; a tap makes both calls around its single write. After a move gesture ends, taps are
 * switched off briefly so the move does not also paint.
 */
using TouchScript.Gestures;
using UnityEngine;

public class PaintListener : MonoBehaviour
{

    [SerializeField]
    public ScreenTransformGesture ManipulationGesture;
    [SerializeField]
    private ScreenTransformGesture moveGesture;
    [SerializeField]
    public TapGesture TappedGesture;

    [SerializeField]
    private Camera cam;

    [SerializeField]
    private Transform levelCentre;

    [SerializeField]
    private float tapDelay = 0.2f;

    /// <summary>
    /// Highest array indices allowed for the small and medium canvas sizes; larger indices are
    /// redirected to index 0.
    /// </summary>
    private int canvas_small_index_threshold = 351;
    private int canvas_med_index_threshold = 639;

    private CELL_ID cellToPaint = CELL_ID.NORMAL;

    public void SetMaterialIndex(CELL_ID cellID)
    {
        cellToPaint = cellID;
    }

    private void OnEnable()
    {
        ManipulationGesture.TransformStarted += OnManipulationTransformBegin;
        ManipulationGesture.TransformCompleted += OnManipulationTransformEnd;
        ManipulationGesture.Transformed += ManipulationTransformedHandler;
        TappedGesture.Tapped += TappedTransformedHandler;
        moveGesture.TransformCompleted += MoveGestureFinished;
    }

    private void OnDisable()
    {
        ManipulationGesture.TransformStarted -= OnManipulationTransformBegin;
        ManipulationGesture.Transformed -= ManipulationTransformedHandler;
        ManipulationGesture.TransformCompleted -= OnManipulationTransformEnd;
        TappedGesture.Tapped -= TappedTransformedHandler;
        moveGesture.TransformCompleted -= MoveGestureFinished;
    }

    private void OnManipulationTransformBegin(object sender, System.EventArgs e)
    {
        SceneSingleton<LevelEditorLevelGenerator>.Instance.OnNewBlocksToBePlaced();
        Singleton<UI_Fixed_Switch_on_off>.Instance.temp_hide_panels();
    }

    private void OnManipulationTransformEnd(object sender, System.EventArgs e)
    {
        SceneSingleton<LevelEditorLevelGenerator>.Instance.OnBlockPlacementFinished();
        Singleton<UI_Fixed_Switch_on_off>.Instance.temp_reveal_panels();
    }

    private void ManipulationTransformedHandler(object sender, System.EventArgs e)
    {
        int shrinkForward = 1;

        // For a camera on negative z facing along +z, this depth lands the point on the z = 0
        // plane; with shrinkForward at 1 the division changes nothing.
        Vector3 screenPos = new Vector3(ManipulationGesture.ScreenPosition.x, ManipulationGesture.ScreenPosition.y, -cam.transform.position.z / shrinkForward);

        Vector3 worldPos = cam.ScreenToWorldPoint(screenPos);

        int index = Utilities.GetArrayIndexFromPosition(worldPos, levelCentre.position, SceneSingleton<LevelEditorLevelGenerator>.Instance.transform.rotation.eulerAngles.z);

        // Beyond the selected canvas size the write goes to index 0; e.g. on the small canvas,
        // index 400 becomes 0. Sizes other than 0 and 1 get no limit here.
        if (POP_UP_generic.canvas_size_selected == 0 & index > canvas_small_index_threshold) { index = 0; }
        if (POP_UP_generic.canvas_size_selected == 1 & index > canvas_med_index_threshold) { index = 0; }

        SceneSingleton<LevelEditorLevelGenerator>.Instance.SetWedge((int)cellToPaint, index);
    }

    
    public void MoveGestureFinished(object sender, System.EventArgs e)
    {
        TappedGesture.enabled = false;
        // Invoke calls EnableTappedGesture by name after tapDelay seconds, 0.2 by default.
        Invoke("EnableTappedGesture", tapDelay);
        
    }

    private void EnableTappedGesture()
    {
        TappedGesture.enabled = true;
    }

    private void TappedTransformedHandler(object sender, System.EventArgs e)
    {
        SceneSingleton<LevelEditorLevelGenerator>.Instance.OnNewBlocksToBePlaced();

        Vector3 screenPos = new Vector3(TappedGesture.ScreenPosition.x, TappedGesture.ScreenPosition.y, -cam.transform.position.z);

        Vector3 worldPos = cam.ScreenToWorldPoint(screenPos);

        int index = Utilities.GetArrayIndexFromPosition(worldPos, levelCentre.position, SceneSingleton<LevelEditorLevelGenerator>.Instance.transform.rotation.eulerAngles.z);

        if (POP_UP_generic.canvas_size_selected == 0 & index > canvas_small_index_threshold) { index = 0; }
        if (POP_UP_generic.canvas_size_selected == 1 & index > canvas_med_index_threshold) { index = 0; }


        SceneSingleton<LevelEditorLevelGenerator>.Instance.SetWedge((int)cellToPaint, index);
        SceneSingleton<LevelEditorLevelGenerator>.Instance.OnBlockPlacementFinished();
    }
}
