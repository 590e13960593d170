// Stand-in for the Unity engine: Animator (records triggers and parameters; states change at once) and RuntimeAnimatorController.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips => new AnimationClip[0];
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public struct AnimatorStateInfo
    {
        internal string m_name;
        internal float m_normalizedTime;

        public bool IsName(string name) => name != null && name == m_name;
        public float normalizedTime => m_normalizedTime;
        public float length => 0f;
        public float speed => 1f;
        public bool loop => false;
        public int shortNameHash => m_name == null ? 0 : Animator.StringToHash(m_name);
        public int fullPathHash => shortNameHash;
    }

    public sealed class Animator : Behaviour
    {
        [SerializeField] float m_Speed = 1f;
        [SerializeField] bool m_ApplyRootMotion;
        [SerializeField] RuntimeAnimatorController m_Controller;
        [SerializeField] string m_CurrentState = string.Empty;
        [NonSerialized] int m_StateFrame = -1;
        [NonSerialized] readonly HashSet<string> m_Triggers = new HashSet<string>();
        [NonSerialized] readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        [NonSerialized] readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        [NonSerialized] readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        public float speed { get => m_Speed; set => m_Speed = value; }
        public bool applyRootMotion { get => m_ApplyRootMotion; set => m_ApplyRootMotion = value; }
        public RuntimeAnimatorController runtimeAnimatorController { get => m_Controller; set => m_Controller = value; }

        /// <summary>Stand-in only: the triggers set and not yet reset.</summary>
        public IReadOnlyCollection<string> triggers => m_Triggers;

        /// <summary>Stand-in only: the state last sent to (last trigger set or state played).</summary>
        public string currentState => m_CurrentState;

        void Enter(string state)
        {
            m_CurrentState = state ?? string.Empty;
            m_StateFrame = Time.frameCount;
        }

        public void SetTrigger(string name)
        {
            m_Triggers.Add(name);
            Enter(name);
        }

        public void ResetTrigger(string name) => m_Triggers.Remove(name);

        public void SetBool(string name, bool value) => m_Bools[name] = value;
        public bool GetBool(string name) => m_Bools.TryGetValue(name, out bool v) && v;
        public void SetInteger(string name, int value) => m_Ints[name] = value;
        public int GetInteger(string name) => m_Ints.TryGetValue(name, out int v) ? v : 0;
        public void SetFloat(string name, float value) => m_Floats[name] = value;
        public float GetFloat(string name) => m_Floats.TryGetValue(name, out float v) ? v : 0f;

        public void Play(string stateName) => Enter(stateName);
        public void Play(string stateName, int layer) => Enter(stateName);
        public void Play(string stateName, int layer, float normalizedTime) => Enter(stateName);

        /// <summary>Animations are instant: normalizedTime is 1 from the frame after the state was entered.</summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
            => new AnimatorStateInfo { m_name = m_CurrentState, m_normalizedTime = Time.frameCount > m_StateFrame ? 1f : 0f };

        public void Update(float deltaTime) { }
        public void Rebind() { }

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name ?? string.Empty) h = (h ^ c) * 16777619;
                return h;
            }
        }
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] bool m_Loop;
        [SerializeField] bool m_PlayOnAwake = true;
        [SerializeField] float m_Pitch = 1f;
        [SerializeField] bool m_Mute;
        [NonSerialized] bool m_Playing;
        [NonSerialized] double m_PlayStart;

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public bool loop { get => m_Loop; set => m_Loop = value; }
        public bool playOnAwake { get => m_PlayOnAwake; set => m_PlayOnAwake = value; }
        public float pitch { get => m_Pitch; set => m_Pitch = value; }
        public bool mute { get => m_Mute; set => m_Mute = value; }
        public float time => m_Playing ? (float)(Time.s_time - m_PlayStart) : 0f;

        /// <summary>Playing until stopped when looping, else for the clip's length.</summary>
        public bool isPlaying => m_Playing && (m_Loop || (m_Clip != null && Time.s_time < m_PlayStart + m_Clip.length));

        public void Play()
        {
            m_Playing = true;
            m_PlayStart = Time.s_time;
            Debug.Log("[sound] " + (m_Clip != null ? m_Clip.name : "(no clip)"));
        }

        public void Play(ulong delay) => Play();

        public void Stop() => m_Playing = false;
        public void Pause() => m_Playing = false;
        public void UnPause() => m_Playing = true;

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("[sound] " + (clip != null ? clip.name : "(no clip)"));
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Debug.Log("[sound] " + (clip != null ? clip.name : "(no clip)"));
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
