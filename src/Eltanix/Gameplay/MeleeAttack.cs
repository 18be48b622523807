namespace Eltanix.Gameplay
{
    using DarkTonic.CoreGameKit;
    using UnityEngine;

    [RequireComponent(typeof(Health))][RequireComponent(typeof(CharacterStats))][RequireComponent(typeof(DamageFalloff))]
    [RequireComponent(typeof(AudioSource))]
    public class MeleeAttack : MonoBehaviour
    {
        [SerializeField, Tooltip("The player's Attack script")]
        private Attack m_attack;

        [SerializeField, Tooltip("The elemental damage type dealt by this attack")]
        private Elements m_elementalDamageType = Elements.NORMAL;

        //Audio Stuff
        [SerializeField]
        private AudioClip[] m_clipsToPlay;
        [SerializeField]
        private float m_lowVolRange;
        [SerializeField]
        private float m_highVolRange;
        [SerializeField, Tooltip("The audiosource used for punch impact SFX")]
        public AudioSource m_source;
        private Health m_health;
        private DamageFalloff m_damageFalloff;
        private CharacterStats m_characterStats;



        private GameObject m_enemy;

        private Stat m_basicAttackDamage;
        private Stat m_damageMultiplier;

        private void Awake()
        {
            m_health = GetComponent<Health>();
            m_damageFalloff = GetComponent<DamageFalloff>();
            m_characterStats = GetComponent<CharacterStats>();
            m_characterStats.GetStat("BASIC_ATTACK_DAMAGE", out m_basicAttackDamage);
            m_characterStats.GetStat("DAMAGE_MULTIPLIER", out m_damageMultiplier);
        }
        

        private void Start()
        {
            // NOTE: Shouldn't have to run this on start, but because
            // OnAttack is never removed, we will use this in favor of OnEnable/OnDisable
            // until the actual implementation of Attack is removed from the CharacterStats class.
            m_attack.OnAttack.AddListener(OnAttack);
        }

        private void OnDestroy()
        {
            // NOTE: We don't really have to do this because the Attack component is a part of the Player
            // but it's here in case it is ever shifted to another Object.
            m_attack.OnAttack.RemoveListener(OnAttack);
        }

        private void OnAttack(GameObject target)
        {
            m_enemy = target;
        }

        /// <summary>
        /// Peforms the actual attack, and deals the damage.
        /// </summary>
        /// <param name="enemy"></param>
        public void PeformMeleeAttack(GameObject enemy)
        {
            Health enemyHealth = enemy.GetComponent<Health>();
            if (enemyHealth)
            {
                float damage = m_damageFalloff.DamagePercentage * m_basicAttackDamage.Value * m_damageMultiplier.Value;

                DamageInfo info = new DamageInfo()
                {
                    DamageAmount = damage,
                    DamageType = m_elementalDamageType,
                    DamageSource = gameObject
                };

                enemyHealth.ApplyDamage(info);

                //Audio
                if (m_clipsToPlay.Length > 0)
                {
                    float vol = m_damageFalloff.DamagePercentage * Random.Range(m_lowVolRange, m_highVolRange);
                    m_source.PlayOneShot(m_clipsToPlay[Random.Range(0, m_clipsToPlay.Length)], vol);
                }
            }
        }

        public void DoMelee()
        {
            if (m_enemy)
            {
                PeformMeleeAttack(m_enemy);
            }
        }
    }
}
