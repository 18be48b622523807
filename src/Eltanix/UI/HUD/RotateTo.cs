/*
 * Each frame rolls this UI element about Z by the negative yaw of Target's forward vector, so the
 * marker turns against the camera's heading.
 */
using UnityEngine;

namespace Eltanix.UI.HUD
{
    public class RotateTo : MonoBehaviour
    {
        public Transform Target { get; set; }

        private void Update()
        {
            // Target must be assigned before the first Update.
            Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, Target.forward);
            Vector3 eulerAngles = rotation.eulerAngles;

            transform.localRotation = Quaternion.Euler(0, 0, -eulerAngles.y);
        }
    }
}
