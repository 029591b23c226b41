// Stand-in for the Unity engine's SceneManagement, written for this project's build (not the maker's code).
// LoadScene records the scene's name; at the end of the frame the objects not kept with DontDestroyOnLoad go.
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal string sceneName;
        internal bool keptObjects;

        public string name { get { return sceneName; } }

        public GameObject[] GetRootGameObjects()
        {
            bool kept = keptObjects;
            return Host.SceneObjects().Where(g => g.transform.parent == null && g.keepOnLoad == kept).ToArray();
        }
    }

    public static class SceneManager
    {
        internal static string activeSceneName = "";

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene { sceneName = activeSceneName }; }

        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }

        internal static Scene SceneOf(GameObject go)
        {
            bool kept = go.transform.root.gameObject.keepOnLoad;
            return new Scene { sceneName = kept ? "DontDestroyOnLoad" : activeSceneName, keptObjects = kept };
        }

        internal static void RaiseLoaded()
        {
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }
    }
}
