using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// On despawned.
    /// </summary>
    public class OnDespawn : MonoBehaviour
    {
        /////////////////////
        /// Inspector Methods
        /////////////////////

        [Tooltip("UnityEvent invoked OnDespawned")]
        [SerializeField]
        private UnityEvent m_onDespawned;

        //////////////////
        /// Unity Functions
        //////////////////

        /// <summary>
        /// Raises the despawned event.
        /// </summary>
        void OnDespawned()
        {
            m_onDespawned.Invoke();
        }
    }
}
