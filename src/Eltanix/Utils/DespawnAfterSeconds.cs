using DarkTonic.CoreGameKit;
using UnityEngine;

namespace Eltanix.Utils
{
    /// <summary>
    /// Despawn after seconds.
    /// </summary>
    public class DespawnAfterSeconds : MonoBehaviour
    {
        //////////////////////
        /// Inspector Variables
        //////////////////////

        /// <summary>
        /// The time in seconds before despawn is called.
        /// </summary>
        [Tooltip("Time until this GameObject is destroyed.")]
        [SerializeField]
        private float m_timeInSeconds = 0;

        /////////////
        /// Variables
        /////////////

        /// <summary>
        /// The elapsed time.
        /// </summary>
        private float m_elapsedTime = 0;

        ///////////////////
        /// Unity Functions
        ///////////////////
        
        /// <summary>
        /// Raises the spawned event.
        /// </summary>
        void OnSpawned()
        {
            m_elapsedTime = 0;
        }

        /// <summary>
        /// Raises the validate event.
        /// </summary>
        void OnValidate()
        {
            m_timeInSeconds = Mathf.Clamp(m_timeInSeconds, 0, float.MaxValue);
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        void Update()
        {
            m_elapsedTime += Time.deltaTime;

            if (m_elapsedTime >= m_timeInSeconds)
            {
                PoolBoss.Despawn(this.transform);
            }
        }
    }
}
