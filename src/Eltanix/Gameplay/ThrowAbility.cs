/*
 * Special ability that sets the Throw animation trigger whenever the global
 * SPECIAL_ABILITY_BUTTON_UP event is dispatched while this component is enabled. It reports its
 * cooldown from the character's SPECIAL_ABILITY_COOLDOWN stat.
 */
using UnityEngine;
using Eltanix.Events;

namespace Eltanix.Gameplay
{
    [AddComponentMenu("Ben 10/Abilities/Throw Ability")]
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(CharacterStats))]
    public class ThrowAbility : MonoBehaviour, ISpecialAbility
    {
        private Animator m_animator;
        private CharacterStats m_characterStats;
        private Stat m_cooldownDuration;
        /// <summary>
        /// Read from the stat on every access, so stat changes show up at once; it is valid only
        /// after Awake has fetched the stat.
        /// </summary>
        public float Cooldown { get { return m_cooldownDuration.Value; } }

        private void Awake()
        {
            m_animator = GetComponent<Animator>();
            m_characterStats = GetComponent<CharacterStats>();
            m_characterStats.GetStat("SPECIAL_ABILITY_COOLDOWN", out m_cooldownDuration);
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
            // The message content is ignored.
            m_animator.SetTrigger("Throw");
        }
    }
}
