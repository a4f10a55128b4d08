// Stand-in for Unity's UnityEngine.SceneManagement: scenes are built by builders the host registers (Engine.RegisterScene).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    internal sealed class SceneData
    {
        internal readonly string name;
        internal readonly int buildIndex;
        internal bool loaded;
        internal SceneData(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public struct Scene
    {
        internal readonly SceneData data;
        internal Scene(SceneData data) { this.data = data; }
        public string name => data?.name;
    }

    public static class SceneManager
    {
        // The scene is built at the start of the next Engine.Frame.
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (Engine.Known(sceneName)) Engine.QueueLoad(sceneName, mode);
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene) => Engine.Unload(scene.data);

        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
        {
            foreach (var s in Engine.scenes) if (s.buildIndex == sceneBuildIndex && s.loaded) return Engine.Unload(s);
            return Engine.Unload(null);
        }
    }
}
