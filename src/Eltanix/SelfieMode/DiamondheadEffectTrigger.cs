/*
 * Drives the "Activated" Animator flag on this object and the "Active" flag on the screen-effect
 * Animator from a blendshape weight. When allowEffects is on, both are set once the weight rises
 * above triggerThreshold. Both are cleared once it falls below, whether allowEffects is on or not.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
	[RequireComponent(typeof(Animator))]
	public class DiamondheadEffectTrigger : MonoBehaviour
	{
		public Animator screenEffect;
		public SkinnedMeshRenderer rend;
		public GameObject spikeGroup;
		public int targetBlendShapeIndex; 
		public TransformEffect transformEffect;
		public float triggerThreshold = 120f;
		
		private Animator m_animator;
		
		void Start ()
		{
			m_animator = GetComponent<Animator>();
			
			// A SkinnedMeshRenderer on this object is used when none is assigned in the inspector.
			if (rend == null)
				rend = GetComponent<SkinnedMeshRenderer>();

			if (spikeGroup != null)
				spikeGroup.SetActive(false);
		}

		void OnEnable ()
		{
			// Unity calls OnEnable before Start on the first enable, so m_animator is still null
			// then. That is why these checks are here.
			if (m_animator != null)
			{
				m_animator.SetBool("Activated", false);
			}

			if (spikeGroup != null)
			{
				spikeGroup.SetActive(false);
			}
		}
		
		void OnDisable ()
		{
			if (m_animator != null)
			{
				m_animator.SetBool("Activated", false);
			}
			
			if (screenEffect != null)
			{
				screenEffect.SetBool("Active", false);
			}
		}
		
		void Update ()
		{
			if (transformEffect.allowEffects)
			{
				if (rend.GetBlendShapeWeight(targetBlendShapeIndex) > triggerThreshold)
				{
					m_animator.SetBool("Activated", true);
					screenEffect.SetBool("Active", true);
				}	
			}

			// A weight exactly equal to triggerThreshold matches neither test, so the flags keep
			// their values.
			if (rend.GetBlendShapeWeight(targetBlendShapeIndex) < triggerThreshold)
			{
				m_animator.SetBool("Activated", false);
				screenEffect.SetBool("Active", false);
			}
		}

		/// <summary>
		/// 0 hides the spike group and any other value shows it.
		/// </summary>
		public void ToggleSpikeGroup (int state)
		{
			if (state == 0)
			{
				spikeGroup.SetActive(false);
			}
			else
			{
				spikeGroup.SetActive(true);
			}
		}
	}
}
