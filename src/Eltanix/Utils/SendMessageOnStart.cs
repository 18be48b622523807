using UnityEngine;

using Eltanix.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// Send message on start.
    /// </summary>
    public class SendMessageOnStart : MonoBehaviour
    {
        /////////////////////
        /// Inspector Methods
        /////////////////////

        [Tooltip("The GameEvents that will be sent on Start()")]
        [SerializeField]
        private GameEvents m_eventToSend;

        //////////////////
        /// Unity Functions
        //////////////////

        /// <summary>
        /// Raises the start event.
        /// </summary>
        void Start()
        {
            Message msg = new Message(m_eventToSend);
            Globals.EventDispatcher.DispatchEvent(msg);
        }
    }
}
