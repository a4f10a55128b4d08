/*
 * Switches the level editor between painting cells and panning the camera, enabling the paint
 * listener or the camera pan but not both, and remembering which in currentState.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelEditorInteractionManager : MonoBehaviour
{
	private void Start()
	{
		// currentState starts at its default PAINT, so this first call skips the enable and
		// disable block and only sets the paint material to NORMAL.
		this.ChangeToPaintState(CELL_ID.NORMAL);
	}

	/// <summary>
	/// Acts as a toggle: from paint it turns pan on, and from pan it returns to paint.
	/// </summary>
	public void ChangeToPanState()
	{
		if (this.currentState != LevelEditorInteractionManager.INTERACTION_STATE.PAN)
		{
			this.DeactivatePaintState();
			this.ActivatePanState();
			this.currentState = LevelEditorInteractionManager.INTERACTION_STATE.PAN;
		}
		else
		{
			this.ActivatePaintState();
			this.DeactivatePanState();
			this.currentState = LevelEditorInteractionManager.INTERACTION_STATE.PAINT;
		}
	}

	private void DeactivatePanState()
	{
		this.cameraController.DisablePan();
		Debug.Log("cam pan DISabled");
	}

	private void ActivatePanState()
	{
		this.cameraController.EnablePan();
		Debug.Log("cam pan enabled");
	}

	public void ChangeToPaintState(CELL_ID matID)
	{
		Debug.Log("THIS BIT");
		if (this.currentState != LevelEditorInteractionManager.INTERACTION_STATE.PAINT)
		{
			this.DeactivatePanState();
			this.ActivatePaintState();
		}
		this.paintListener.SetMaterialIndex(matID);
		this.currentState = LevelEditorInteractionManager.INTERACTION_STATE.PAINT;
	}

	private void DeactivatePaintState()
	{
		// Turns off every toggle in the group before the paint listener is disabled.
		this.toggleGroup.SetAllTogglesOff();
		this.paintListener.enabled = false;
	}

	private void ActivatePaintState()
	{
		this.paintListener.enabled = true;
	}

	[SerializeField]
	private PaintListener paintListener;

	[SerializeField]
	private ActiveToggleSwitchColor panButton;

	[SerializeField]
	private ToggleGroup toggleGroup;

	[SerializeField]
	private CameraController cameraController;

	private LevelEditorInteractionManager.INTERACTION_STATE currentState;

	private enum INTERACTION_STATE
	{
		PAINT,
		PAN
	}
}
