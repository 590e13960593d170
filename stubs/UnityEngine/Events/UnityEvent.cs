// Stand-in for the Unity engine: UnityEvent and UnityAction (persistent calls from view files plus runtime listeners).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    /// <summary>A call stored with the object, so that Instantiate points it at the copied target.</summary>
    [Serializable]
    internal sealed class PersistentCall
    {
        public Object m_Target;
        public string m_MethodName;
        /// <summary>The object argument set in the editor, or null for none.</summary>
        public Object m_Argument;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] internal List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        [NonSerialized] internal List<Delegate> m_Listeners = new List<Delegate>();

        internal virtual Type[] ArgumentTypes => Type.EmptyTypes;

        public int GetPersistentEventCount() => m_PersistentCalls.Count;
        public Object GetPersistentTarget(int index) => m_PersistentCalls[index].m_Target;
        public string GetPersistentMethodName(int index) => m_PersistentCalls[index].m_MethodName;

        /// <summary>Removes the listeners added from code (persistent calls stay, as in Unity).</summary>
        public void RemoveAllListeners() => m_Listeners.Clear();

        internal void AddPersistentListener(Object target, string methodName, Object argument = null)
            => m_PersistentCalls.Add(new PersistentCall { m_Target = target, m_MethodName = methodName, m_Argument = argument });

        protected void AddDelegate(Delegate d) { if (d != null) m_Listeners.Add(d); }

        protected void RemoveDelegate(Delegate d)
        {
            int i = m_Listeners.FindIndex(x => x.Equals(d));
            if (i >= 0) m_Listeners.RemoveAt(i);
        }

        /// <summary>The persistent calls; each Invoke then calls the runtime listeners, as Unity does.</summary>
        protected void InvokePersistent(object[] args)
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray())
            {
                if (Object.IsNull(call.m_Target) || string.IsNullOrEmpty(call.m_MethodName)) continue;
                Type type = call.m_Target.GetType();
                if (call.m_Argument != null)
                {
                    type.GetMethod(call.m_MethodName, new Type[] { call.m_Argument.GetType() }).Invoke(call.m_Target, new object[] { call.m_Argument });
                    continue;
                }
                MethodInfo m = args.Length > 0 ? type.GetMethod(call.m_MethodName, BindingFlags.Public | BindingFlags.Instance, null, ArgumentTypes, null) : null;
                object[] callArgs = args;
                if (m == null)
                {
                    m = type.GetMethod(call.m_MethodName, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
                    callArgs = null;
                }
                if (m == null) continue;
                try { m.Invoke(call.m_Target, callArgs); }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        public override string ToString() => base.ToString() + " " + GetType().FullName;
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction call) => AddDelegate(call);
        public void RemoveListener(UnityAction call) => RemoveDelegate(call);

        public void Invoke()
        {
            InvokePersistent(Array.Empty<object>());
            foreach (Delegate d in m_Listeners.ToArray()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        internal override Type[] ArgumentTypes => new[] { typeof(T0) };
        public UnityEvent() { }
        public void AddListener(UnityAction<T0> call) => AddDelegate(call);
        public void RemoveListener(UnityAction<T0> call) => RemoveDelegate(call);

        public void Invoke(T0 arg0)
        {
            InvokePersistent(new object[] { arg0 });
            foreach (Delegate d in m_Listeners.ToArray()) ((UnityAction<T0>)d)(arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        internal override Type[] ArgumentTypes => new[] { typeof(T0), typeof(T1) };
        public UnityEvent() { }
        public void AddListener(UnityAction<T0, T1> call) => AddDelegate(call);
        public void RemoveListener(UnityAction<T0, T1> call) => RemoveDelegate(call);

        public void Invoke(T0 arg0, T1 arg1)
        {
            InvokePersistent(new object[] { arg0, arg1 });
            foreach (Delegate d in m_Listeners.ToArray()) ((UnityAction<T0, T1>)d)(arg0, arg1);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        internal override Type[] ArgumentTypes => new[] { typeof(T0), typeof(T1), typeof(T2) };
        public UnityEvent() { }
        public void AddListener(UnityAction<T0, T1, T2> call) => AddDelegate(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => RemoveDelegate(call);

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            InvokePersistent(new object[] { arg0, arg1, arg2 });
            foreach (Delegate d in m_Listeners.ToArray()) ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
        }
    }
}
