/*
 * Each frame places this radar marker in polar form inside its parent rect, using the target's
 * EnemyPositioning Lane as radius and Theta (degrees) as angle.
 */
using UnityEngine;

namespace Eltanix.UI.HUD
{
    public class PositionRelativeTo : MonoBehaviour
    {
        public GameObject Target { get; set; }

        private void Update()
        {
            var parentRectTransform = transform.parent as RectTransform;
            var enemyInfo = Target.GetComponent<EnemyPositioning>();

            var halfWidth = parentRectTransform.rect.width * 0.5f;
            // Lane 3 reaches the parent's half width; e.g. width 200, lane 3, Theta 90 gives r =
            // 0, b = 100.
            var r = halfWidth * (enemyInfo.Lane / 3f) * Mathf.Sin((enemyInfo.Theta - 90) * Mathf.Deg2Rad);
            var b = halfWidth * (enemyInfo.Lane / 3f) * Mathf.Cos((enemyInfo.Theta - 90) * Mathf.Deg2Rad);

            transform.localPosition = new Vector3(r, b);
        }
    }
}
