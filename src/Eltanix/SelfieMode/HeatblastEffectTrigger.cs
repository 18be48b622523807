/*
 * Links a blendshape weight to the Animator's "Activated" flag and to the Heatblast screen effect.
 * Both start when effects are allowed and the weight is above triggerThreshold, and both stop when
 * the weight drops below it or the component is disabled.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
	[RequireComponent(typeof(Animator))]
	public class HeatblastEffectTrigger : MonoBehaviour
	{
		const string ACTIVATED_PARAMETER = "Activated";
		
		public HeatblastScreenEffectController screenEffect;
		public SkinnedMeshRenderer rend;
		public int targetBlendShapeIndex; 
		public TransformEffect transformEffect;
		public float triggerThreshold = 120f;
		
		private Animator m_animator;
		
		void Awake ()
		{
			// The Animator is fetched in Awake, which runs before OnEnable, so OnEnable can use it
			// without a null check.
			m_animator = GetComponent<Animator>();
			
			if (rend == null)
				rend = GetComponent<SkinnedMeshRenderer>();
		}

		void OnEnable ()
		{
			m_animator.SetBool(ACTIVATED_PARAMETER, false);
		}
		
		void OnDisable ()
		{
			m_animator.SetBool(ACTIVATED_PARAMETER, false);
			screenEffect.EndEffect();
		}
		
		void Update ()
		{
			if (transformEffect.allowEffects)
			{
				// StartEffect is called on every frame the weight stays above the threshold.
				if (rend.GetBlendShapeWeight(targetBlendShapeIndex) > triggerThreshold)
				{
					m_animator.SetBool(ACTIVATED_PARAMETER, true);
					screenEffect.StartEffect();
				}	
			}

			if (rend.GetBlendShapeWeight(targetBlendShapeIndex) < triggerThreshold)
			{
				m_animator.SetBool(ACTIVATED_PARAMETER, false);
				screenEffect.EndEffect();
			}
		}
	}
}
