using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// On collision.
    /// </summary>
    public class OnCollision : MonoBehaviour
    {
        /////////////////////
        /// Inspector Methods
        /////////////////////

        [Tooltip("UnityEvent invoked OnCollision")]
        [SerializeField]
        private UnityEvent m_onCollision;

        //////////////////
        /// Unity Functions
        //////////////////

        /// <summary>
        /// Raises the collision enter event.
        /// </summary>
        /// <param name="info">Info.</param>
        void OnCollisionEnter(Collision info)
        {
            m_onCollision.Invoke();
        }

        void OnTriggerEnter(Collider info)
        {
            m_onCollision.Invoke();
        }
    }
}
