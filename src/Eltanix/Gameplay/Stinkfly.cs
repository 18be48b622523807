/*
 * Fires Stinkfly's stink missile and aims it at whatever the linked Attack script last reported.
 * OnAttack records the target. OnFireStinkMissile spawns the missile from the prefab through
 * PoolBoss, sets its damage from the character's stats, plays a launch sound and points every
 * Homing component on the missile at that target.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;

namespace Eltanix.Gameplay
{
    [RequireComponent(typeof(AudioSource))]
    [RequireComponent(typeof(CharacterStats))]
    public class Stinkfly : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The prefab to spawn for Stinkfly's stink missile")]
        private Transform m_stinkMissilePrefab;

        [Tooltip("Reference to the player's Attack script")]
        [SerializeField] private Attack m_attack;
        /// <summary>
        /// The last target passed by Attack.OnAttack; it is kept until the next attack and treated
        /// as absent once that object is destroyed.
        /// </summary>
        private GameObject m_target;
        private AudioSource m_source;
        public AudioClip[] missileLaunch_SFX;

        //Stats
        private Stat m_basicAttackDamage;
        private Stat m_damageMultiplier;
        private CharacterStats m_characterStats;

        /// <summary>
        /// Launch sounds play at a random volume between these two bounds.
        /// </summary>
        private float m_lowVolRange = 0.8f;
        private float m_highVolRange = 1.2f;

        private void Awake()
        {
            m_source = GetComponent<AudioSource>();
            m_characterStats = GetComponent<CharacterStats>();
            m_characterStats.GetStat("BASIC_ATTACK_DAMAGE", out m_basicAttackDamage);
            m_characterStats.GetStat("DAMAGE_MULTIPLIER", out m_damageMultiplier);
        }

        private void Start()
        {
            m_attack.OnAttack.AddListener(OnAttack);
        }

        private void OnDestroy()
        {
            m_attack.OnAttack.RemoveListener(OnAttack);
        }

        private void OnAttack(GameObject target)
        {
            m_target = target;
        }

        private void OnFireStinkMissile()
        {
            var pos = this.transform.position;
            // Built from the forward vector alone, so the missile faces the way this object faces,
            // with world up as its up axis.
            var rotation = Quaternion.LookRotation(transform.forward);
            var instance = PoolBoss.SpawnOutsidePool(m_stinkMissilePrefab, pos, rotation);
            var stinkOnCollision = instance.GetComponent<OnProjectileEnter>();

            // Example: basic damage 10 and a multiplier of 1.5 give 15.
            stinkOnCollision.Damage = m_basicAttackDamage.Value * m_damageMultiplier.Value;

            if (missileLaunch_SFX.Length > 0)
            {
                var volume = Random.Range(m_lowVolRange, m_highVolRange);
                // The integer Random.Range excludes its upper bound, so the index stays within the
                // array.
                m_source.PlayOneShot(missileLaunch_SFX[Random.Range(0, missileLaunch_SFX.Length)], volume);
            }

            if (m_target)
            {
                var go = instance.gameObject;
                var homingComps = go.GetComponents<Homing>();
                // A ProjectileTarget, when present, supplies the point to aim at in place of the
                // target's own transform.
                var projectileTarget = m_target.GetComponent<ProjectileTarget>();

                if (projectileTarget)
                {
                    for (int i = 0; i < homingComps.Length; ++i)
                    {
                        var homingComp = homingComps[i];
                        homingComp.Target = projectileTarget.Target;
                    }
                }
                else
                {
                    for (int i = 0; i < homingComps.Length; ++i)
                    {
                        var homingComp = homingComps[i];
                        homingComp.Target = m_target.transform;
                    }
                }
            }
        }
    }
}
