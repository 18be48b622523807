using UnityEngine;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;
using Eltanix.Utils;

namespace Eltanix.UI
{
    /// <summary>
    /// This class manages a Toggle that changes a Preference
    /// <para />
    /// Toggle is a required component for this class.
    /// </summary>
    [RequireComponent(typeof(Toggle))]
    public class PreferenceToggle : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("The preference associated with this Toggle")]
        [SerializeField]
        private Preferences m_preference;
#pragma warning restore 649

        // Private data members
        private Toggle m_toggle;

        #region UNITY_MESSAGES
        private void Awake()
        {
            m_toggle = GetComponent<Toggle>();
        }

        private void OnEnable()
        {
            m_toggle.isOn = Ben10Preferences.IsPreferenceEnabled(m_preference);
            m_toggle.onValueChanged.AddListener(OnToggled);
        }

        private void OnDisable()
        {
            m_toggle.onValueChanged.RemoveListener(OnToggled);
        }
        #endregion

        /// <summary>
        /// This method is responsible for responding to toggling the toggle
        /// </summary>
        /// <param name="value"></param>
        private void OnToggled(bool value)
        {
            Ben10Preferences.SetPreferenceEnabled(m_preference, value);
        }
    }
}
