/*
 * Deals this projectile's Damage, with its configured element and itself as the source, to the
 * Health on anything it collides with or enters as a trigger. Objects without Health are ignored.
 * Damage is set by whoever spawns the projectile and is zero if never set. The projectile is not
 * removed here, so it can hit again.
 */
namespace Eltanix.Gameplay
{
	using UnityEngine;

	public class OnProjectileEnter : MonoBehaviour
	{
		[SerializeField, Tooltip("The elemental damage type dealt by this attack")]
		private Elements m_elementalDamageType = Elements.NORMAL;

		public float Damage
		{
			get; set;
		}

		private void OnCollisionEnter(Collision info)
		{
			Health health = info.gameObject.GetComponent<Health>();
			if (health)
			{
				DamageInfo damageInfo = new DamageInfo()
				{
					DamageAmount = Damage,
					DamageType = m_elementalDamageType,
					DamageSource = gameObject
				};

				health.ApplyDamage(damageInfo);
			}
		}

		private void OnTriggerEnter(Collider info)
		{
			Health health = info.gameObject.GetComponent<Health>();
			if (health)
			{
                DamageInfo damageInfo = new DamageInfo()
                {
                    DamageAmount = Damage,
                    DamageType = m_elementalDamageType,
                    DamageSource = gameObject
                };

                health.ApplyDamage(damageInfo);
			}
		}
	}
}
