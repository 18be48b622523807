using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Utility methods for attacking
    /// </summary>
    public static class AttackUtils
    {
        public static bool IsEnemyInReticle(Camera cam, out RaycastHit info)
        {
            Vector3 viewportPoint = new Vector3(0.5f, 0.5f, 0.0f);
            Ray ray = cam.ViewportPointToRay(viewportPoint);

            return Physics.Raycast(ray, out info);
        }

        public static float MapRange(float fromStart, float fromEnd, float fromValue, float toStart, float toEnd)
        {
            float newValue =
                        toStart + // The new starting point
                        (fromValue - fromStart) * // How far off the old value is from the starting point
                        (toEnd - toStart) / (fromEnd - fromStart); // The ratio of the old range to the new range

            return newValue;
        }
    }
}
