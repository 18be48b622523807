using DarkTonic.CoreGameKit;
using Eltanix.Events;
using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Shock Rock's special ability - throws a boomerang from the spawn point that homes in
    /// on the current target, if there is one
    /// </summary>
    [RequireComponent(typeof(CharacterStats))]
    [RequireComponent(typeof(AudioSource))]
    [RequireComponent(typeof(Animator))]
    public class ShockRockAbility : MonoBehaviour, ISpecialAbility
    {
        #region Inspector Variables

        /// <summary>
        /// The prefab to spawn for Shock Rock's boomerang
        /// </summary>
        [Tooltip("The prefab to spawn for Shock Rock's boomerang")]
        [SerializeField]
        Transform m_boomerangPrefab;

        /// <summary>
        /// Reference to the player's Attack script
        /// </summary>
        [Tooltip("Reference to the player's Attack script")]
        [SerializeField]
        Attack m_attack;

        /// <summary>
        /// The position the prefab will be spawned at
        /// </summary>
        [Tooltip("The Transform that will be used as reference when spawning the boomerang")]
        [SerializeField]
        Transform m_spawnPoint;


        #endregion

        #region Member Variables

        /// <summary>
        /// The GameObject currently being targeted by the player
        /// </summary>
        GameObject m_target;

        /// <summary>
        /// Short sound clip associated with the hit
        /// </summary>
        public AudioClip[] missileLaunch_SFX;

        /// <summary>>
        /// VO associated with the hit
        /// </summary>
        public AudioClip[] missileLaunch_VO;

        /// <summary>
        /// How much damage the boomerang does
        /// </summary>
        Stat m_basicAttackDamage;

        /// <summary>
        /// Damage multiplier stat
        /// </summary>
        Stat m_damageMultiplier;

        /// <summary>
        /// Cooldown of the ability
        /// </summary>
        Stat m_specialAbilityCooldown;

        /// <summary>
        /// Reference to the Animator component
        /// </summary>
        Animator m_animator;

        /// <summary>
        /// Reference to the AudioSource
        /// </summary>
        AudioSource m_source;

        /// <summary>
        /// Reference of CharacterStat
        /// </summary>
        CharacterStats m_characterStats;

        /// <summary>
        /// The lower range of the randomized volume level for the SFX of the hit
        /// </summary>
        float m_lowVolRange = 0.8f;

        /// <summary>
        /// The higher range of the randomized volume level for the SFX of the hit
        /// </summary>
        float m_highVolRange = 1.2f;

        #endregion

        #region Public Accessors

        /// <summary>
        /// Returns the Cooldown for this ability
        /// </summary>
        /// <value>The size of the cooldown.</value>
        public float Cooldown
        {
            get { return m_specialAbilityCooldown.Value; }
        }

        #endregion
        #region Unity Event Functions

        /// <summary>
        /// Initializes the components and stats
        /// </summary>
        private void Awake()
        {
            m_animator = GetComponent<Animator>();
            m_source = GetComponent<AudioSource>();
            m_characterStats = GetComponent<CharacterStats>();

            m_characterStats.GetStat("BASIC_ATTACK_DAMAGE", out m_basicAttackDamage);
            m_characterStats.GetStat("DAMAGE_MULTIPLIER", out m_damageMultiplier);
            m_characterStats.GetStat("SPECIAL_ABILITY_COOLDOWN", out m_specialAbilityCooldown);
        }

        /// <summary>
        /// Start is called on the frame when a script is enabled just before
        /// any of the Update methods is called the first time.
        /// </summary>
        void Start()
        {
            m_attack.OnAttack.AddListener(OnAttack);
            Globals.EventDispatcher.AddListener(GameEvents.SPECIAL_ABILITY_BUTTON_UP, OnSpecialAbilityButtonUp);
        }

        /// <summary>
        /// OnDestroy is called when the MonoBehaviour will be destroyed.
        /// </summary>
        void OnDestroy()
        {
            m_attack.OnAttack.RemoveListener(OnAttack);
            Globals.EventDispatcher.RemoveListener(GameEvents.SPECIAL_ABILITY_BUTTON_UP, OnSpecialAbilityButtonUp);
        }

        #endregion
        #region Event Functions

        /// <summary>
        /// Triggered when the attack animation begins
        /// </summary>
        /// <param name="target">The target that will be attacked.</param>
        void OnAttack(GameObject target)
        {
            // assign the member variable
            m_target = target;
        }

        /// <summary>
        /// Callback for when the player has released the special ability button
        /// </summary>
        /// <param name="msg">The Event message</param>
        void OnSpecialAbilityButtonUp(Message msg)
        {
            m_animator.SetTrigger("ThrowBoomerang");
        }

        /// <summary>
        /// Event function which is called when the throw animation triggers firing the boomerang
        /// </summary>
        void OnThrowBoomerang()
        {
            // spawn the boomerang
            var position = m_spawnPoint.position;
            var rotation = Quaternion.LookRotation(transform.forward);
            var spawnedObj = PoolBoss.SpawnOutsidePool(m_boomerangPrefab, position, rotation);

            // set the damage
            var projectile = spawnedObj.GetComponent<OnProjectileEnter>();
            if(projectile)
            {
                projectile.Damage = m_basicAttackDamage.Value * m_damageMultiplier.Value;
            }

            // if the boomerang SFX array is not empty, then play a random clip
            if (missileLaunch_SFX.Length > 0)
            {
                // randomize the volume level
                var vol = UnityEngine.Random.Range(m_lowVolRange, m_highVolRange);
                // pick a random throwing clip to play at a random volume level
                m_source.PlayOneShot(missileLaunch_SFX[UnityEngine.Random.Range(0, missileLaunch_SFX.Length)], vol);
            }

            // if the boomerang VO array is not empty, then play a random clip
            if (missileLaunch_VO.Length > 0)
            {
                // play a random VO clip at the default volume (1)
                m_source.PlayOneShot(missileLaunch_VO[UnityEngine.Random.Range(0, missileLaunch_VO.Length)], 1f);
            }

            // finally, if the target is valid, set the homing target
            // the object may not be valid if the Shock Rock ability is used
            // without a valid target
            if(m_target)
            {
                // the ProjectileTarget component should contain the object's Transform
                // if this component does not exist, then we simply use the object's transform
                var gameObject = spawnedObj.gameObject;
                var homing = gameObject.GetComponent<Homing>();
                if(homing)
                {
                    var projectileTarget = m_target.GetComponent<ProjectileTarget>();
                    if(projectileTarget)
                    {
                        homing.Target = projectileTarget.Target;
                    }
                    else
                    {
                        homing.Target = m_target.transform;
                    }
                }
            }
        }

        #endregion
    }
}
