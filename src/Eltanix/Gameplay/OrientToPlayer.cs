/*
 * When spawned, turns the object to face the main camera's horizontal forward direction. Only the
 * yaw is kept, so the object stays upright.
 */
namespace Eltanix.Gameplay
{
	using UnityEngine;

	public class OrientToPlayer : MonoBehaviour
	{
		public OrientToPlayer()
		{
		}

		private void OnSpawned()
		{
			GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
			var cameraTransform = mainCamera.transform;

			Quaternion rotation = transform.localRotation;
			rotation.SetLookRotation(cameraTransform.forward);
			transform.localRotation = Quaternion.Euler(0.0f, rotation.eulerAngles.y, 0.0f);
		}
	}
}
