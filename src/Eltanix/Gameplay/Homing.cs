/*
 * Steers a Rigidbody toward Target each physics step by applying a force equal to the desired
 * velocity minus the current velocity. The desired velocity points at the target at m_maxSpeed and
 * is scaled down inside m_targetRadius, so the body slows as it closes in.
 */
namespace Eltanix.Gameplay
{
	using UnityEngine;

	[RequireComponent(typeof(Rigidbody))]
	public class Homing : MonoBehaviour
	{
		[SerializeField, Tooltip("The Transform that this script will target")]
		private Transform m_target;

		[SerializeField, Tooltip("The maximum speed with which this GameObject will move")]
		private float m_maxSpeed;

		[SerializeField, Tooltip("The maximum amount of force that can be applied")]
		private float m_maxForce;

		[SerializeField, Tooltip("The radius in which the projectile begins to slow")]
		private float m_targetRadius;

		[SerializeField, Tooltip("How the force is applied to the Rigidbody")]
		private ForceMode m_forceMode;

		private Rigidbody m_rigidBody;

		public Transform Target
		{
			get { return m_target; }
			set { m_target = value; }
		}

		private void Awake()
		{
			m_rigidBody = GetComponent<Rigidbody>();
		}

		private void FixedUpdate()
		{
			if (Target)
			{
				Vector3 displacement = Target.position - transform.position;
				Vector3 desiredVelocity = displacement.normalized * m_maxSpeed;

				// Gets within a certain range of the target and begins to slow down
				if (displacement.magnitude <= m_targetRadius)
				{
					// The slowdown is linear in distance. With a radius of 4 and a distance of 1,
					// the desired speed is a quarter of max speed, and at zero distance it is
					// zero.
					desiredVelocity *= displacement.magnitude / m_targetRadius;
				}

				// Kinematic steering
				Vector3 steering = desiredVelocity - m_rigidBody.velocity;

				m_rigidBody.AddForce(steering, m_forceMode);
			}
		}
	}
}
