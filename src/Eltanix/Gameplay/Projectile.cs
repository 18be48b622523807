using UnityEngine;
using DarkTonic.CoreGameKit;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Projectile that moves in a straight line until it hits one object
    /// </summary>
    [RequireComponent(typeof(CharacterStats))]
    [RequireComponent(typeof(Rigidbody))]
    public class Projectile : MonoBehaviour
    {
        #region Inspector Variables

        /// <summary>
        /// The projectile's movement speed
        /// </summary>
        [SerializeField]
        private float m_speed;

        /// <summary>
        /// The elemental damage type dealt by this attack
        /// </summary>
        [Tooltip("The elemental damage type dealt by this attack")]
        [SerializeField]
        Elements m_elementalDamageType = Elements.NORMAL;

        #endregion
        #region Member Variables

        /// <summary>
        /// Reference to the Rigidbody component
        /// </summary>
        Rigidbody m_rigidbody;

        /// <summary>
        /// Reference to the projectile's basic attack damage
        /// </summary>
        Stat m_basicAttackDamage;

        /// <summary>
        /// Reference to the damage multiplier
        /// </summary>
        Stat m_damageMultiplier;

        /// <summary>
        /// Reference to the CharacterStats component
        /// </summary>
        CharacterStats m_characterStats;
        #endregion

        #region Unity Event Functions

        /// <summary>
        /// Initializers this instance
        /// </summary>
        private void Awake()
        {
            m_rigidbody = GetComponent<Rigidbody>();
            m_characterStats = GetComponent<CharacterStats>();

            m_characterStats.GetStat("BASIC_ATTACK_DAMAGE", out m_basicAttackDamage);
            m_characterStats.GetStat("DAMAGE_MULTIPLIER", out m_damageMultiplier);
        }

        /// <summary>
        /// Callback function for when the projectile has been spawned. Moves
        /// the Transform forward.
        /// </summary>
        void OnSpawned()
        {
            // start off by looking at the world origin
            transform.LookAt(Vector3.zero);

            // move the Transform forward
            // we are doing this here so the position and rotation
            // are set before moving the object forward
            m_rigidbody.velocity = transform.forward * m_speed;
            m_rigidbody.angularVelocity = Vector3.zero;
        }
        /// <summary>
        /// Callback function for when this Collider collides with another Collider. Damages the Health component.
        /// </summary>
        /// <param name="info">The collision information.</param>
        private void OnCollisionEnter(Collision info)
        {
            // first, grab a reference to the Omnitrix script
            var playerObj = info.gameObject.GetComponent<Omnitrix>();
            if (playerObj)
            {
                // grab a reference to the Health component
                var playerHealth = playerObj.CurrentAlienGameObject.GetComponent<Health>();
                if (playerHealth)
                {
                    // now we can apply the damage
                    var damageInfo = new DamageInfo
                    {
                        DamageAmount = m_basicAttackDamage.Value * m_damageMultiplier.Value,
                        DamageType = m_elementalDamageType,
                        DamageSource = gameObject
                    };
                    playerHealth.ApplyDamage(damageInfo);
                }
            }

            // send this object back to the pool
            PoolBoss.Despawn(transform, false);
        }

        #endregion
    }

}
