/*
 * Every frame, rotates the object to look at Target when one is set; otherwise its rotation is
 * left as it is.
 */
namespace Eltanix.Gameplay
{
	using UnityEngine;

	public class OrientToTarget : MonoBehaviour
	{
		public OrientToTarget()
		{
		}

		public Transform Target
		{
			get; set;
		}

		private void Update()
		{
			if (Target)
			{
				gameObject.transform.LookAt(Target);
			}
		}
	}
}
