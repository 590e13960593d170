// Stand-in for the Unity engine: coroutines and the things they can wait for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { NextFrame, Seconds, EndOfFrame, Condition, Child }

        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_methodName;
        internal bool m_isInvoke;
        internal bool m_done;
        internal Wait m_wait;
        internal int m_waitFrame;
        internal double m_waitUntil;
        internal Func<bool> m_condition;
        internal Coroutine m_child;
        internal Coroutine m_nested;   // child run for a yielded IEnumerator: stops with this one
        internal List<Coroutine> m_waiters;

        Coroutine() { }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName, bool isInvoke)
        {
            if (Object.IsNull(owner) || owner.m_gameObject == null || !owner.m_gameObject.activeInHierarchy)
            {
                string n = Object.IsNull(owner) || owner.m_gameObject == null ? "" : owner.m_gameObject.name;
                Debug.LogError("Coroutine couldn't be started because the the game object '" + n + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName, m_isInvoke = isInvoke };
            EngineLoop.s_coroutines.Add(c);
            c.Resume();
            return c;
        }

        internal bool IsReady()
        {
            switch (m_wait)
            {
                case Wait.NextFrame: return Time.frameCount > m_waitFrame;
                case Wait.Seconds: return Time.frameCount > m_waitFrame && Time.s_time >= m_waitUntil - 1e-6;
                case Wait.Condition: return m_condition();
                default: return false;
            }
        }

        internal void Stop()
        {
            if (m_done) return;
            m_done = true;
            if (m_nested != null) m_nested.Stop();
        }

        void Finish()
        {
            m_done = true;
            List<Coroutine> waiters = m_waiters;
            m_waiters = null;
            if (waiters == null) return;
            foreach (Coroutine w in waiters)
                if (!w.m_done && w.m_wait == Wait.Child && ReferenceEquals(w.m_child, this)) w.Resume();
        }

        /// <summary>Runs the routine to its next yield, then records what it waits for.</summary>
        internal void Resume()
        {
            while (true)
            {
                if (m_done) return;
                if (Object.IsNull(m_owner)) { Stop(); return; }
                m_child = null;
                m_nested = null;
                bool more;
                try { more = m_routine.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e);
                    Finish();
                    return;
                }
                if (m_done) return;
                if (!more) { Finish(); return; }
                if (SetWait(m_routine.Current)) return;
            }
        }

        /// <summary>False when the routine can go on at once.</summary>
        bool SetWait(object y)
        {
            m_condition = null;
            // A yield made between frames (outside Step) counts as made in the previous frame.
            m_waitFrame = EngineLoop.s_inStep ? Time.frameCount : Time.frameCount - 1;
            switch (y)
            {
                case null:
                    m_wait = Wait.NextFrame;
                    return true;
                case WaitForSeconds w:
                    m_wait = Wait.Seconds;
                    m_waitUntil = Time.s_time + w.m_Seconds;
                    return true;
                case WaitForEndOfFrame _:
                    m_wait = Wait.EndOfFrame;
                    return true;
                case Coroutine c:
                    if (c.m_done) return false;
                    WaitFor(c);
                    return true;
                case AsyncOperation op:
                    if (op.isDone) return false;
                    m_wait = Wait.Condition;
                    m_condition = () => op.isDone;
                    return true;
                case CustomYieldInstruction cy:
                    if (!cy.keepWaiting) return false;
                    m_wait = Wait.Condition;
                    m_condition = () => !cy.keepWaiting;
                    return true;
                case IEnumerator e:
                    Coroutine child = Start(m_owner, e, null, m_isInvoke);
                    if (child == null || child.m_done) return false;
                    m_nested = child;
                    WaitFor(child);
                    return true;
                default:
                    m_wait = Wait.NextFrame;
                    return true;
            }
        }

        void WaitFor(Coroutine c)
        {
            m_wait = Wait.Child;
            m_child = c;
            if (c.m_waiters == null) c.m_waiters = new List<Coroutine>();
            c.m_waiters.Add(this);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    /// <summary>
    /// Unlike Unity's AsyncOperation, this has no progress value and no completed event.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_isDone;

        public bool isDone => m_isDone;
        public bool allowSceneActivation { get; set; } = true;

        internal void Complete()
        {
            if (m_isDone) return;
            m_isDone = true;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;
        public Object asset => m_asset;
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object m_asset;
        public Object asset => m_asset;
    }
}
