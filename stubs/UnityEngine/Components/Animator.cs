// Stand-in for UnityEngine's Animator and its types: parameters stored by name hash; nothing is animated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();

        public static int StringToHash(string name)
        {
            uint c = 0xffffffff;
            foreach (char ch in name ?? "") { c ^= (byte)ch; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xedb88320 ^ (c >> 1) : c >> 1; }
            return (int)(c ^ 0xffffffff);
        }

        T Get<T>(int id) { object o; return m_Params.TryGetValue(id, out o) && o is T t ? t : default(T); }

        /// <summary>
        /// In this stub, a trigger stays set until ResetTrigger because no transition consumes it;
        /// unlike Unity, which warns about parameters the controller lacks, any name is stored
        /// here.
        /// </summary>
        public void SetTrigger(string name) { m_Params[StringToHash(name)] = true; }
        public void ResetTrigger(string name) { m_Params[StringToHash(name)] = false; }
        public void SetBool(string name, bool v) { m_Params[StringToHash(name)] = v; }
        public bool GetBool(string name) => Get<bool>(StringToHash(name));
        public void SetInteger(string name, int v) { m_Params[StringToHash(name)] = v; }
        public int GetInteger(string name) => Get<int>(StringToHash(name));
    }
}
