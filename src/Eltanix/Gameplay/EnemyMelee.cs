/*
 * Deals one melee hit to the player's current alien form, scaled by this enemy's damage
 * multiplier. Awake caches the BASIC_ATTACK_DAMAGE and DAMAGE_MULTIPLIER stats from the required
 * CharacterStats, and OnEnemyMelee looks up the player each time it is called.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    [RequireComponent(typeof(CharacterStats))]
    public class EnemyMelee : MonoBehaviour
    {
        private Stat m_damage;

        private Stat m_damageMultiplier;

        private CharacterStats m_characterStats;

        [Tooltip("The type of elemental damage dealt by this attack")]
        [SerializeField]
        private Elements m_elementalDamageType = Elements.NORMAL;

        private void Awake()
        {
            m_characterStats = GetComponent<CharacterStats>();
            m_characterStats.GetStat("BASIC_ATTACK_DAMAGE", out m_damage);
            m_characterStats.GetStat("DAMAGE_MULTIPLIER", out m_damageMultiplier);
        }

        public void OnEnemyMelee()
        {
            // The player is found through the object tagged MainCamera, whose component supplies
            // the alien currently in use. Any missing link in that chain makes the hit do nothing.
            GameObject player = GameObject.FindGameObjectWithTag("MainCamera");
            if (player)
            {
                Omnitrix omnitrix = player.GetComponent<Omnitrix>();
                if (omnitrix)
                {
                    Health playerHealth = omnitrix.CurrentAlienGameObject.GetComponent<Health>();
                    if (playerHealth)
                    {
                        // Damage is the base value times the multiplier, read at the moment of the
                        // hit. For example, 12 with a multiplier of 1.5 gives 18, so a
                        // DamageBoostEffect on this enemy raises it.
                        DamageInfo damageInfo = new DamageInfo
                        {
                            DamageAmount = m_damage.Value * m_damageMultiplier.Value,
                            DamageType = m_elementalDamageType,
                            DamageSource = gameObject
                        };

                        playerHealth.ApplyDamage(damageInfo);
                    }
                }
            }
        }
    }
}
