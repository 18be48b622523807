/*
 * Groups the scene objects that make up one chapter of the location select, so DioramaManager can
 * show or hide a chapter as a unit by toggling each object's active state.
 */
using UnityEngine;

namespace Eltanix.UI.LocationSelect
{
    /// <summary>
    /// Serializable so that an array of these can be edited in the Inspector on DioramaManager, one
    /// entry per chapter in Globals.Chapters order.
    /// </summary>
    [System.Serializable]
    public class LocationSelectComponents
    {
        [SerializeField]
        [Tooltip("The UnityEngine.UI.Canvas containing the buttons for this chapter")]
        private GameObject m_levelButtons;
        [SerializeField]
        [Tooltip("The Rustbucket GameObject for this chapter")]
        private GameObject m_rustBucket;
        [Tooltip("The selection circle GameObject for this chapter")]
        [SerializeField]
        private GameObject m_selectionCircle;
        [Tooltip("The location button discs GameObject for this chapter")]
        [SerializeField]
        private GameObject m_locationButtonDiscs;

        /// <summary>
        /// Shows this chapter
        /// </summary>
        public void Show()
        {
            // Each field is optional; an unassigned object is skipped, so a chapter may lack any
            // of the four parts.
            if (m_levelButtons)
            {
                m_levelButtons.SetActive(true);
            }

            if (m_rustBucket)
            {
                m_rustBucket.SetActive(true);
            }

            if (m_selectionCircle)
            {
                m_selectionCircle.SetActive(true);
            }

            if (m_locationButtonDiscs)
            {
                m_locationButtonDiscs.SetActive(true);
            }
        }

        /// <summary>
        /// Hides this chapter
        /// </summary>
        public void Hide()
        {
            // Mirrors Show in the same order; deactivating a GameObject also stops its components
            // and children from updating.
            if (m_levelButtons)
            {
                m_levelButtons.SetActive(false);
            }

            if (m_rustBucket)
            {
                m_rustBucket.SetActive(false);
            }

            if (m_selectionCircle)
            {
                m_selectionCircle.SetActive(false);
            }

            if (m_locationButtonDiscs)
            {
                m_locationButtonDiscs.SetActive(false);
            }
        }
    }
}
