using UnityEngine;

namespace Eltanix.Gameplay
{
    // Alternates between spawning a rang attack at the left spawn point and right spawn point
    // Useful for projectiles that should appear in each hand, one after the other
    [RequireComponent(typeof(RangedAttack))]
    [AddComponentMenu("Ben 10/Combat/Alien Attacks/Alternate Projectile Spawn")]
    public class AlternateProjectileSpawn : MonoBehaviour
    {
        // Editor Fields
        [Tooltip("Reference to the Transform to use as the left spawn point")]
        [SerializeField]
        private Transform m_leftSpawnPoint;
        [Tooltip("Reference to the Transform to use as the left spawn point")]
        [SerializeField]
        private Transform m_rightSpawnPoint;
        [Tooltip("Bool indicating which hand to use for the initial throw")]
        [SerializeField]
        private bool m_useLeft;

        // Private vars
        private RangedAttack m_rangedAttack;

        /*
         * When the scene loads
         */ 
        private void Awake() {
            m_rangedAttack = GetComponent<RangedAttack>();
        }

        /*
         * Set the spawn point for the initial throw
         */ 
        private void Start() {
            m_rangedAttack.SpawnPoint = m_useLeft ? m_leftSpawnPoint : m_rightSpawnPoint;
        }

        /*
         * Called when the omnitrix action causes the alien to throw a projectile
         */
        private void OnSpawnProjectile() {
            m_rangedAttack.SpawnPoint = m_useLeft ? m_leftSpawnPoint : m_rightSpawnPoint;
            m_useLeft = !m_useLeft;
        }
    }
}
