/*
 * XLR8's special ability reduces incoming damage for the length of its animation. The button-up
 * event sets the AreaOfEffect trigger and plays the start sound, and the later
 * SPECIAL_ABILITY_START and SPECIAL_ABILITY_STOP events add and remove one shared BlockEffect on
 * Health. All three are global events and the handlers ignore the message, so they respond to any
 * dispatch while this component is enabled.
 */
using UnityEngine;
using Eltanix.Events;

namespace Eltanix.Gameplay
{
    [AddComponentMenu("Ben 10/Abilities/XLR8 Ability")]
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(Health))]
    [RequireComponent(typeof(CharacterStats))]
    [RequireComponent(typeof(AudioSource))]
    public class XLR8Ability : MonoBehaviour, ISpecialAbility
    {
        public AudioClip start_SFX;
        private AudioSource m_SFXsource;
        /// <summary>
        /// Created once in Awake and reused, so RemoveEffect receives the same object that
        /// AddEffect was given.
        /// </summary>
        private BlockEffect m_effect;
        private Stat m_specialAbilityCooldown;
        private Stat m_blockDamagePercentage;

        //cached components
        private Health m_health;
        private Animator m_animator;
        private CharacterStats m_characterStats;
        public float Cooldown { get { return m_specialAbilityCooldown.Value; } }

        private void Awake()
        {
            m_health = GetComponent<Health>();
            m_SFXsource = GetComponent<AudioSource>();
            m_animator = GetComponent<Animator>();
            m_characterStats = GetComponent<CharacterStats>();
            m_characterStats.GetStat("SPECIAL_ABILITY_COOLDOWN", out m_specialAbilityCooldown);
            m_characterStats.GetStat("BLOCK_DAMAGE_PERCENTAGE", out m_blockDamagePercentage);

            // Example: a block percentage of 0.75 passes 0.25. The stat is read only here, so
            // later changes to it do not reach this effect, unlike Cooldown, which reads its stat
            // on each access.
            m_effect = new BlockEffect(1 - m_blockDamagePercentage.Value);
        }

        private void OnEnable()
        {
            Globals.EventDispatcher.AddListener(GameEvents.SPECIAL_ABILITY_BUTTON_UP, OnSpecialAbilityButtonUp);
            Globals.EventDispatcher.AddListener(GameEvents.SPECIAL_ABILITY_START, OnSpecialAbilityStart);
            Globals.EventDispatcher.AddListener(GameEvents.SPECIAL_ABILITY_STOP, OnSpecialAbilityStop);
        }

        private void OnDisable()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.SPECIAL_ABILITY_BUTTON_UP, OnSpecialAbilityButtonUp);
            Globals.EventDispatcher.RemoveListener(GameEvents.SPECIAL_ABILITY_START, OnSpecialAbilityStart);
            Globals.EventDispatcher.RemoveListener(GameEvents.SPECIAL_ABILITY_STOP, OnSpecialAbilityStop);
        }

        // When Special ability button is pressed up
        private void OnSpecialAbilityButtonUp(Message msg)
        {
            m_animator.SetTrigger("AreaOfEffect");
            m_SFXsource.PlayOneShot(start_SFX);
        }

        // When special ability animations starts
        private void OnSpecialAbilityStart(Message msg)
        {
            m_health.AddEffect(m_effect);
        }

        // When special ability animation completes
        private void OnSpecialAbilityStop(Message msg)
        {
            m_health.RemoveEffect(m_effect);
        }
    }
}
