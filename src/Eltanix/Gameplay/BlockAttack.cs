/*
 * Applies a BlockEffect while the player's attack is held. The first OnAttack adds the effect to
 * Health and OnAttackCanceled removes it, with m_isBlocking preventing duplicate adds or removes.
 * The file also defines BlockEffect, a HealthEffect that scales incoming damage by a fixed
 * multiplier.
 */
using UnityEngine;
using Eltanix.Events;

namespace Eltanix.Gameplay
{
    [RequireComponent(typeof(Health))]
    [RequireComponent(typeof(CharacterStats))]
    public class BlockAttack : MonoBehaviour
    {
        [Tooltip("The player's Attack script")]
        [SerializeField] private Attack m_attack;

        private CharacterStats m_characterStats;

        private Health m_health;

        private bool m_isBlocking;

        private BlockEffect m_blockEffect;

        private void Awake()
        {
            m_characterStats = GetComponent<CharacterStats>();
            m_health = GetComponent<Health>();

            m_isBlocking = false;

            Stat stat;

            // Without the stat the multiplier is 1, so blocking lets full damage through.
            if(m_characterStats.GetStat("BASIC_BLOCK_DAMAGE_PERCENTAGE", out stat))
            {
                m_blockEffect = new BlockEffect(stat.Value);
            }
            else
            {
                m_blockEffect = new BlockEffect(1.0f);
            }
        }

        private void Start()
        {
            m_attack.OnAttack.AddListener(OnAttack);
            m_attack.OnAttackCanceled.AddListener(OnAttackCanceled);
        }

        private void OnDestroy()
        {
            m_attack.OnAttack.RemoveListener(OnAttack);
            m_attack.OnAttackCanceled.RemoveListener(OnAttackCanceled);
        }

        private void OnAttack(GameObject target)
        {
            if(!m_isBlocking)
            {
                m_health.AddEffect(m_blockEffect);
                m_isBlocking = true;
            }
        }

        private void OnAttackCanceled()
        {
            if(m_isBlocking)
            {
                m_health.RemoveEffect(m_blockEffect);
                m_isBlocking = false;
            }
        }
    }

    [System.Serializable]
    public class BlockEffect : HealthEffect
    {
        /// <summary>
        /// MAX_DAMAGE_REDUCTION is the lower bound 0, meaning no damage is taken, and
        /// MIN_DAMAGE_REDUCTION is the upper bound 1, meaning full damage.
        /// </summary>
        public const float MAX_DAMAGE_REDUCTION = 0f;
        public const float MIN_DAMAGE_REDUCTION = 1f;

        [Tooltip("The percentage of damage this character will take while blocking.")]
        [SerializeField] [Range(0.0f, 1.0f)] private float m_damageResistance;

        public BlockEffect(float damageResistance)
        {
            // Clamps the multiplier into [0, 1]; e.g. 1.3 becomes 1 and -0.2 becomes 0.
            m_damageResistance = Mathf.Max(Mathf.Min(damageResistance, MIN_DAMAGE_REDUCTION), MAX_DAMAGE_REDUCTION);
        }

        public override int Priority
        {
            get { return 1; }
        }

        public override float ApplyDamage(DamageInfo info)
        {
            // Returns the damage left after blocking; e.g. a resistance of 0.25 turns 40 damage
            // into 10.
            return m_damageResistance * info.DamageAmount;
        }
    }
}
