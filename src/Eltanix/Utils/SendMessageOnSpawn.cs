using UnityEngine;

using Eltanix.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// Send message on spawn.
    /// </summary>
    public class SendMessageOnSpawn : MonoBehaviour
    {
        /////////////////////
        /// Inspector Methods
        /////////////////////

        [Tooltip("The GameEvents that will be sent on OnSpawned()")]
        [SerializeField]
        private GameEvents m_eventToSend;

        //////////////////
        /// Unity Functions
        //////////////////

        /// <summary>
        /// Raises the spawned event.
        /// </summary>
        void OnSpawned()
        {
            Message msg = new Message(m_eventToSend);
            Globals.EventDispatcher.DispatchEvent(msg);
        }
    }
}
