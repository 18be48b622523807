using UnityEngine;
using DarkTonic.CoreGameKit;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Handles the process of sending projectiles at the player's targeted enemy
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    [RequireComponent(typeof(CharacterStats))]
    public class RangedAttack : MonoBehaviour
    {
        #region Inspector Variables

        /// <summary>
        /// The position at which the prefab will be spawned
        /// </summary>
        [Tooltip("The position at which the prefab will be spawned")]
        [SerializeField]
        Transform m_spawnPoint;

        /// <summary>
        /// Reference to the player's Attack script
        /// </summary>
        [Tooltip("The player's Attack script")]
        [SerializeField]
        Attack m_attack;
        #endregion

        #region MemberVariables
        /// <summary>
        /// Reference to the target
        /// </summary>
        GameObject m_enemy;

        /// <summary>
        /// Reference to the AudioSource component
        /// </summary>
        AudioSource m_source;
        public AudioClip[] throw_SFX;
        public AudioClip[] throw_VO;

        /// <summary>
        /// Amount of damage the ranged attack deals
        /// </summary>
        Stat m_rangedAttackDamage;

        /// <summary>
        /// Reference to the Player's DAMAGE_MULTIPLIER
        /// </summary>
        Stat m_damageMultiplier;

        /// <summary>
        /// Reference to the player's CharacterStats component
        /// </summary>
        CharacterStats m_characterStats;

        /// <summary>
        /// The chance a VO clip will be played
        /// </summary>
        [Tooltip("The chance for the attack VO to play")]
        [SerializeField]
        float m_VOChance = 100f;

        /// <summary>
        /// The lower range to change the sound's volume
        /// </summary>
        float m_lowVolRange = 0.8f;

        /// <summary>
        /// The high range to change the sound's volume
        /// </summary>
        float m_highVolRange = 1.2f;

        #endregion

        #region Public Accessors
        public Transform SpawnPoint
        {
            get { return m_spawnPoint; }
            set { m_spawnPoint = value; }
        }
        #endregion
        #region Unity Event Functions

        private void Awake()
        {
            m_source = GetComponent<AudioSource>();
            m_characterStats = GetComponent<CharacterStats>();

            m_characterStats.GetStat("RANGED_ATTACK_DAMAGE", out m_rangedAttackDamage);
            m_characterStats.GetStat("DAMAGE_MULTIPLIER", out m_damageMultiplier);
        }

        private void OnEnable()
        {
            m_attack.OnAttack.AddListener(OnAttack);
        }

        private void OnDisable()
        {
            m_attack.OnAttack.RemoveListener(OnAttack);
        }

        #endregion
        #region Event Functions

        /// <summary>
        /// Triggered when the attack happens.
        /// </summary>
        /// <param name="target">The target that will be attacked.</param>
        void OnAttack(GameObject target)
        {
            m_enemy = target;
        }

        /// <summary>
        /// Event function for when the attack animation triggers a projectile to spawn
        /// </summary>
        /// <param name="obj">Projectile Prefab to spawn.</param>
        public void OnSpawnProjectile(GameObject obj)
        {
            // spawn the prefab
            var position = m_spawnPoint.position;
            var rotation = Quaternion.LookRotation(transform.forward);
            var spawnedObj = PoolBoss.SpawnOutsidePool(obj.transform, position, rotation);

            // set the projectile damage on the object that was just spawned
            var projectileEnter = spawnedObj.GetComponent<OnProjectileEnter>();
            projectileEnter.Damage = m_rangedAttackDamage.Value * m_damageMultiplier.Value;


            // if the throw_SFX and throw_VO arrays are not empty, then play a random clip
            if (throw_SFX.Length > 0 && throw_VO.Length > 0)
            {
                // randomize the volume level
                var vol = UnityEngine.Random.Range(m_lowVolRange, m_highVolRange);
                // pick a random throwing clip to play at a random volume level
                m_source.PlayOneShot(throw_SFX[UnityEngine.Random.Range(0, throw_SFX.Length)], vol);
                

                //randomize the roll
                var roll = UnityEngine.Random.Range(0, 100);
                // check to see if the roll is less than the VO chance
                // if so, play a random VO clip
                if (roll <= m_VOChance)
                {
                    m_source.PlayOneShot(throw_VO[UnityEngine.Random.Range(0, throw_VO.Length)]);
                }
            }
        }
        #endregion
    }
}
