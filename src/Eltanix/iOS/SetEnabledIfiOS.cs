/*
 * Whenever this component is enabled, sets the referenced Behaviour's enabled flag to the opposite
 * of m_valueToSet; an unassigned reference makes OnEnable throw.
 */
using UnityEngine;

namespace Eltanix.iOS
{
    public class SetEnabledIfiOS : MonoBehaviour
    {
        [Tooltip("A reference to the Behaviour that will be affected")] [SerializeField]
        private Behaviour m_behaviourToEnable;

        [Tooltip("The value that will be set if the platform is iOS")] [SerializeField]
        private bool m_valueToSet;

        private void OnEnable()
        {
            m_behaviourToEnable.enabled = !m_valueToSet;
        }
    }
}
