// Stand-in for UnityEngine's Animator and its types: parameters stored by name hash, played states recorded; nothing is animated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal int m_Hash, m_FullHash; internal float m_Time, m_Length;
        public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_Hash || h == m_FullHash; }
        public int fullPathHash => m_FullHash;
        public int shortNameHash => m_Hash;
        public float normalizedTime => m_Time;
        public float length => m_Length;
    }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class RuntimeAnimatorController : Object
    {
        // Stand-in setting: the clips the controller would hold.
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        [NonSerialized] AnimatorStateInfo m_State = new AnimatorStateInfo { m_Length = 1f };

        // Stand-in setting: the state behaviours of the controller (told of every state played, as if on each state).
        public List<StateMachineBehaviour> StandInBehaviours { get; } = new List<StateMachineBehaviour>();
        // Stand-in record: every state played or cross-faded to, by name (or hash as text when played by hash).
        [field: NonSerialized] public List<string> StandInPlayedStates { get; } = new List<string>();

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public int layerCount => 1;

        public static int StringToHash(string name)
        {
            uint c = 0xffffffff;
            foreach (char ch in name ?? "") { c ^= (byte)ch; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xedb88320 ^ (c >> 1) : c >> 1; }
            return (int)(c ^ 0xffffffff);
        }

        T Get<T>(int id) { object o; return m_Params.TryGetValue(id, out o) && o is T t ? t : default(T); }

        public void SetTrigger(string name) { m_Params[StringToHash(name)] = true; }
        public void SetTrigger(int id) { m_Params[id] = true; }
        public void ResetTrigger(string name) { m_Params[StringToHash(name)] = false; }
        public void ResetTrigger(int id) { m_Params[id] = false; }
        public void SetBool(string name, bool v) { m_Params[StringToHash(name)] = v; }
        public void SetBool(int id, bool v) { m_Params[id] = v; }
        public bool GetBool(string name) => Get<bool>(StringToHash(name));
        public bool GetBool(int id) => Get<bool>(id);
        public void SetFloat(string name, float v) { m_Params[StringToHash(name)] = v; }
        public void SetFloat(int id, float v) { m_Params[id] = v; }
        public void SetFloat(string name, float v, float dampTime, float deltaTime) { SetFloat(name, v); }
        public void SetFloat(int id, float v, float dampTime, float deltaTime) { SetFloat(id, v); }
        public float GetFloat(string name) => Get<float>(StringToHash(name));
        public float GetFloat(int id) => Get<float>(id);
        public void SetInteger(string name, int v) { m_Params[StringToHash(name)] = v; }
        public void SetInteger(int id, int v) { m_Params[id] = v; }
        public int GetInteger(string name) => Get<int>(StringToHash(name));
        public int GetInteger(int id) => Get<int>(id);

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { Enter(stateName, StringToHash(stateName), normalizedTime); }
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity) { Enter(stateNameHash.ToString(), stateNameHash, normalizedTime); }
        public void CrossFade(string stateName, float duration, int layer = -1, float normalizedTime = float.NegativeInfinity) { Play(stateName, layer, normalizedTime); }
        public void CrossFade(int stateHash, float duration, int layer = -1, float normalizedTime = float.NegativeInfinity) { Play(stateHash, layer, normalizedTime); }

        void Enter(string name, int hash, float normalizedTime)
        {
            StandInPlayedStates.Add(name);
            foreach (var b in StandInBehaviours.ToArray()) b.OnStateExit(this, m_State, 0);
            m_State = new AnimatorStateInfo
            {
                m_Hash = hash, m_FullHash = name == hash.ToString() ? hash : StringToHash("Base Layer." + name),
                m_Time = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime, m_Length = 1f
            };
            foreach (var b in StandInBehaviours.ToArray()) b.OnStateEnter(this, m_State, 0);
        }

        // Advances the current state's normalized time (Unity's manual update) and tells the state behaviours.
        public void Update(float deltaTime)
        {
            m_State.m_Time += deltaTime * speed / m_State.m_Length;
            foreach (var b in StandInBehaviours.ToArray()) b.OnStateUpdate(this, m_State, 0);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => m_State;
        public void Rebind() { m_Params.Clear(); m_State = new AnimatorStateInfo { m_Length = 1f }; }
    }
}
