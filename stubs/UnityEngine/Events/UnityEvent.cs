// Stand-in for the Unity engine: UnityEvent and UnityAction (persistent calls from view files plus runtime listeners).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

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

        internal void AddPersistentListener(Object target, string methodName, Object argument = null)
            => m_PersistentCalls.Add(new PersistentCall { m_Target = target, m_MethodName = methodName, m_Argument = argument });

        protected void AddDelegate(Delegate d) { if (d != null) m_Listeners.Add(d); }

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
                // Unity chooses the method signature from the listener mode stored with each
                // persistent call. This stub tries the event's argument types first and falls back
                // to a method with no parameters.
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

        public void Invoke()
        {
            InvokePersistent(Array.Empty<object>());
            foreach (Delegate d in m_Listeners.ToArray()) ((UnityAction)d)();
        }
    }
}
