using UnityEngine;

using Eltanix.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// Dispatch a message when this object despawn via pool boss
    /// </summary>
    public class SendMessageOnDespawn : MonoBehaviour
    {
        /////////////////////
        /// Inspector Fields
        /////////////////////

        [SerializeField]
        [Tooltip("The GameEvents that will be sent on OnDespawned()")]
        private GameEvents m_eventToSend;

        /////////////////////
        /// Unity Methods
        /////////////////////

        /// <summary>
        /// Will be called when this GameObject despawns via PoolBoss.
        /// </summary>
        void OnDespawned()
        {
            Message msg = new Message(m_eventToSend);

            Globals.EventDispatcher.DispatchEvent(msg);
        }
    }
}
