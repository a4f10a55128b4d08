// Stand-in for Unity's UnityEngine.SceneManagement: scenes are built by builders the host registers (Engine.RegisterScene).
using System.Collections.Generic;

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
        public int buildIndex => data?.buildIndex ?? -1;
        public bool isLoaded => data is { loaded: true };
        public bool IsValid() => data is not null;

        public GameObject[] GetRootGameObjects()
        {
            var r = new List<GameObject>();
            foreach (var go in Engine.allObjects)
                if (!go.destroyed && go.transform.parentT is null && go.sceneData == data && data is not null) r.Add(go);
            return r.ToArray();
        }

        public static bool operator ==(Scene a, Scene b) => a.data == b.data;
        public static bool operator !=(Scene a, Scene b) => a.data != b.data;
        public override bool Equals(object o) => o is Scene s && s.data == data;
        public override int GetHashCode() => data?.GetHashCode() ?? 0;
    }

    public static class SceneManager
    {
        // The scene is built at the start of the next Engine.Frame.
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (Engine.Known(sceneName)) Engine.QueueLoad(sceneName, mode);
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var name = Engine.NameOf(sceneBuildIndex);
            if (name is null) Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
            else Engine.QueueLoad(name, mode);
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene) => Engine.Unload(scene.data);

        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
        {
            foreach (var s in Engine.scenes) if (s.buildIndex == sceneBuildIndex && s.loaded) return Engine.Unload(s);
            return Engine.Unload(null);
        }

        public static Scene GetActiveScene() => new Scene(Engine.activeScene);
    }
}
