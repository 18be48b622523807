/*
 * Drives an analyze ability. Releasing the special-ability button triggers the Analyze animation,
 * and the ability start and stop messages switch the area that applies the analyzed status effect
 * on and off, each with a random voice line. Listeners are attached in OnEnable and removed in
 * OnDisable, so only an enabled instance reacts, and the area starts hidden each time the
 * component is enabled.
 */
using UnityEngine;
using Eltanix.Events;

namespace Eltanix.Gameplay
{
    [AddComponentMenu("Ben 10/Abilities/Grey Matter Ability")]
    [RequireComponent(typeof(Health))]
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(AudioSource))]
    [RequireComponent(typeof(CharacterStats))]
    public class GreyMatterAbility : MonoBehaviour, ISpecialAbility
    {
        [SerializeField]
        [Tooltip("Reference to the GameObject which applies the analyzed status effect")]
        private GameObject m_analyzeEffectArea;

        public AudioClip[] analyze_VO;
        public AudioClip[] completion_VO;
        
        private Stat m_specialAbilityCooldown;

        private Health m_health;
        private Animator m_animator;
        private CharacterStats m_characterStats;
        private AudioSource m_source;
        
        public float Cooldown
        {
            // Reports the current value of the SPECIAL_ABILITY_COOLDOWN stat cached in Awake.
            get { return m_specialAbilityCooldown.Value; }
        }

        private void Awake()
        {
            m_health = GetComponent<Health>();
            m_animator = GetComponent<Animator>();
            m_source = GetComponent<AudioSource>();
            m_characterStats = GetComponent<CharacterStats>();
            m_characterStats.GetStat("SPECIAL_ABILITY_COOLDOWN", out m_specialAbilityCooldown);
        }

        private void OnEnable()
        {
            m_analyzeEffectArea.SetActive(false);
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
        
        private void OnSpecialAbilityButtonUp(Message msg)
        {
            // Only fires the animation trigger; activating the area waits for the
            // SPECIAL_ABILITY_START message.
            m_animator.SetTrigger("Analyze");
        }

        private void OnSpecialAbilityStart(Message msg)
        {
            m_analyzeEffectArea.SetActive(true);
            // Random.Range with int arguments excludes the upper bound, so any clip in the array
            // can be chosen and the index stays in range.
            m_source.PlayOneShot(analyze_VO[Random.Range(0, analyze_VO.Length)]);
        }

        private void OnSpecialAbilityStop(Message msg)
        {
            m_analyzeEffectArea.SetActive(false);
            m_source.PlayOneShot(completion_VO[Random.Range(0, completion_VO.Length)]);
        }
    }
}
