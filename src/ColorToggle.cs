/*
 * Forwards a chosen cell type to the editor interaction manager, which switches into painting with
 * that type.
 */
using UnityEngine;

public class ColorToggle : SceneSingleton<ColorToggle>
{
    [SerializeField]
    CELL_ID id;

    [SerializeField]
    LevelEditorInteractionManager interactionManager;

    public void OnToggle(CELL_ID index)
    {
        interactionManager.ChangeToPaintState(index);
        print("CELL PLATFORM TYPE = " + index);
    }
}
