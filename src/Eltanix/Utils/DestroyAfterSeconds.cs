using UnityEngine;

namespace Eltanix.Utils
{
    /// <summary>
    /// Destroy after seconds.
    /// </summary>
    public class DestroyAfterSeconds : MonoBehaviour
    {
        //////////////////////
        /// Inspector Variables
        //////////////////////

        /// <summary>
        /// The time in seconds before destroy is called.
        /// </summary>
        [Tooltip("Time until this GameObject is destroyed.")]
        [SerializeField]
        private float m_timeInSeconds = 0;

        ///////////////////
        /// Unity Functions
        ///////////////////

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
            m_timeInSeconds = Mathf.Max(m_timeInSeconds - Time.deltaTime, 0);

            if (m_timeInSeconds <= 0)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
