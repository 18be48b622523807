using UnityEngine;
using UnityEngine.Events;

using Eltanix.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// Set active on message.
    /// </summary>
    public class SetActiveOnMessage : MonoBehaviour
    {
        /////////////////////
        /// Inspector Methods
        /////////////////////
        [SerializeField]
        [Tooltip("The message to listen for")]
        private GameEvents m_messageToListenFor;

        [Tooltip("The GameObject that will be made active when the message is received")]
        [SerializeField]
        private GameObject m_target;

        [Tooltip("SetActive() will be invoked with this value")]
        [SerializeField]
        private bool m_valueToSet;

        //////////////////
        /// Unity Functions
        //////////////////

        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start()
        {
            Globals.EventDispatcher.AddListener(m_messageToListenFor, OnMessageReceived);
        }

        /// <summary>
        /// Raises the destroy event.
        /// </summary>
        void OnDestroy()
        {
            Globals.EventDispatcher.RemoveListener(m_messageToListenFor, OnMessageReceived);
        }

        /// <summary>
        /// Raises the message received event.
        /// </summary>
        /// <param name="msg">Message.</param>
        void OnMessageReceived(Message msg)
        {
            m_target.SetActive(m_valueToSet);
        }
    }
}
