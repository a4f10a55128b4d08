/*
 * Menu screen that animates in and out and keeps the shared UI background scene in the matching
 * online or offline mode. Awake loads the background scene additively when no UILevelGeneration
 * exists yet. Start and re-enabling set the generator's mode, or its static flag if the generator
 * is still absent. Opening and re-enabling play Transition In; leaving by scene transition or by
 * removal plays Transition Out and starts the scale-out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PreGameUIScreen : BaseUIScreen
{
    private Animator animator;
    protected UniformScaleSetter scaleTransitionObject;

    private const string BACKGROUND_SCENE_NAME = "UI Background";

    [SerializeField]
    private bool onlineScene = false;

    protected override void Awake()
    {
        animator = GetComponent<Animator>();
        base.Awake();

        if (SceneSingleton<UILevelGeneration>.Instance == null)
        {
            SceneManager.LoadScene(BACKGROUND_SCENE_NAME, LoadSceneMode.Additive);
        }

        scaleTransitionObject = GetComponent<UniformScaleSetter>();
    }

    protected override void Start()
    {
        base.Start();

        // Runs in Start; the additive load from Awake may not have completed yet, in which case
        // the new generator reads the static mode flag itself.
        if (SceneSingleton<UILevelGeneration>.Instance == null)
            UILevelGeneration.IS_IN_ONLINE_MODE = onlineScene;
        else if (onlineScene)
            SceneSingleton<UILevelGeneration>.Instance.SwitchToOnlineMode();
        else
            SceneSingleton<UILevelGeneration>.Instance.SwitchToOfflineMode();
    }

    protected virtual void OnEnable()
    {
    }

    public override void OnScreenOpened()
    {
        base.OnScreenOpened();
        // Uses the Animator fetched in Awake, so Awake must run before the stack opens this screen
        // from Start.
        animator.Play("Transition In");
        
    }

    public override void OnScreenReenabled()
    {
        base.OnScreenReenabled();

        if (SceneSingleton<UILevelGeneration>.Instance == null)
        {
            // The flag is set before loading so the new generator can read it.
            UILevelGeneration.IS_IN_ONLINE_MODE = onlineScene;
            SceneManager.LoadScene(BACKGROUND_SCENE_NAME, LoadSceneMode.Additive);
        }
        else if (onlineScene)
            SceneSingleton<UILevelGeneration>.Instance.SwitchToOnlineMode();
        else
            SceneSingleton<UILevelGeneration>.Instance.SwitchToOfflineMode();

        animator.Play("Transition In");
    }

    public override void StartTransitionToNewScene(string screenName)
    {
        base.StartTransitionToNewScene(screenName);
        TransitionOut();
    }

    private void TransitionOut()
    {
        scaleTransitionObject.StartTransitionOut();
        animator.Play("Transition Out");
    }

    protected virtual void OnTransitionInFinished()
    {
        
    }

    public override void StartRemoveScreenFromStack(bool toRemoveFromStack)
    {
        base.StartRemoveScreenFromStack(toRemoveFromStack);
        // Removal waits here: this class never calls ReadyToRemoveScreen itself, unlike the
        // screens that finish at once.
        TransitionOut();
    }

}
