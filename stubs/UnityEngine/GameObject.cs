// Stand-in for the Unity engine: GameObject, the holder of components in the scene tree.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> m_components = new List<Component>();
        [NonSerialized] internal Transform m_transform;
        [NonSerialized] internal bool m_activeSelf = true;
        [NonSerialized] internal bool m_isAsset;
        [NonSerialized] internal bool m_dontDestroyOnLoad;
        [NonSerialized] int m_layer;
        [NonSerialized] string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            Init(name, false, false);
            EngineLoop.RegisterGameObject(this);
        }

        /// <summary>Stand-in construction: a RectTransform node, or a prefab asset that is not in the scene.</summary>
        internal GameObject(string name, bool rectTransform, bool asset, bool register)
        {
            Init(name, rectTransform, asset);
            if (register) EngineLoop.RegisterGameObject(this);
        }

        void Init(string name, bool rect, bool asset)
        {
            this.name = name;
            m_isAsset = asset;
            m_transform = rect ? new RectTransform() : new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
        }

        public Transform transform => m_transform;

        /// <summary>
        /// Unity accepts only layers 0 to 31 and logs an error for any other value. This stub
        /// stores any int.
        /// </summary>
        public int layer { get => m_layer; set => m_layer = value; }

        /// <summary>
        /// Unity throws when the tag is not defined in the tag manager. This stub accepts any
        /// string and turns null into Untagged.
        /// </summary>
        public string tag { get => m_tag; set => m_tag = value ?? "Untagged"; }

        public bool CompareTag(string tag) => m_tag == tag;

        public bool activeSelf => m_activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed) return false;
                for (Transform t = m_transform; t != null; t = t.m_parent)
                    if (!t.m_gameObject.m_activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool before = activeInHierarchy;
            m_activeSelf = value;
            bool after = activeInHierarchy;
            if (before == after || m_isAsset) return;
            if (after) EngineLoop.ActivateTree(this);
            else EngineLoop.DeactivateTree(this);
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == null) throw new ArgumentNullException(nameof(componentType));
            if (!typeof(Component).IsAssignableFrom(componentType))
                throw new ArgumentException("AddComponent: type " + componentType.FullName + " is not a Component");
            if (componentType.IsAbstract || componentType.IsInterface)
                throw new ArgumentException("AddComponent: cannot add abstract type " + componentType.FullName);
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(m_transform is RectTransform))
                    Transform.ReplaceWithRect(this);
                return m_transform;
            }

            // [DisallowMultipleComponent] is not checked here, so a second copy gets added. Unity
            // refuses the second copy and returns null.
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (t == null || t == componentType) continue;
                    if (GetComponent(t) == null)
                    {
                        if (t.IsAbstract || t.IsInterface) continue;
                        AddComponent(t);
                    }
                }
            }

            Component c = (Component)Activator.CreateInstance(componentType, true);
            AttachComponent(c);
            if (!m_isAsset && EngineLoop.IsRegistered(this))
            {
                EngineLoop.RegisterComponent(c);
                if (c is MonoBehaviour mb && activeInHierarchy)
                    EngineLoop.AwakeAndEnable(mb);
            }
            return c;
        }

        internal void AttachComponent(Component c)
        {
            c.m_gameObject = this;
            m_components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && c is T t) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_components)
                if (!c.m_destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (T t in EnumerateInChildren<T>(this, includeInactive)) return t;
            return default;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            foreach (T t in EnumerateInChildren<T>(this, includeInactive)) list.Add(t);
            return list.ToArray();
        }

        static IEnumerable<T> EnumerateInChildren<T>(GameObject go, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) yield break;
            foreach (Component c in go.m_components.ToArray())
                if (!c.m_destroyed && c is T t) yield return t;
            foreach (Transform child in go.m_transform.m_children.ToArray())
            {
                if (child.m_destroyed) continue;
                if (!includeInactive && !child.m_gameObject.m_activeSelf) continue;
                foreach (T t in EnumerateInChildren<T>(child.m_gameObject, includeInactive)) yield return t;
            }
        }

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);

        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (Transform t = m_transform; t != null; t = t.m_parent)
            {
                GameObject go = t.m_gameObject;
                if (!includeInactive && !go.activeInHierarchy) continue;
                T found = go.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        // ---- find ----

        /// <summary>An active scene object by name; a name with '/' is a path through the hierarchy.</summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject go in EngineLoop.SceneGameObjects())
                    if (go.name == name && go.activeInHierarchy) return go;
                return null;
            }
            bool rootOnly = name.StartsWith("/");
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = path.Substring(0, slash);
            string rest = path.Substring(slash + 1);
            foreach (GameObject go in EngineLoop.SceneGameObjects())
            {
                if (go.name != first) continue;
                if (rootOnly && go.m_transform.m_parent != null) continue;
                Transform found = go.m_transform.Find(rest);
                if (found != null && found.m_gameObject.activeInHierarchy) return found.m_gameObject;
            }
            return null;
        }
    }
}
