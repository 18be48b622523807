/*
 * Sets the Animator's "Activated" flag while a chosen blendshape weight is above triggerThreshold
 * and clears it once the weight is below. A weight exactly at the threshold keeps the current
 * value.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
	[RequireComponent(typeof(Animator))]
	public class SelfieEffectTrigger : MonoBehaviour 
	{
		public SkinnedMeshRenderer rend;
		public float triggerThreshold = 120f;
		public int targetBlendShapeIndex; 
		
		private Animator m_animator;
		
		void Start ()
		{
			m_animator = GetComponent<Animator>();
			
			if (rend == null)
				rend = GetComponent<SkinnedMeshRenderer>();
		}
		
		void OnEnable ()
		{
			// m_animator is assigned in Start, which runs after the first OnEnable, hence this
			// null check.
			if (m_animator != null)
			{
				m_animator.SetBool("Activated", false);
			}
		}
		
		void OnDisable ()
		{
			if (m_animator != null)
			{
				m_animator.SetBool("Activated", false);
			}
		}
		
		void Update ()
		{
			if (rend.GetBlendShapeWeight(targetBlendShapeIndex) > triggerThreshold)
			{
				m_animator.SetBool("Activated", true);
			}	
			if (rend.GetBlendShapeWeight(targetBlendShapeIndex) < triggerThreshold)
			{
				m_animator.SetBool("Activated", false);
			}
		}
	}
}
