using UnityEngine;

namespace Eltanix.Utils
{
    [RequireComponent(typeof(ParticleSystem))]
    public class DestroyParticles : MonoBehaviour
    {
        /////////////
        /// Variables
        /////////////

        private ParticleSystem m_particles = null;

        ///////////////////
        /// Unity Functions
        ///////////////////

        /// <summary>
        /// Awake is called when the script instance is being loaded.
        /// </summary>
        void Awake()
        {
            m_particles = this.GetComponent<ParticleSystem>();
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        void Update()
        {
            if (!m_particles.IsAlive()) {
                Destroy(this.gameObject);
            }
        }
    }
}
