// Stand-in for the Unity engine: SceneManager (a scene is built by the player program's sceneBuilder hook).
using System;

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        /// <summary>Stand-in only: builds the named scene's objects. Set by the player program (or a test).</summary>
        public static Action<string> sceneBuilder;

        static string s_pending;
        static AsyncOperation s_pendingOp;

        /// <summary>The scene loads at the end of the current frame.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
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
        }
    }
}
