/*
 * Whenever this component is enabled, sets the referenced Selectable's interactable flag to the
 * opposite of m_valueToSet; the reference must be assigned or OnEnable throws.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.iOS
{
    public class SetInteractableIfiOS : MonoBehaviour
    {
        [SerializeField] [Tooltip("A reference to the Selectable that will be affected")]
        private Selectable m_selectableToEnable;

        [Tooltip("The value that will be set if the platform is iOS")] [SerializeField]
        private bool m_valueToSet;

        private void OnEnable()
        {
            m_selectableToEnable.interactable = !m_valueToSet;
        }
    }
}
