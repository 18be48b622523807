using Eltanix.Events;
using UnityEngine;

namespace Eltanix.Gameplay
{
    // For alien characters that have an aoe ability (like diamond head)
    [AddComponentMenu("Ben 10/Abilities/Area of Effect Ability")]
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(CharacterStats))]
    public class AreaOfEffectAbility : MonoBehaviour, ISpecialAbility
    {
        // Private vars
        private Stat m_specialAbilityCooldown;
        private Animator m_animator;
        private CharacterStats m_characterStats;

        // Properties
        public float Cooldown
        {
            get { return m_specialAbilityCooldown.Value; }
        }

        /*
         * When the scene loads
         */ 
        private void Awake()
        {
            m_animator = GetComponent<Animator>();
            m_characterStats = GetComponent<CharacterStats>();
            m_characterStats.GetStat("SPECIAL_ABILITY_COOLDOWN", out m_specialAbilityCooldown);
        }

        /*
         * When the script is enabled, set up a listener for the special ability button
         */ 
        private void OnEnable()
        {
            Globals.EventDispatcher.AddListener(GameEvents.SPECIAL_ABILITY_BUTTON_UP, OnSpecialAbilityButtonUp);
        }

        /*
         * When the script is disabled, remove the listener
         */ 
        private void OnDisable()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.SPECIAL_ABILITY_BUTTON_UP, OnSpecialAbilityButtonUp);
        }

        /*
         * When the player presses the special ability button, this method will trigger
         * the animation for the aoe attack
         */ 
        private void OnSpecialAbilityButtonUp(Message msg)
        {
            m_animator.SetTrigger("AreaOfEffect");
        }
    }
}
