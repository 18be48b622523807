using DarkTonic.CoreGameKit;
using UnityEngine;

namespace Eltanix.Utils
{
    [RequireComponent(typeof(ParticleSystem))]
    public class DespawnParticles : MonoBehaviour
    {
        /////////////
        /// Variables
        /////////////

        private ParticleSystem m_particleSystem = null;

        ///////////////////
        /// Unity Functions
        ///////////////////

        /// <summary>
        /// Awake is called when the script instance is being loaded.
        /// </summary>
        void Awake()
        {
            m_particleSystem = this.GetComponent<ParticleSystem>();
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        void Update()
        {
            if (!m_particleSystem.IsAlive()) {
                PoolBoss.Despawn(this.transform);
            }
        }
    }
}
