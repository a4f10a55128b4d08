/*
 * Level-editor screen whose transitions set GameManager.GAME_MODE to LEVEL_EDITOR and open the
 * chosen scene once the screen is ready to be removed.
 */
using UnityEngine;

public class LevelEditor : BaseUIScreen
{
	protected override void Awake()
	{
		base.Awake();
	}

	private void OnDestroy()
	{
	}

	/// <summary>
	/// Sets every object in the array active or inactive; a null array throws.
	/// </summary>
	private void SetControlsActive(GameObject[] controls, bool active)
	{
		for (int i = 0; i < controls.Length; i++)
		{
			controls[i].SetActive(active);
		}
	}

	public override void OnScreenOpened()
	{
		base.OnScreenOpened();
	}

	public void on_download_clicked()
	{
	}

	public override void StartTransitionToNewScene(string screenName)
	{
		base.StartTransitionToNewScene(screenName);
		// The target scene is stored before ReadyToRemoveScreen, which opens it.
		this.nextSceneOpenScene.SceneToLoad = screenName;
		this.ReadyToRemoveScreen();
	}

	public override void StartRemoveScreenFromStack(bool toRemoveFromStack)
	{
		base.StartRemoveScreenFromStack(toRemoveFromStack);
		this.ReadyToRemoveScreen();
	}

	public override void ReadyToRemoveScreen()
	{
		base.ReadyToRemoveScreen();
		// Only when the inherited remove flag is false are the mode and scene changed, so
		// GenerateLevel in the new scene takes its LEVEL_EDITOR branch.
		if (!this.remove)
		{
			GameManager.GAME_MODE = GameManager.GAMEMODE.LEVEL_EDITOR;
			this.nextSceneOpenScene.OpenNewScene();
			Create_Main_Menu.game_state = 2;
		}
	}

	[SerializeField]
	private OpenScene nextSceneOpenScene;

	[SerializeField]
	private GameObject[] adminControls;

	[SerializeField]
	private GameObject[] playerControls;

	private string newScreenToTransitionTo;

	[SerializeField]
	private bool changeSetup = true;
}
