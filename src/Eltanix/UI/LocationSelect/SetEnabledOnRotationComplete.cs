/*
 * Sets a chosen Behaviour's enabled flag to a configured value when an observed RotateToTarget
 * raises OnRotationComplete; it subscribes in Start and unsubscribes in OnDestroy, so each
 * completed rotation reapplies the same value.
 */
using UnityEngine;
using UnityEngine.UI;
using Eltanix.Events;

namespace Eltanix.UI.LocationSelect
{
    /// <summary>
    /// This class is responsible for observing a RotateToTarget class. When the rotation
    /// is completed, this class will enable the indicated Behaviour.
    /// </summary>
    public class SetEnabledOnRotationComplete : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("The RotateToTarget script to observe")]
        [SerializeField]
        private RotateToTarget m_rotateToTarget;

        [Tooltip("The Behaviour that will be enabled")]
        [SerializeField]
        private Behaviour m_behaviourToEnable;

        /// <summary>
        /// Despite the class name, false here disables the Behaviour when the rotation completes.
        /// </summary>
        [Tooltip("The value that will be set when the rotation is complete")]
        [SerializeField]
        private bool m_valueToSet;
#pragma warning restore 649

        #region UNITY_MESSAGES
        private void Start()
        {
            m_rotateToTarget.OnRotationComplete.AddListener(OnRotationComplete);
        }

        private void OnDestroy()
        {
            // Removing the listener stops the observed rotator from calling back into this
            // destroyed component.
            m_rotateToTarget.OnRotationComplete.RemoveListener(OnRotationComplete);
        }
        #endregion

        private void OnRotationComplete()
        {
            m_behaviourToEnable.enabled = m_valueToSet;
        }
    }
}
