/*
 * Whenever this component is enabled, sets the referenced GameObject active to the opposite of
 * m_valueToSet; the reference must be assigned or OnEnable throws.
 */
using UnityEngine;

namespace Eltanix.iOS
{
    public class SetActiveIfiOS : MonoBehaviour
    {
        [Tooltip("A reference to the GameObject that will be affected")] [SerializeField]
        private GameObject m_gameObjectToEnable;

        [Tooltip("The value that will be set if the platform is iOS")] [SerializeField]
        private bool m_valueToSet;

        private void OnEnable()
        {
            m_gameObjectToEnable.SetActive(!m_valueToSet);
        }
    }
}
