using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// On spawn.
    /// </summary>
    public class OnSpawn : MonoBehaviour
    {
        /////////////////////
        /// Inspector Methods
        /////////////////////

        [Tooltip("UnityEvent invoked OnSpawned")]
        [SerializeField]
        private UnityEvent m_onSpawned;

        //////////////////
        /// Unity Functions
        //////////////////

        /// <summary>
        /// Raises the spawned event.
        /// </summary>
        void OnSpawned()
        {
            m_onSpawned.Invoke();
        }
    }
}
