/*
 * Implements a timed block as a special ability. Releasing the special ability button adds a
 * damage-reducing BlockEffect to Health and starts a countdown. When the countdown ends, Update
 * removes the effect and clears the blocking animation. The stats are read once in Awake, so the
 * effect's multiplier is fixed for the component's lifetime.
 */
using UnityEngine;
using Eltanix.Events;

namespace Eltanix.Gameplay
{
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(Health))]
    [RequireComponent(typeof(CharacterStats))]
    [AddComponentMenu ("Ben 10/Abilities/Block Ability")]
    public class BlockAbility : MonoBehaviour, ISpecialAbility
    {
        Health         m_health;
        Animator       m_animator;
        CharacterStats m_characterStats;

        float m_elapsedTime;

        Stat m_blockDuration;
        Stat m_blockDamagePercentage;
        Stat m_cooldownDuration;

        BlockEffect m_effect;

        public float Cooldown { get { return m_cooldownDuration.Value; } }
        /// <summary>
        /// m_elapsedTime counts down the remaining block time, so "on cooldown" here means a block
        /// is currently active.
        /// </summary>
        private bool IsOnCooldown { get { return m_elapsedTime > 0.0f; } }

        private void Awake()
        {
            m_health         = GetComponent<Health>();
            m_animator       = GetComponent<Animator>();
            m_characterStats = GetComponent<CharacterStats>();

            m_characterStats.GetStat("BLOCK_DURATION", out m_blockDuration);
            m_characterStats.GetStat("SPECIAL_ABILITY_COOLDOWN", out m_cooldownDuration);
            m_characterStats.GetStat("BLOCK_DAMAGE_PERCENTAGE", out m_blockDamagePercentage);

            // The stat is the share of damage blocked; e.g. 0.75 gives a multiplier of 0.25, and
            // BlockEffect clamps the result to 0..1.
            m_effect = new BlockEffect(1.0f - m_blockDamagePercentage.Value);
        }

        private void OnEnable()
        {
            Globals.EventDispatcher.AddListener(GameEvents.SPECIAL_ABILITY_BUTTON_UP, OnSpecialAbilityButtonUp);
        }

        private void OnDisable()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.SPECIAL_ABILITY_BUTTON_UP, OnSpecialAbilityButtonUp);
        }

        private void OnSpecialAbilityButtonUp(Message msg)
        {
            if (!IsOnCooldown)
            {
                m_health.AddEffect(m_effect);
            }
            // The timer resets even while already blocking, which extends the current block
            // without adding the effect a second time.
            m_elapsedTime = m_blockDuration.Value;
            m_animator.SetBool("IsBlocking", true);
        }

        private void Update()
        {
            if (IsOnCooldown)
            {
                m_elapsedTime -= Time.deltaTime;
                // Checked after the subtraction so the effect is removed once, on the frame the
                // timer crosses zero.
                if (!IsOnCooldown)
                {
                    m_animator.SetBool("IsBlocking", false);
                    m_health.RemoveEffect(m_effect);
                }
            }
        }
    }
}
