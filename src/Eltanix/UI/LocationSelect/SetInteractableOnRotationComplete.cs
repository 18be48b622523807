using UnityEngine;
using UnityEngine.UI;
using Eltanix.Events;

namespace Eltanix.UI.LocationSelect
{
    /// <summary>
    /// This class is responsible for observing a RotateToTarget class. When the rotation
    /// is completed, this class will set whether the attached Selectable is interactable
    /// </summary>
    [RequireComponent(typeof(Selectable))]
    public class SetInteractableOnRotationComplete : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("The RotateToTarget script to observe")]
        [SerializeField]
        private RotateToTarget m_rotateToTarget;

        [Tooltip("The value that will be set when the rotation is complete")]
        [SerializeField]
        private bool m_valueToSet;
#pragma warning restore 649

        // Private data members
        private Selectable m_selectable;

        #region UNITY_MESSAGES
        private void Awake()
        {
            m_selectable = GetComponent<Selectable>();
        }

        private void Start()
        {
            m_rotateToTarget.OnRotationComplete.AddListener(OnRotationComplete);
        }

        private void OnDestroy()
        {
            m_rotateToTarget.OnRotationComplete.RemoveListener(OnRotationComplete);
        }
        #endregion

        private void OnRotationComplete()
        {
            m_selectable.interactable = m_valueToSet;
        }
    }
}
