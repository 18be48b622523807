/*
 * Lowers health by a projectile's damage when a collider on a damage layer enters this trigger.
 */
using UnityEngine;

public class HealthStatus : MonoBehaviour
{
	public MinMaxEventFloat health = new MinMaxEventFloat(0, 1f, 1f);
	public LayerMask takeDamageLayerMask;
	void OnTriggerEnter(Collider other)
	{
		// True only when the other object's layer bit is set in the mask; layer 9 needs bit 512.
		if((takeDamageLayerMask & (1 << other.gameObject.layer)) == (1 << other.gameObject.layer))
		{
			// Take Damage
			float damageAmount = other.GetComponent<Projectile>().damage;
			health.value -= damageAmount;
		}
	}
}
