// Stand-in for the Unity engine: Component and Behaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_gameObject;

        public GameObject gameObject => m_gameObject;

        /// <summary>
        /// This gives null when no GameObject is set, while in Unity every component belongs to
        /// one.
        /// </summary>
        public Transform transform => m_gameObject != null ? m_gameObject.m_transform : null;

        internal override string GetObjectName() => m_gameObject != null ? m_gameObject.name : base.GetObjectName();
        internal override void SetObjectName(string value)
        {
            if (m_gameObject != null) m_gameObject.name = value;
            else base.SetObjectName(value);
        }

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => m_gameObject.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => m_gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb) EngineLoop.EnabledChanged(mb);
            }
        }

        public bool isActiveAndEnabled => m_Enabled && !m_destroyed && m_gameObject != null && m_gameObject.activeInHierarchy;
    }
}
