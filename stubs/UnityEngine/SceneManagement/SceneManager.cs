// Stand-in for the Unity engine: SceneManager (a scene is built by the player program's sceneBuilder hook).
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string m_name;
        internal bool m_loaded;

        public string name => m_name;
        public bool isLoaded => m_loaded;
        public int buildIndex => -1;
        public string path => m_name == null ? null : "Assets/Scenes/" + m_name + ".unity";
        public bool IsValid() => m_name != null;

        public static bool operator ==(Scene a, Scene b) => a.m_name == b.m_name;
        public static bool operator !=(Scene a, Scene b) => a.m_name != b.m_name;
        public override bool Equals(object other) => other is Scene s && s == this;
        public override int GetHashCode() => m_name == null ? 0 : m_name.GetHashCode();
    }

    public class SceneManager
    {
        /// <summary>Stand-in only: builds the named scene's objects. Set by the player program (or a test).</summary>
        public static Action<string> sceneBuilder;

        static string s_activeScene;
        static string s_pending;
        static AsyncOperation s_pendingOp;
        internal static double s_levelLoadTime;

        public static int sceneCount => s_activeScene == null ? 0 : 1;

        public static Scene GetActiveScene() => new Scene { m_name = s_activeScene, m_loaded = s_activeScene != null };

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        /// <summary>The scene loads at the end of the current frame.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            s_pending = sceneName;
            s_pendingOp = null;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            s_pending = sceneName;
            s_pendingOp = new AsyncOperation();
            return s_pendingOp;
        }

        internal static void RunPendingLoad()
        {
            if (s_pending == null) return;
            if (s_pendingOp != null && !s_pendingOp.allowSceneActivation) return;
            string name = s_pending;
            AsyncOperation op = s_pendingOp;
            s_pending = null;
            s_pendingOp = null;

            EngineLoop.DestroySceneObjects();
            s_activeScene = name;
            s_levelLoadTime = Time.s_time;
            Action<string> builder = sceneBuilder;
            if (builder != null)
            {
                try { builder(name); }
                catch (Exception e) { Debug.LogException(e); }
            }
            else
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: no SceneManager.sceneBuilder is set.");
            }
            op?.Complete();
        }

        internal static void ResetState()
        {
            s_pending = null;
            s_pendingOp = null;
            s_activeScene = null;
            s_levelLoadTime = 0;
        }
    }
}
