/*
 * Drives Overflow's water-shooting ability from global events. Releasing the special ability
 * button fires the animator trigger and plays the start clip once. The animation's enter and exit
 * events then start and stop a separate looping source. Listeners are added on enable and removed
 * on disable, so a disabled object reacts to none of these events.
 */
using Eltanix.Events;
using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Overflow's special ability - shoots water while playing the start and looping sounds
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [AddComponentMenu("Ben 10/Abilities/Overflow Ability")]
    [RequireComponent(typeof(CharacterStats))]
    [RequireComponent(typeof(AudioSource))]
    public class OverflowAbility : MonoBehaviour, ISpecialAbility
    {
        public AudioClip start_SFX;
        /// <summary>
        /// Assigned in the Inspector rather than fetched in Awake; only the animation enter and
        /// exit events play and stop it.
        /// </summary>
        public AudioSource m_loop;
        
        Stat m_specialAbilityCooldown;
        
        Animator m_animator;
        CharacterStats m_characterStats;

        /// <summary>
        /// Reference to the AudioSource component
        /// </summary>
        AudioSource m_SFXsource;

        #region Public Accessors

        /// <summary>
        /// The time before the ability can be activated again
        /// </summary>
        /// <value>The cooldown.</value>
        public float Cooldown
        {
            // Read from the stat on each access rather than cached, so the value comes from
            // whatever the stat holds when asked.
            get { return m_specialAbilityCooldown.Value; }
        }

        #endregion
        #region Unity Event Functions

        private void Awake()
        {
            m_animator = GetComponent<Animator>();
            m_characterStats = GetComponent<CharacterStats>();

            m_SFXsource = GetComponent<AudioSource>();
            
            // The stat is looked up only here, so Cooldown depends on Awake having run first.
            m_characterStats.GetStat("SPECIAL_ABILITY_COOLDOWN", out m_specialAbilityCooldown);
        }

        private void OnEnable()
        {
            Globals.EventDispatcher.AddListener(GameEvents.SPECIAL_ABILITY_BUTTON_UP, OnSpecialAbilityButtonUp);
            Globals.EventDispatcher.AddListener(GameEvents.OVERFLOW_SPECIAL_ANIMATION_ENTER, OnSpecialAbilityStart);
            Globals.EventDispatcher.AddListener(GameEvents.OVERFLOW_SPECIAL_ANIMATION_EXIT, OnSpecialAbilityEnd);
        }

        private void OnDisable()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.SPECIAL_ABILITY_BUTTON_UP, OnSpecialAbilityButtonUp);
            Globals.EventDispatcher.RemoveListener(GameEvents.OVERFLOW_SPECIAL_ANIMATION_ENTER, OnSpecialAbilityStart);
            Globals.EventDispatcher.RemoveListener(GameEvents.OVERFLOW_SPECIAL_ANIMATION_EXIT, OnSpecialAbilityEnd);
        }

        private void OnSpecialAbilityButtonUp(Message msg)
        {
            // The start clip plays at once, before the animation's enter event starts the loop.
            m_animator.SetTrigger("ShootingWater");
            m_SFXsource.PlayOneShot(start_SFX);
        }

        private void OnSpecialAbilityStart(Message msg)
        {
            m_loop.Play();
        }

        private void OnSpecialAbilityEnd(Message msg)
        {
            m_loop.Stop();
        }
        #endregion
    }
}
