// Stand-in for the Unity engine: the frame loop, the scene's object lists and the calls Unity makes by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The MonoBehaviour messages Unity calls by name, found by reflection and cached per type.</summary>
    internal sealed class MonoBehaviourCallbacks
    {
        /// <summary>
        /// Only these ten messages are looked up here, while Unity also sends others, such as
        /// FixedUpdate, which this loop never calls.
        /// </summary>
        public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationFocus, OnApplicationPause, OnApplicationQuit;

        static readonly Dictionary<Type, MonoBehaviourCallbacks> s_cache = new Dictionary<Type, MonoBehaviourCallbacks>();

        public static MonoBehaviourCallbacks For(Type type)
        {
            lock (s_cache)
            {
                if (s_cache.TryGetValue(type, out MonoBehaviourCallbacks cb)) return cb;
                Type stop = typeof(MonoBehaviour);
                Type[] none = Type.EmptyTypes, oneBool = new[] { typeof(bool) };
                cb = new MonoBehaviourCallbacks
                {
                    Awake = FindCallback(type, "Awake", none, stop),
                    OnEnable = FindCallback(type, "OnEnable", none, stop),
                    Start = FindCallback(type, "Start", none, stop),
                    Update = FindCallback(type, "Update", none, stop),
                    LateUpdate = FindCallback(type, "LateUpdate", none, stop),
                    OnDisable = FindCallback(type, "OnDisable", none, stop),
                    OnDestroy = FindCallback(type, "OnDestroy", none, stop),
                    OnApplicationFocus = FindCallback(type, "OnApplicationFocus", oneBool, stop),
                    OnApplicationPause = FindCallback(type, "OnApplicationPause", oneBool, stop),
                    OnApplicationQuit = FindCallback(type, "OnApplicationQuit", none, stop),
                };
                s_cache[type] = cb;
                return cb;
            }
        }

        /// <summary>The most-derived declaration of the method, of any visibility, searched up the class chain.</summary>
        public static MethodInfo FindCallback(Type type, string name, Type[] args, Type stop)
        {
            for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, args, null);
                if (m != null && !m.IsAbstract && !m.ContainsGenericParameters) return m;
            }
            return null;
        }
    }

    /// <summary>
    /// Stand-in only: runs the frames that the Unity player would run. The player program and tests call
    /// <see cref="Step"/> once per frame and <see cref="Reset"/> to start clean.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> s_registered = new HashSet<GameObject>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> s_pendingDestroy = new List<KeyValuePair<Object, double>>();

        public const float FrameTime = 1f / 60f;

        // ---- registration ----

        internal static void RegisterGameObject(GameObject go)
        {
            if (s_registered.Add(go)) s_objects.Add(go);
        }

        internal static bool IsRegistered(GameObject go) => s_registered.Contains(go);

        internal static void RegisterComponent(Component c)
        {
            if (c is MonoBehaviour mb) s_behaviours.Add(mb);
        }

        internal static IEnumerable<GameObject> SceneGameObjects()
        {
            foreach (GameObject go in s_objects.ToArray())
                if (!go.m_destroyed) yield return go;
        }

        internal static IEnumerable<Object> EnumerateSceneObjects(Type type, bool includeInactive)
        {
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                foreach (GameObject go in SceneGameObjects())
                    if (includeInactive || go.activeInHierarchy) yield return go;
                if (type == typeof(GameObject)) yield break;
            }
            foreach (GameObject go in SceneGameObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                foreach (Component c in go.m_components.ToArray())
                    if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static void RootChanged(GameObject go)
        {
            // Roots are kept in s_objects order; a newly rooted object goes last among them.
            if (go.m_transform.m_parent == null && s_registered.Contains(go))
            {
                s_objects.Remove(go);
                s_objects.Add(go);
            }
        }

        internal static void SetRootIndex(GameObject go, int index)
        {
            if (!s_registered.Contains(go)) return;
            s_objects.Remove(go);
            int i = 0, pos = s_objects.Count;
            for (int k = 0; k < s_objects.Count; k++)
            {
                GameObject o = s_objects[k];
                if (o.m_destroyed || o.m_transform.m_parent != null) continue;
                if (i == index) { pos = k; break; }
                i++;
            }
            s_objects.Insert(pos, go);
        }

        // ---- messages ----

        internal static object SafeInvoke(MethodInfo m, object target, object[] args)
        {
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        static void Send(MonoBehaviour mb, Func<MonoBehaviourCallbacks, MethodInfo> pick)
        {
            MethodInfo m = pick(MonoBehaviourCallbacks.For(mb.GetType()));
            if (m != null) SafeInvoke(m, mb, null);
        }

        internal static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (mb.m_destroyed || !mb.m_gameObject.activeInHierarchy) return;
            if (!mb.m_awoken)
            {
                mb.m_awoken = true;
                Send(mb, c => c.Awake);
            }
            if (mb.enabled && !mb.m_enableCalled && !mb.m_destroyed && mb.m_gameObject.activeInHierarchy)
            {
                mb.m_enableCalled = true;
                Send(mb, c => c.OnEnable);
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_enableCalled) return;
            mb.m_enableCalled = false;
            Send(mb, c => c.OnDisable);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb.m_destroyed || mb.m_gameObject == null || mb.m_gameObject.m_isAsset || !IsRegistered(mb.m_gameObject)) return;
            if (mb.enabled) AwakeAndEnable(mb);
            else Disable(mb);
        }

        /// <summary>Awake (first time) and OnEnable for the object's behaviours, then its active children's.</summary>
        internal static void ActivateTree(GameObject go)
        {
            if (go.m_destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_destroyed) AwakeAndEnable(mb);
            foreach (Transform child in go.m_transform.m_children.ToArray())
                if (child.m_gameObject.m_activeSelf) ActivateTree(child.m_gameObject);
        }

        /// <summary>OnDisable for the behaviours that were enabled; the objects' coroutines stop.</summary>
        internal static void DeactivateTree(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_destroyed) continue;
                Disable(mb);
                StopCoroutinesOf(mb, false);
            }
            foreach (Transform child in go.m_transform.m_children.ToArray())
                if (child.m_gameObject.m_activeSelf) DeactivateTree(child.m_gameObject);
        }

        static void StopCoroutinesOf(MonoBehaviour mb, bool includeInvokes)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
                if (ReferenceEquals(c.m_owner, mb) && (includeInvokes || !c.m_isInvoke)) c.Stop();
        }

        static void CallStart(MonoBehaviour mb)
        {
            mb.m_started = true;
            MethodInfo m = MonoBehaviourCallbacks.For(mb.GetType()).Start;
            if (m == null) return;
            object result = SafeInvoke(m, mb, null);
            if (result is IEnumerator routine && !mb.m_destroyed && mb.m_gameObject.activeInHierarchy)
                Coroutine.Start(mb, routine, "Start", false);
        }

        static bool CanRun(MonoBehaviour mb)
            => !mb.m_destroyed && mb.m_awoken && mb.enabled && mb.m_gameObject != null && mb.m_gameObject.activeInHierarchy;

        // ---- destroy ----

        internal static void QueueDestroy(Object obj, float t)
        {
            s_pendingDestroy.Add(new KeyValuePair<Object, double>(obj, Time.s_time + Math.Max(0f, t)));
        }

        /// <summary>Destroys at once: OnDisable then OnDestroy, removal from the scene and the parent.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform)
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c) DestroyComponent(c);
            else obj.m_destroyed = true;
        }

        static void CollectTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.m_transform.m_children.ToArray()) CollectTree(child.m_gameObject, list);
        }

        static void DestroyGameObject(GameObject root)
        {
            List<GameObject> tree = new List<GameObject>();
            CollectTree(root, tree);
            bool live = !root.m_isAsset && IsRegistered(root);
            if (live)
            {
                foreach (GameObject go in tree)
                    foreach (Component c in go.m_components.ToArray())
                        if (c is MonoBehaviour mb && !mb.m_destroyed) Disable(mb);
                foreach (GameObject go in tree)
                    foreach (Component c in go.m_components.ToArray())
                        if (c is MonoBehaviour mb && !mb.m_destroyed && mb.m_awoken)
                        {
                            mb.m_awoken = false;
                            Send(mb, cb => cb.OnDestroy);
                        }
            }
            Transform parent = root.m_transform.m_parent;
            if (parent != null) parent.m_children.Remove(root.m_transform);
            root.m_transform.m_parent = null;
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.m_components)
                {
                    c.m_destroyed = true;
                    if (c is MonoBehaviour mb) StopCoroutinesOf(mb, true);
                }
                go.m_destroyed = true;
                s_registered.Remove(go);
            }
        }

        static void DestroyComponent(Component c)
        {
            GameObject go = c.m_gameObject;
            if (c is MonoBehaviour mb && go != null && !go.m_isAsset && IsRegistered(go))
            {
                Disable(mb);
                if (mb.m_awoken)
                {
                    mb.m_awoken = false;
                    Send(mb, cb => cb.OnDestroy);
                }
                StopCoroutinesOf(mb, true);
            }
            c.m_destroyed = true;
            if (go != null) go.m_components.Remove(c);
        }

        static void RunPendingDestroys()
        {
            for (int guard = 0; guard < 100 && s_pendingDestroy.Count > 0; guard++)
            {
                List<Object> due = new List<Object>();
                for (int i = 0; i < s_pendingDestroy.Count; i++)
                {
                    if (s_pendingDestroy[i].Value <= Time.s_time + 1e-6)
                    {
                        due.Add(s_pendingDestroy[i].Key);
                        s_pendingDestroy.RemoveAt(i);
                        i--;
                    }
                }
                if (due.Count == 0) break;
                foreach (Object o in due) DestroyNow(o);
            }
        }

        // ---- the frame ----

        /// <summary>
        /// Runs one frame: Start, Update, coroutines, LateUpdate, end-of-frame coroutines, pending Destroy,
        /// pending scene load, then time advances and one-frame input is cleared.
        /// </summary>
        public static void Step()
        {
            s_inStep = true;
            try { RunFrame(); }
            finally { s_inStep = false; }
        }

        internal static bool s_inStep;

        static void RunFrame()
        {
            Input.BeginFrame();
            Compact();

            // (1) Start for behaviours that have not started yet, including ones created by other Starts.
            for (int pass = 0; pass < 16; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in s_behaviours.ToArray())
                {
                    if (mb.m_started || !CanRun(mb)) continue;
                    any = true;
                    CallStart(mb);
                }
                if (!any) break;
            }

            // (2) Update
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (!CanRun(mb)) continue;
                if (!mb.m_started) { CallStart(mb); if (!CanRun(mb)) continue; }
                MethodInfo m = MonoBehaviourCallbacks.For(mb.GetType()).Update;
                if (m != null) SafeInvoke(m, mb, null);
            }

            // (3) coroutines and Invoke
            foreach (Coroutine c in s_coroutines.ToArray())
                if (!c.m_done && c.IsReady()) c.Resume();
            s_coroutines.RemoveAll(c => c.m_done);

            // (4) LateUpdate
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (!mb.m_started || !CanRun(mb)) continue;
                MethodInfo m = MonoBehaviourCallbacks.For(mb.GetType()).LateUpdate;
                if (m != null) SafeInvoke(m, mb, null);
            }

            // (5) end of frame
            foreach (Coroutine c in s_coroutines.ToArray())
                if (!c.m_done && c.m_wait == Coroutine.Wait.EndOfFrame) c.Resume();
            s_coroutines.RemoveAll(c => c.m_done);

            // (6) pending Destroy
            RunPendingDestroys();

            // (7) pending scene load
            UnityEngine.SceneManagement.SceneManager.RunPendingLoad();

            // (8) time
            Time.Advance();

            // (9) input
            Input.EndFrame();
        }

        /// <summary>Runs n frames.</summary>
        public static void Step(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }

        static void Compact()
        {
            s_behaviours.RemoveAll(b => b.m_destroyed);
            s_objects.RemoveAll(o => o.m_destroyed);
        }

        /// <summary>Destroys every scene object (DontDestroyOnLoad ones too) without callbacks and clears the loop's state.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects)
            {
                go.m_destroyed = true;
                foreach (Component c in go.m_components) c.m_destroyed = true;
            }
            s_objects.Clear();
            s_registered.Clear();
            s_behaviours.Clear();
            foreach (Coroutine c in s_coroutines) c.m_done = true;
            s_coroutines.Clear();
            s_pendingDestroy.Clear();
            Time.Reset();
            Input.Reset();
            UnityEngine.EventSystems.EventSystem.current = null;
            UnityEngine.SceneManagement.SceneManager.ResetState();
        }

        /// <summary>Unity's scene unload: destroys, with callbacks, every root object not kept by DontDestroyOnLoad.</summary>
        internal static void DestroySceneObjects()
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                if (go.m_destroyed || go.m_transform.m_parent != null || go.m_dontDestroyOnLoad) continue;
                DestroyNow(go);
            }
            s_pendingDestroy.RemoveAll(p => Object.IsNull(p.Key));
            Compact();
        }

        /// <summary>Stand-in only: sends OnApplicationFocus(hasFocus) and OnApplicationPause(!hasFocus) to active behaviours.</summary>
        public static void SetApplicationFocus(bool hasFocus)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (mb.m_destroyed || !mb.m_gameObject.activeInHierarchy) continue;
                MonoBehaviourCallbacks cb = MonoBehaviourCallbacks.For(mb.GetType());
                if (cb.OnApplicationFocus != null) SafeInvoke(cb.OnApplicationFocus, mb, new object[] { hasFocus });
                if (cb.OnApplicationPause != null) SafeInvoke(cb.OnApplicationPause, mb, new object[] { !hasFocus });
            }
        }
    }
}
