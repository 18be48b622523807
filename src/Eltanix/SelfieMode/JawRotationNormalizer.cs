/*
 * Each frame, it sets this transform's local X rotation in proportion to a blendshape weight.
 */
using UnityEngine;
using DG.Tweening;

namespace Eltanix.SelfieMode
{
	public class JawRotationNormalizer : MonoBehaviour 
	{
		[Header("Config")]
		public float normalizationFactor;
		public bool isHeatblast;
		
		[Header("Ref")]
		public SkinnedMeshRenderer smr; 
		public int blendIndex;

		void Update ()
		{
			// Weight 50 with factor 30 gives a rotation of 15, so (15, 180, 180), or (15, 0, 180)
			// for Heatblast.
			float rot = (smr.GetBlendShapeWeight(blendIndex) / 100) * normalizationFactor;

			Vector3 calculatedRotation = new Vector3(rot, 180f, 180f);

			if (isHeatblast)
			{
				calculatedRotation.y = 0f;
			}
			
			transform.DOLocalRotate(calculatedRotation, 0f);
		}
	}
}
