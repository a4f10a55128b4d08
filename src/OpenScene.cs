using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class OpenScene : MonoBehaviour
{
    [SerializeField] private string sceneToLoad;
    [SerializeField] private UnityEvent onSceneChange;
    [SerializeField] private LoadSceneMode loadSceneMode;

    public string SceneToLoad { get { return sceneToLoad; } set { sceneToLoad = value; } }

    public void OpenNewScene()
    {
        // LoadScene completes on the next frame, so onSceneChange runs while the current scene is
        // still loaded.
        SceneManager.LoadScene(sceneToLoad, loadSceneMode);
        onSceneChange.Invoke();
    }

}
