using UnityEngine;
using Eltanix.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// Dispatch message on start.
    /// </summary>
    public class DispatchMessageOnStart : MonoBehaviour
    {
        //////////////
        /// Properties
        //////////////

        [Tooltip("The GameEvent that will be dispatched on start")]
        [SerializeField]
        private GameEvents m_messageToDispatch;

        ///////////////
        /// Unity Methods
        ///////////////

        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start()
        {
            Message msg = new Message(m_messageToDispatch);

            Globals.EventDispatcher.DispatchEvent(msg);
        }
    }
}
