/*
 * When enabled, it places the offset transform and sets a uniform scale on this transform. The
 * values come from the layout stored under the "deviceLayout" PlayerPrefs key, which defaults to
 * "standard".
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
    public class CharacterOffsetControllerULSee : MonoBehaviour
    {
        [Header("Standard Offsets")] [SerializeField] private Vector3 m_standardOffset;

        [Header("Tablet Offsets")] [Space(5f)] [SerializeField]  private Vector3 m_tabletOffset;


        [SerializeField] private Transform m_offsetTransform;


        [SerializeField] private float m_standardScale = 270;
        [SerializeField] private float m_tabletScale = 270;


        private void OnEnable()
        {
            UpdateOffsets();
        }

        private void UpdateOffsets()
        {
            string layout = PlayerPrefs.GetString("deviceLayout", "standard");
            // Any layout other than "standard" or "tablet" leaves both the position and the scale
            // unchanged.
            switch (layout)
            {
                case "standard":
                    m_offsetTransform.localPosition = m_standardOffset;

                    // The same value goes on all three axes, so the default 270 gives (270, 270,
                    // 270).
                    transform.localScale = new Vector3(m_standardScale, m_standardScale, m_standardScale);
                    break;
                case "tablet":
                    m_offsetTransform.localPosition = m_tabletOffset;
                    transform.localScale = new Vector3(m_tabletScale, m_tabletScale, m_tabletScale);
                    break;
            }
        }
    }
}
