/*
 * Turns the fire particle object on while blendshape 3 of this renderer is above weight 50, and
 * off once it drops below 50.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
	[RequireComponent(typeof(SkinnedMeshRenderer))]
	public class BreathFire : MonoBehaviour
	{
		public ParticleSystem fire; 
		
		private bool m_isFire;
		private SkinnedMeshRenderer m_skinnedMeshRenderer;
		
		private void Awake ()
		{
			m_isFire = false;
			m_skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
		}
		
		private void Update ()
		{
			// m_isFire records the last state, so SetActive runs only when the weight crosses 50.
			// At exactly 50 neither branch fires and the state is kept.
			if (m_isFire)
			{
				if (m_skinnedMeshRenderer.GetBlendShapeWeight(3) < 50f)
				{
					m_isFire = false;
					fire.gameObject.SetActive(false);
				}
			}
			else
			{
				if (m_skinnedMeshRenderer.GetBlendShapeWeight(3) > 50f)
				{
					m_isFire = true;
					fire.gameObject.SetActive(true);
				}
			}
		}
	}
}
