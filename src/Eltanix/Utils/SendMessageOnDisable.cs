using UnityEngine;

using Eltanix.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// Dispatch a message when this object is disabled
    /// </summary>
    public class SendMessageOnDisable : MonoBehaviour
    {
        /////////////////////
        /// Inspector Fields
        /////////////////////

        [SerializeField]
        [Tooltip("The GameEvents that will be sent on OnDisable()")]
        private GameEvents m_eventToSend;

        /////////////////////
        /// Unity Methods
        /////////////////////

        /// <summary>
        /// Will be called when this GameObject is disabled.
        /// </summary>
        void OnDisable()
        {
            Message msg = new Message(m_eventToSend);
            Globals.EventDispatcher.DispatchEvent(msg);
        }
    }
}
