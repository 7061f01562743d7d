// Stand-in for UnityEngine.SceneManagement: a load takes effect at the end of the frame, when the
// old scene's objects are destroyed and sceneLoaded is raised; the host builds the new scene then.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }

        /// <summary>Makes the scene active at once, as the end of a frame does for a pending load.</summary>
        public static void Activate(string sceneName)
        {
            active = new Scene { name = sceneName };
            Debug.Log("Scene: " + sceneName);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        public static void ClearSceneLoaded() { sceneLoaded = null; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
