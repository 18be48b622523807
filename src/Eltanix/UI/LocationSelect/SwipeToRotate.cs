using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.LocationSelect
{
    /// <summary>
    /// This class is responsible for registering swipes and causing the location selection
    /// dioramas to rotate. 
    /// <para />
    /// swipeThreshold - The threshold that constitutes a swipe<para />
    /// angleToRotate - Angle (in degrees) to rotate by<para />
    /// duration - Duration (in seconds) of the rotation<para />
    /// <para />
    /// This class requires a RotateToTarget component to be on the GameObject that will be rotated
    /// </summary>
    public class SwipeToRotate : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("Button to disable when a swipe is detected")]
        [SerializeField] private Button m_arrowLeft;

        [Tooltip("Button to disable when a swipe is detected")]
        [SerializeField] private Button m_arrowRight;

        [Tooltip("Reference to the DioramaManager")]
        [SerializeField] private DioramaManager m_dioramaManager;

        [Tooltip("The GameObject that will be rotated")]
        [SerializeField] private GameObject m_gameObjectToRotate;

        [Tooltip("The threshold that constitutes a swipe")]
        [SerializeField] private float m_swipeThreshold;

        [Tooltip("Angle (in degrees) to rotate by")]
        [SerializeField] private float m_angleToRotate;

        [Tooltip("Duration (in seconds) of the rotation")]
        [SerializeField] private float m_duration;
#pragma warning restore 649

        // Private data members
        private Vector2 m_startPosition;
        private Vector2 m_endPosition;
        private RotateToTarget m_rotateToTarget;

        #region UNITY_MESSAGES
        private void Awake()
        {
            m_rotateToTarget = m_gameObjectToRotate.GetComponent<RotateToTarget>();
        }

        private void Start()
        {
            // Shows the chapter the diorama faces once a rotation (swipe or arrow) completes
            m_rotateToTarget.OnRotationComplete.AddListener(() => m_dioramaManager.ShowChapter(LastSelectedChapter.Instance.Value));
        }

        private void Update()
        {
            bool isSwiping = (Input.touchCount > 0);

            if (isSwiping == true)
            {
                Touch touch = Input.touches[0];

                bool touchStarted = (touch.phase == TouchPhase.Began);
                bool touchEnded = (touch.phase == TouchPhase.Ended);

                if (touchStarted == true)
                {
                    m_startPosition = new Vector2(touch.position.x, 0f);
                }
                else if (touchEnded == true)
                {
                    m_endPosition = new Vector2(touch.position.x, 0f);

                    Vector2 direction = m_endPosition - m_startPosition;

                    if (direction.magnitude >= m_swipeThreshold)
                    {
                        // Disable the buttons so the user doesn't get confused
                        m_arrowLeft.interactable = false;
                        m_arrowRight.interactable = false;
                        m_dioramaManager.HideAllChapters();

                        float angleToRotate;

                        if (direction.x < 0)
                        {
                            angleToRotate = m_angleToRotate;
                        }
                        else
                        {
                            angleToRotate = -1f * m_angleToRotate;
                        }

                        

                        Quaternion startRotation = m_gameObjectToRotate.transform.rotation;
                        Quaternion endRotation = startRotation *
                            Quaternion.Euler(Vector3.up * angleToRotate);

                        m_rotateToTarget.Rotate(startRotation, endRotation, m_duration);

                        LastSelectedChapter.Instance.Turn(angleToRotate);

                        enabled = false;
                    }
                }
            }
        }
        #endregion
    }
}
