namespace Eltanix.Gameplay
{
	using DarkTonic.CoreGameKit;
	using UnityEngine;

	[RequireComponent(typeof(CharacterStats))]
	[RequireComponent(typeof(AudioSource))]
	public class Heatblast : MonoBehaviour
	{
		[SerializeField]
		private Transform m_heatblastFireball;

		[SerializeField]
		private Transform m_leftSpawnPoint;

		[SerializeField]
		private Transform m_rightSpawnPoint;

		[SerializeField, Tooltip("The player's Attack script")]
		private Attack m_attack;

		private GameObject m_enemy;

		private AudioSource m_source;
		public AudioClip[] throw_SFX;
		public AudioClip[] throw_VO;
		private float m_lowVolRange = 0.8f;
		private float m_highVolRange = 1.2f;

		private Stat m_basicAttackDamage;
		private Stat m_damageMultiplier;
		private CharacterStats m_characterStats;

		private void Awake()
		{
            //Grab the AudioSource component, preventing the null error. 
            m_source = GetComponent<AudioSource>();

            m_characterStats = GetComponent<CharacterStats>();

			m_characterStats.GetStat("BASIC_ATTACK_DAMAGE", out m_basicAttackDamage);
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

		private void OnAttack(GameObject target)
		{
			m_enemy = target;
		}

		private void LeftHand()
		{
			FireFireball(true);
		}

		private void RightHand()
		{
			FireFireball(false);
		}

		/// <summary>
		/// Fires the actual Heatblast Fireball.
		/// </summary>
		/// <param name="useLeft"></param>
		public void FireFireball(bool useLeft)
		{
			Vector3 localPosition = (useLeft) ? m_leftSpawnPoint.position : m_rightSpawnPoint.position;
			Quaternion forward = Quaternion.LookRotation(transform.forward);

			// NOTE: We can't spawn this from the pool system since it's added to the Pool's Root
			Transform spawned = PoolBoss.SpawnOutsidePool(m_heatblastFireball, localPosition, forward);

			// NOTE: Calculate the damague for this projectile if we end up hitting a target
			OnProjectileEnter onProjectileEnter = spawned.GetComponent<OnProjectileEnter>();
            onProjectileEnter.Damage = m_basicAttackDamage.Value * m_damageMultiplier.Value;

            //Audio for his attack
            if (throw_SFX.Length > 0 && throw_VO.Length > 0)
            {
                //Plays the throwing sound effect. 
                float vol = Random.Range(m_lowVolRange, m_highVolRange);
                m_source.PlayOneShot(throw_SFX[Random.Range(0, throw_SFX.Length)], vol);
                m_source.PlayOneShot(throw_VO[Random.Range(0, throw_VO.Length)]);
            }
		}

	}
}
