/*
 * On a button click, starts a timed rotation of the diorama through its RotateToTarget and moves
 * the stored last selected chapter in the direction of the turn.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.LocationSelect
{
    /// <summary>
    /// Attaches a button that, when clicked, rotates the GameObject in
    /// <see cref="m_gameObjectToRotate"/> by <see cref="m_eulerAngles"/>
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class RotateOnClick : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("A reference to GameObject to rotate")]
        private GameObject m_gameObjectToRotate;
        [SerializeField]
        [Tooltip("The rotation (in euler angles) that will be applied")]
        private Vector3 m_eulerAngles;
        [Tooltip("The duration (in seconds) of the rotation")]
        [SerializeField]
        private float m_duration;

        private Button m_button;
        private RotateToTarget m_rotateToTarget;

        private void Awake()
        {
            m_button = GetComponent<Button>();
            m_rotateToTarget = m_gameObjectToRotate.GetComponent<RotateToTarget>();
        }

        private void Start()
        {
            m_button.onClick.AddListener(OnClick);
        }

        private void OnDestroy()
        {
            m_button.onClick.RemoveListener(OnClick);
        }

        private void OnClick()
        {
            var oldOrientation = m_gameObjectToRotate.transform.rotation;
            // Multiplying on the right applies the offset in the object's local axes, starting
            // from its current rotation.
            var newOrientation = oldOrientation * Quaternion.Euler(m_eulerAngles);
            if (m_rotateToTarget)
            {
                m_rotateToTarget.Rotate(oldOrientation, newOrientation, m_duration);
            }

            // The chapter advances even without a RotateToTarget. Example: if Globals.Chapters has
            // five entries and the chapter is at index 0, a y of -90 gives (0 + 4) % 5 = 4 and a y
            // of 90 gives 1; a y of 0 also counts as forward.
            LastSelectedChapter.Instance.Turn(m_eulerAngles.y);
        }
    }
}
