using UnityEngine;

using Eltanix.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// Dispatch a message when this object is enabled
    /// </summary>
    public class SendMessageOnEnable : MonoBehaviour
    {
        /////////////////////
        /// Inspector Fields
        /////////////////////

        [SerializeField]
        [Tooltip("The GameEvents that will be sent on OnEnable()")]
        private GameEvents m_eventToSend;

        /////////////////////
        /// Unity Methods
        /////////////////////

        /// <summary>
        /// Will be called when this GameObject is enabled.
        /// </summary>
        void OnEnable()
        {
            Message msg = new Message(m_eventToSend);
            Globals.EventDispatcher.DispatchEvent(msg);
        }
    }
}
