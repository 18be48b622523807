/*
 * Turns a screen effect on and off through the Animator bool "Activated". The Animator is fetched
 * in Awake, so StartEffect and EndEffect need Awake to have run first.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
    /// <summary>
    /// Controls the Heatblast camera effect. Basically just forwards Animator stuff.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class HeatblastScreenEffectController : MonoBehaviour
    {
        Animator m_animator;

        void Awake()
        {
            // RequireComponent guarantees this lookup finds an Animator on the same object.
            m_animator = GetComponent<Animator>();
        }

        /// <summary>
        /// Starts the heatblast effect.
        /// </summary>
        public void StartEffect()
        {
            m_animator.SetBool("Activated", true);
        }

        /// <summary>
        /// Ends the heatblast effect.
        /// </summary>
        public void EndEffect()
        {
            m_animator.SetBool("Activated", false);
        }
    }
}
