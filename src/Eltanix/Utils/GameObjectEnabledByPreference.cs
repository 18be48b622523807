using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Utils
{
    public class GameObjectEnabledByPreference : MonoBehaviour
    {
        //////////////////////
        // Inspector Variables
        //////////////////////

        [SerializeField]
        [Tooltip("The preference that determines if this GameObject is enabled")]
        private Preferences m_preference;

        [SerializeField]
        [Tooltip("Boolean indicating if the GameObject is enabled when the preference is true or when it's false")]
        private bool m_isEnabledWhen = false;

        [SerializeField]
        [Tooltip("The GameObject that will be enabled if this preference is enabled")]
        private GameObject m_gameObject = null;

        ///////////////////
        /// Unity Functions
        ///////////////////
        
        /// <summary>
        /// Awake this instance.
        /// </summary>
        private void Awake()
        {
            Ben10Preferences.AddPreferenceChangedListener(m_preference, OnPreferenceChanged);
        }

        /// <summary>
        /// Start this instance.
        /// </summary>
        private void Start() 
        {
            bool isPreferenceEnabled = Ben10Preferences.IsPreferenceEnabled(m_preference);

            // Update GameObject visibility
            m_gameObject.SetActive(m_isEnabledWhen == isPreferenceEnabled);
        }

        /// <summary>
        /// Raises the destroy event.
        /// </summary>
        private void OnDestroy() 
        {
            Ben10Preferences.RemovePreferenceChangedListener(m_preference, OnPreferenceChanged);
        }

        /// <summary>
        /// Raises the preference changed event.
        /// </summary>
        /// <param name="value">If set to <c>true</c> value.</param>
        private void OnPreferenceChanged(bool value) 
        {
            m_gameObject.SetActive(m_isEnabledWhen == value);
        }
    }
}
