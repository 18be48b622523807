/*
 * Any trigger or collision on this collider hands the touched object to MeleeAttack and fires the
 * RecallArm animator trigger. The trigger fires whether or not the object has Health, so the arm
 * recalls on any contact.
 */
namespace Eltanix.Gameplay
{
	using UnityEngine;

	[RequireComponent(typeof(Collider))]
	public class OnGreyMatterAttack : MonoBehaviour
	{
		private const string RECALL_ARM_PARAMETER = "RecallArm";

		[SerializeField, Tooltip("A reference to Grey Matter's Animator")]
		private Animator m_animator;

		[SerializeField, Tooltip("A reference to Grey Matter's MeleeAttack script")]
		private MeleeAttack m_meleeAttack;

		private void OnTriggerEnter(Collider other)
		{
			m_meleeAttack.PeformMeleeAttack(other.gameObject);
			m_animator.SetTrigger(RECALL_ARM_PARAMETER);
		}

		private void OnCollisionEnter(Collision info)
		{
			m_meleeAttack.PeformMeleeAttack(info.gameObject);
			m_animator.SetTrigger(RECALL_ARM_PARAMETER);
		}
	}
}
