/*
 * Turns attack button events from the global dispatcher into a held flag. Each frame it tries to
 * attack while the flag is set and tries to cancel while it is clear. The Animator's AutoAttack
 * bool changes only when Attack reports success. Losing focus or pausing clears the flag and
 * cancels at once, so a missed button-up cannot leave the character attacking.
 */
namespace Eltanix.Gameplay
{
	using UnityEngine;
	using DarkTonic.CoreGameKit;
	using Events;

	[RequireComponent(typeof(Animator))]
	public class ManualAttack : MonoBehaviour
	{
		[SerializeField, Tooltip("Reference to the Player's Attack script")]
		private Attack m_attack;

		private Animator m_animator;
		private bool m_isAttackButtonHeld;

		private void Awake()
		{
			m_animator = GetComponent<Animator>();
			m_isAttackButtonHeld = false;
		}

		private void OnEnable()
		{
			Globals.EventDispatcher.AddListener(GameEvents.ATTACK_BUTTON_DOWN, OnAttackButtonDown);
			Globals.EventDispatcher.AddListener(GameEvents.ATTACK_BUTTON_UP, OnAttackButtonUp);
		}

		private void OnDisable()
		{
			Globals.EventDispatcher.RemoveListener(GameEvents.ATTACK_BUTTON_DOWN, OnAttackButtonDown);
			Globals.EventDispatcher.RemoveListener(GameEvents.ATTACK_BUTTON_UP, OnAttackButtonUp);
		}

		private void Update()
		{
			if (m_isAttackButtonHeld)
			{
				bool didAttack = m_attack.TryToAttack();
				if (didAttack)
				{
					m_animator.SetBool("AutoAttack", true);
				}
			}
			else
			{
				// This runs on every frame the button is up, not just once on release. The
				// animator flag is cleared only when Attack reports an actual cancel.
				bool didCancelAttack = m_attack.TryToCancelAttack();
				if (didCancelAttack)
				{
					m_animator.SetBool("AutoAttack", false);
				}
			}
		}

		private void OnApplicationFocus(bool hasFocus)
		{
			if (!hasFocus)
			{
				// Stop attacking
				m_isAttackButtonHeld = false;
				bool didCancelAttack = m_attack.TryToCancelAttack();
				if (didCancelAttack)
				{
					m_animator.SetBool("AutoAttack", false);
				}
			}
		}

		private void OnApplicationPause(bool isPaused)
		{
			if (isPaused)
			{
				// Stop attacking
				m_isAttackButtonHeld = false;

				bool didCancelAttack = m_attack.TryToCancelAttack();
				if (didCancelAttack)
				{
					m_animator.SetBool("AutoAttack", false);
				}
			}
		}

		private void OnAttackButtonDown(Message msg)
		{
			m_isAttackButtonHeld = true;
		}

		private void OnAttackButtonUp(Message msg)
		{
			m_isAttackButtonHeld = false;
		}
	}
}
