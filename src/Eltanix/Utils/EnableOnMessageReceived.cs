using UnityEngine;
using UnityEngine.Events;

using Eltanix.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// Enable on message received.
    /// </summary>
    public class EnableOnMessageReceived : MonoBehaviour
    {
        /////////////////////
        /// Inspector Methods
        /////////////////////

        [Tooltip("The GameObject that will be enabled by this script")]
        [SerializeField]
        private GameObject m_objectToEnable;

        [Tooltip("The message to listen for")]
        [SerializeField]
        private GameEvents m_message;

        [SerializeField]
        [Tooltip("The boolean value that will be set when the message is received")]
        private bool m_valueToSet = true;

        //////////////////
        /// Unity Functions
        //////////////////

        /// <summary>
        /// Raises the enable event.
        /// </summary>
        void OnEnable()
        {
            // Listen for a game message
            Globals.EventDispatcher.AddListener(m_message, OnMessageReceived);
        }

        /// <summary>
        /// Raises the disable event.
        /// </summary>
        void OnDisable()
        {
            // Stop listening for events
            Globals.EventDispatcher.RemoveListener(m_message, OnMessageReceived);
        }

        /////////////////////
        /// Dispatch Overrides
        /////////////////////

        /// <summary>
        /// When a message is received, activate a GameObject
        /// </summary>
        /// <param name="msg">Message.</param>
        void OnMessageReceived(Message msg)
        {
            m_objectToEnable.SetActive(m_valueToSet);
        }
    }
}
