// Stand-in for the Unity engine: Animator (records triggers; states change at once).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string m_name;

        public bool IsName(string name) => name != null && name == m_name;
    }

    public sealed class Animator : Behaviour
    {
        [SerializeField] float m_Speed = 1f;
        [SerializeField] bool m_ApplyRootMotion;
        [SerializeField] string m_CurrentState = string.Empty;
        [NonSerialized] readonly HashSet<string> m_Triggers = new HashSet<string>();

        public float speed { get => m_Speed; set => m_Speed = value; }
        public bool applyRootMotion { get => m_ApplyRootMotion; set => m_ApplyRootMotion = value; }

        /// <summary>Stand-in only: the triggers set and not yet reset.</summary>
        public IReadOnlyCollection<string> triggers => m_Triggers;

        /// <summary>Stand-in only: the state last sent to (last trigger set).</summary>
        public string currentState => m_CurrentState;

        void Enter(string state)
        {
            m_CurrentState = state ?? string.Empty;
        }

        public void SetTrigger(string name)
        {
            m_Triggers.Add(name);
            Enter(name);
        }

        public void ResetTrigger(string name) => m_Triggers.Remove(name);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
            => new AnimatorStateInfo { m_name = m_CurrentState };
    }
}
