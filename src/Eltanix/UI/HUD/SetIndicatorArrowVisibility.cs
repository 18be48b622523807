/*
 * Each frame enables m_behaviour only while Target lies outside the camera's view.
 */
using UnityEngine;

namespace Eltanix.UI.HUD
{
    public class SetIndicatorArrowVisibility : MonoBehaviour
    {
        [Tooltip("The MonoBehaviour that will be enabled when this enemy is visible")]
        [SerializeField]
        private MonoBehaviour m_behaviour;

        public GameObject Target { get; set; }

        void Update()
        {
            if (Target)
            {
                Vector3 screenPos = Camera.main.WorldToScreenPoint(Target.transform.position);

                // z > 0 requires the target to be in front of the camera; a point behind it can
                // project to in-bounds x and y.
                bool visibleOnCamera = screenPos.z > 0 && screenPos.x >= 0 && screenPos.x <= Screen.width && screenPos.y >= 0 && screenPos.y <= Screen.height;
                m_behaviour.enabled = !visibleOnCamera;
            }
        }
    }
}
