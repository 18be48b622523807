using UnityEngine;

namespace Eltanix.UI.LocationSelect
{
    /// <summary>
    /// This class is responsible for enabling the game objects associated with the last selected
    /// chapter. It also enables (and possibly rotates) the indicated game object.
    /// </summary>
    public class ShowAndOrientToLastSelectedChapter : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("A reference to the DioramaManager")]
        [SerializeField] private DioramaManager m_dioramaManager;

        [Tooltip("The GameObject to reorient")]
        [SerializeField] private GameObject m_gameObjectToRotate;

        [Tooltip("The euler angle to rotate by")]
        [SerializeField] private Vector3 m_eulerAngle;
#pragma warning restore 649

        #region UNITY_MESSAGES
        private void Start()
        {
            if (LastSelectedChapter.Instance.IsModified == true)
            {
                int numberOfRotations = (int)LastSelectedChapter.Instance.Value;

                // Rotate the diorama to the correct chapter
                m_gameObjectToRotate.transform.rotation *= Quaternion.Euler
                (
                    numberOfRotations * m_eulerAngle
                );

                m_dioramaManager.ShowChapter(LastSelectedChapter.Instance.Value);
            }
        }
        #endregion
    }
}
