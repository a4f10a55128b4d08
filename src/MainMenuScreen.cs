/*
 * Main menu screen that makes sure the UI background scene is loaded and leads to the world select
 * scene, hiding the next screen and playing scale and animator transitions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScreen : BaseUIScreen {
    private const string BACKGROUND_SCENE_NAME = "UI Background";
    private Animator animator;
    private UniformScaleSetter scaleTransitionObject;

    [SerializeField] private GameObject nextScreen;

    protected override void Awake()
    {
        animator = GetComponent<Animator>();

        // Loaded additively only when its UILevelGeneration singleton is absent, so returning to
        // the menu does not load it a second time.
        if (SceneSingleton<UILevelGeneration>.Instance == null) {
            SceneManager.LoadScene(BACKGROUND_SCENE_NAME, LoadSceneMode.Additive);
        }

        scaleTransitionObject = GetComponent<UniformScaleSetter>();
    }

    protected override void Start()
    {

    }

    public void OnMainMenuButtonClicked()
    {
        StartTransitionToNewScene("World Select");
    }

    public override void StartTransitionToNewScene(string screenName)
    {
        base.StartTransitionToNewScene(screenName);
        nextScreen.GetComponent<CanvasGroup>().alpha = 0;
        scaleTransitionObject.StartTransitionOut();
        animator.SetTrigger("Transition Out");
    }
}
