// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextInstanceId;

        [NonSerialized] internal int m_instanceId = System.Threading.Interlocked.Increment(ref s_nextInstanceId);
        [NonSerialized] internal bool m_destroyed;
        [NonSerialized] string m_name = string.Empty;

        public string name
        {
            get => GetObjectName();
            set => SetObjectName(value);
        }

        internal virtual string GetObjectName() => m_name;
        internal virtual void SetObjectName(string value) { m_name = value ?? string.Empty; }

        public int GetInstanceID() => m_instanceId;

        /// <summary>Null or destroyed: Unity's objects compare equal to null once destroyed.</summary>
        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public override bool Equals(object other)
        {
            if (other == null) return m_destroyed;
            if (other is Object o) return this == o;
            return false;
        }

        public override int GetHashCode() => m_instanceId;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>Copy of a non-GameObject object (assets such as materials, scriptable objects).</summary>
        internal virtual Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_instanceId = System.Threading.Interlocked.Increment(ref s_nextInstanceId);
            copy.m_destroyed = false;
            return copy;
        }

        // ---- Instantiate ----

        public static T Instantiate<T>(T original) where T : Object
            => (T)ObjectCopier.Instantiate(original, null, false, false, Vector3.zero, Quaternion.identity);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)ObjectCopier.Instantiate(original, null, false, true, position, rotation);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
            => (T)ObjectCopier.Instantiate(original, parent, worldPositionStays, false, Vector3.zero, Quaternion.identity);

        // ---- Destroy ----

        /// <summary>Destroyed at the end of the current frame (after LateUpdate).</summary>
        public static void Destroy(Object obj) => Destroy(obj, 0f);

        /// <summary>Destroyed at the end of the first frame at least t seconds from now.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) return;
            GameObject go = target as GameObject;
            if (go == null && target is Component c) go = c.gameObject;
            if (go == null) return;
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.m_dontDestroyOnLoad = true;
        }

        // ---- Find ----

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Object o in EngineLoop.EnumerateSceneObjects(typeof(T), false)) return (T)o;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> result = new List<T>();
            foreach (Object o in EngineLoop.EnumerateSceneObjects(typeof(T), false)) result.Add((T)o);
            return result.ToArray();
        }
    }
}
