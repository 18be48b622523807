/*
 * Switches a missile between two Homing behaviours by distance: m_farRange while the target is
 * beyond m_targetRadius and m_closeRange within it, with only the chosen one enabled.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    public class StinkflyMissile : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The distance at which we switch Homing scripts")]
        private float m_targetRadius;
        
        [SerializeField]
        [Tooltip("The Homing script used outside the target radius")]
        private Homing m_farRange;

        [Tooltip("The Homing script used inside the target radius")]
        [SerializeField]
        private Homing m_closeRange;

        private Homing m_current;

        /// <summary>
        /// Starts with both disabled and far range selected; Update relies on m_current being set
        /// here.
        /// </summary>
        private void OnSpawned()
        {
            m_farRange.enabled = false;
            m_closeRange.enabled = false;
            m_current = m_farRange;
        }

        private void Update()
        {
            if (m_current.Target)
            {
                m_current.enabled = false;
                // Example: with a radius of 5, a target 4 units away selects close range. Only
                // m_current's Target is read, so both Homing components need the same target.
                if ((m_current.Target.position - transform.position).magnitude <= m_targetRadius)
                {
                    m_current = m_closeRange;
                }
                else
                {
                    m_current = m_farRange;
                }

                m_current.enabled = true;
            }
        }
    }
}
