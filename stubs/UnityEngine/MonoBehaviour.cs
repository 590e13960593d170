// Stand-in for the Unity engine: MonoBehaviour (coroutines) and ScriptableObject.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_awoken;
        [NonSerialized] internal bool m_enableCalled;
        [NonSerialized] internal bool m_started;

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            return Coroutine.Start(this, routine, null, false);
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine;
            try { routine = (IEnumerator)m.Invoke(this, value == null ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            return Coroutine.Start(this, routine, methodName, false);
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineLoop.s_coroutines.ToArray())
                if (c.m_owner == this && !c.m_isInvoke) c.Stop();
        }

        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                    if (m.Name == name && m.GetParameters().Length == paramCount && !m.IsAbstract && !m.ContainsGenericParameters) return m;
            }
            return null;
        }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = string.Empty;
            MethodInfo awake = MonoBehaviourCallbacks.FindCallback(type, "Awake", Type.EmptyTypes, typeof(ScriptableObject));
            MethodInfo onEnable = MonoBehaviourCallbacks.FindCallback(type, "OnEnable", Type.EmptyTypes, typeof(ScriptableObject));
            EngineLoop.SafeInvoke(awake, so, null);
            EngineLoop.SafeInvoke(onEnable, so, null);
            return so;
        }
    }
}
