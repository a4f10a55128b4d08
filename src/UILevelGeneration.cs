/*
 * Drives the shared UI background. It can build a level from the world definitions, rotates
 * LevelSchematicManager on every fixed update, and fades a tint image to colours looked up by tag
 * in ColorManager. The static CURRENT_TAG and IS_IN_ONLINE_MODE outlive this object, so a reloaded
 * background restores the last tint and mode in Awake. Online mode hides the black tint and uses
 * the online camera and tint colours; offline mode shows the black tint and sets the offline
 * camera colour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using UnityEngine.UI;
using System.Collections;

public class UILevelGeneration : SceneSingleton<UILevelGeneration> {
    [SerializeField] private LevelGenerator levelGenerator;
    [SerializeField] private Image backgroundTint;
    [SerializeField][Range(0f, 1f)] private float opacityLevel;
    [SerializeField] private WorldLevelDefinitions worldLevelDefinition;
    [SerializeField][ColorAttribute] private string onlineCameraBackgroundColor;
    [SerializeField][ColorAttribute] private string offlineCameraBackgroundColor;
    [SerializeField] private Image blackBackgroundTint;
    [SerializeField][ColorAttribute] private string onlineBackgroundColor;
    /// <summary>
    /// Index into worldLevelDefinition.levelDefinitions, used only when loadBackgroundLevel is set.
    /// </summary>
    [SerializeField] private int levelIndex = 6;
    [SerializeField] private float speed = 30;
    [SerializeField] private bool loadBackgroundLevel;

    [FormerlySerializedAs("camera")]
    [SerializeField] private Camera backgroundCamera;


    private static string CURRENT_TAG = "Background Tint Default";
    public static bool IS_IN_ONLINE_MODE = false;

    private Color targetColor;
    [SerializeField] private float transitionTime = 0.5f;

    protected override void Awake()
    {
        base.Awake();

        if (loadBackgroundLevel) {
            levelGenerator.GenerateLevelPlatformsFromData (worldLevelDefinition.levelDefinitions[levelIndex].levelAsset);
        }

        // The target starts as the colour shown; SetTint replaces it when the tag has a colour.
        targetColor = backgroundTint.color;
        SetTint();

        // The mode is applied directly rather than through the Switch methods, which do nothing
        // when the static flag already matches.
        if (IS_IN_ONLINE_MODE) {
            EnableOnlineMode();
        }
        else {
            EnableOfflineMode();
        }
    }

    private void Start()
    {
        // Started by name; the loop runs until this object is disabled or destroyed.
        StartCoroutine("RotateLevel");
    }

    public void ChangeTint(string newTag)
    {
        CURRENT_TAG = newTag;
        SetTint();
    }

    public void SetTint()
    {
        var found = false;

        Color foundColor = ResourcesSingleton<ColorManager>.Instance.GetColorFromTag(CURRENT_TAG, out found);

        // An unknown tag leaves the tint as it is.
        if (found) SetColor(foundColor);
    }

    public void SetColor(Color color, bool instantTransition = false)
    {
        if (instantTransition) {
            // In both paths the alpha is replaced by opacityLevel.
            color.a = opacityLevel;
            backgroundTint.color = color;
        }
        else {
            targetColor = color;
            targetColor.a = opacityLevel;
            // Stopping by name ends any fade already running, so the new fade starts from the
            // colour currently shown.
            StopCoroutine ("TransitionColor");
            StartCoroutine ("TransitionColor");
        }
    }

    public void Unload()
    {
        // Unloads the whole scene this object lives in.
        SceneManager.UnloadSceneAsync(this.gameObject.scene);
    }

    private IEnumerator RotateLevel()
    {
        yield return Utilities.waitForFixedUpdate;
        while (true) {
            SceneSingleton<LevelSchematicManager>.Instance.RotateTransform(speed);
            print("some UI rotation?");
            yield return Utilities.waitForFixedUpdate;
        }
    }

    public void SwitchToOnlineMode()
    {
        if (!IS_IN_ONLINE_MODE) {
            EnableOnlineMode();
        }
    }

    private void EnableOnlineMode()
    {
        blackBackgroundTint.enabled = false;

        var found = false;
        var onlineColor = ResourcesSingleton<ColorManager>.Instance.GetColorFromTag(onlineBackgroundColor, out found);

        if (found) {
            SetColor(onlineColor);
        }

        IS_IN_ONLINE_MODE = true;
        backgroundCamera.backgroundColor = ResourcesSingleton<ColorManager>.Instance.GetColorFromTag(onlineCameraBackgroundColor);

        SetColor(ResourcesSingleton<ColorManager>.Instance.GetColorFromTag(onlineBackgroundColor));
    }

    public void SwitchToOfflineMode()
    {
        if (IS_IN_ONLINE_MODE) {
            EnableOfflineMode();
        }
    }

    private void EnableOfflineMode()
    {
        blackBackgroundTint.enabled = true;
        backgroundCamera.backgroundColor = ResourcesSingleton<ColorManager>.Instance.GetColorFromTag(offlineCameraBackgroundColor);
        IS_IN_ONLINE_MODE = false;
    }

    private IEnumerator TransitionColor()
    {
        float time = 0f;
        var startColor = backgroundTint.color;

        // The lerp factor is elapsed time divided by transitionTime; with 0.5 seconds, the fade is
        // halfway at 0.25 seconds. A transitionTime of 0 skips the loop.
        while (time < transitionTime) {
            backgroundTint.color = Color.Lerp(startColor, targetColor, time / transitionTime);
            time += Time.deltaTime;
            yield return null;
        }

        // Ends exactly on the target, since the loop stops before the factor reaches 1.
        backgroundTint.color = Color.Lerp(startColor, targetColor, 1);
    }
}
