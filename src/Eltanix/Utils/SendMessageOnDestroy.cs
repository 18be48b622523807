using UnityEngine;

using Eltanix.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// Dispatch a message when this object is destroyed
    /// </summary>
    public class SendMessageOnDestroy : MonoBehaviour
    {
        /////////////////////
        /// Inspector Fields
        /////////////////////

        [SerializeField]
        [Tooltip("The GameEvents that will be sent on OnDestroy()")]
        private GameEvents m_eventToSend;

        /////////////////////
        /// Unity Methods
        /////////////////////

        /// <summary>
        /// Will be called when this GameObject is destroyed.
        /// </summary>
        void OnDestroy()
        {
            Message msg = new Message(m_eventToSend);
            Globals.EventDispatcher.DispatchEvent(msg);
        }
    }
}
