/*
 * Launches Cannonbolt's ball as a special ability. Releasing the special ability button only sets
 * the LaunchBall animator trigger. OnLaunchBall, which nothing in this class calls directly, does
 * the spawning: it places the ball at the spawn point facing the character's forward direction. It
 * sets the ball's damage to basic attack damage times the multiplier and plays a random launch
 * clip at a random volume. The ball homes on the target recorded from the most recent basic
 * attack, if there is one.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;
using Eltanix.Events;

namespace Eltanix.Gameplay
{
    [RequireComponent(typeof(CharacterStats))]
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(AudioSource))]
    public class CannonboltAbility : MonoBehaviour, ISpecialAbility
    {
        [SerializeField] [Tooltip("The prefab to spawn for Cannonbolt's ball")]
        private Transform m_ballPrefab;

        [Tooltip("Reference to the player's Attack script")]
        [SerializeField] private Attack m_attack;

        [SerializeField] [Tooltip("The prefab to use as reference when spawning the ball")]
        private Transform m_spawnPoint;

        private GameObject m_target;

        public AudioClip[] missileLaunch_SFX;

        Stat m_basicAttackDamage;
        Stat m_damageMultiplier;
        Stat m_specialAbilityCooldown;

        Animator       m_animator;
        AudioSource    m_source;
        CharacterStats m_characterStats;

        /// <summary>
        /// Bounds for PlayOneShot's volume scale; e.g. a roll of 1.1 plays the clip 10% louder.
        /// </summary>
        private float m_lowVolRange = 0.8f;
        private float m_highVolRange = 1.2f;

        public float Cooldown
        {
            get { return m_specialAbilityCooldown.Value; }
        }

        private void Awake()
        {
            m_animator = GetComponent<Animator>();
            m_source = GetComponent<AudioSource>();
            m_characterStats = GetComponent<CharacterStats>();

            m_characterStats.GetStat("BASIC_ATTACK_DAMAGE", out m_basicAttackDamage);
            m_characterStats.GetStat("DAMAGE_MULTIPLIER", out m_damageMultiplier);
            m_characterStats.GetStat("SPECIAL_ABILITY_COOLDOWN", out m_specialAbilityCooldown);
        }

        private void Start()
        {
            m_attack.OnAttack.AddListener(OnAttack);

            Globals.EventDispatcher.AddListener(GameEvents.SPECIAL_ABILITY_BUTTON_UP, OnSpecialAbilityButtonUp);
        }

        private void OnDestroy()
        {
            m_attack.OnAttack.RemoveListener(OnAttack);

            Globals.EventDispatcher.RemoveListener(GameEvents.SPECIAL_ABILITY_BUTTON_UP, OnSpecialAbilityButtonUp);
        }

        private void OnAttack(GameObject target)
        {
            // Remembers the latest basic attack target for homing; a later null target clears it.
            m_target = target;
        }

        private void OnSpecialAbilityButtonUp(Message msg)
        {
            m_animator.SetTrigger("LaunchBall");
        }

        private void OnLaunchBall()
        {
            Vector3 position = m_spawnPoint.position;
            Quaternion rotation = Quaternion.LookRotation(transform.forward);
            Transform tr = PoolBoss.SpawnOutsidePool(m_ballPrefab, position, rotation);

            OnProjectileEnter p = tr.GetComponent<OnProjectileEnter>();
            if (p)
            {
                // e.g. a basic damage of 10 with a multiplier of 3 gives the ball 30 damage.
                p.Damage = m_basicAttackDamage.Value * m_damageMultiplier.Value;
            }

            if(missileLaunch_SFX.Length > 0)
            {
                float vol = Random.Range(m_lowVolRange, m_highVolRange);
				// The integer Random.Range excludes its upper bound, so the index always stays
				// within the array.
				m_source.PlayOneShot(missileLaunch_SFX[Random.Range(0, missileLaunch_SFX.Length)], vol);
			}
                
            // Unity's bool conversion is also false for a destroyed target, in which case the ball
            // gets no homing target here.
            if (m_target)
            {
                GameObject ball = tr.gameObject;
                Homing homingComponent = ball.GetComponent<Homing>();
                if (homingComponent)
                {
                    // A ProjectileTarget supplies a specific aim transform; otherwise the target
                    // object's own transform is used.
                    ProjectileTarget projectileTarget = m_target.GetComponent<ProjectileTarget>();
                    if (projectileTarget)
                    {
                        homingComponent.Target = projectileTarget.Target;
                    }
                    else
                    {
                        homingComponent.Target = m_target.transform;
                    }
                }
            }
        }
    }
}
