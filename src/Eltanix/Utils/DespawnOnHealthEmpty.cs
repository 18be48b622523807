using UnityEngine;
using DarkTonic.CoreGameKit;
using Eltanix.Gameplay;

namespace Eltanix.Utils
{
    /// <summary>
    /// Despawn on health empty.
    /// </summary>
    public class DespawnOnHealthEmpty : MonoBehaviour
    {
        //////////////////
        /// Unity Functions
        //////////////////

        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start()
        {
            Health health = this.gameObject.GetComponent<Health>();
            if (health)
            {
                health.Stat.OnValueChanged.AddListener(OnHealthChanged);
            }
        }

        /// <summary>
        /// Raises the destroy event.
        /// </summary>
        void OnDestroy()
        {
            Health health = this.gameObject.GetComponent<Health>();
            if (health)
            {
                health.Stat.OnValueChanged.RemoveListener(OnHealthChanged);
            }
        }

        ////////////////
        /// Trigger Overrides
        ////////////////

        /// <summary>
        /// Raises the health changed event.
        /// </summary>
        /// <param name="newValue">New value.</param>
        /// <param name="oldValue">Old value.</param>
        public void OnHealthChanged(float newValue, float oldValue)
        {
            if (newValue <= 0)
            {
                PoolBoss.Despawn(this.transform);
            }
        }
    }
}
