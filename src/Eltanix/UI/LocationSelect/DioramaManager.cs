using Eltanix.Levels;
using UnityEngine;

namespace Eltanix.UI.LocationSelect
{
    /// <summary>
    /// Responsible for showing and hiding the location select for a specific chapter when given
    /// a signal via a public method
    /// </summary>
    public class DioramaManager : MonoBehaviour
    {
        [Tooltip("The LocationSelectComponents for each diorama")]
        [SerializeField]
        private LocationSelectComponents[] m_locationSelectComponents;

        private System.Collections.Generic.Dictionary<Chapter, LocationSelectComponents> m_chapterToComponents;

        private void Awake()
        {
            m_chapterToComponents = new System.Collections.Generic.Dictionary<Chapter, LocationSelectComponents>();

            int minSize = Mathf.Min(Globals.Chapters.Length, m_locationSelectComponents.Length);
            for (int i = 0; i < minSize; ++i)
            {
                var chapter = Globals.Chapters[i];
                var locationSelectComponent = m_locationSelectComponents[i];
                m_chapterToComponents.Add(chapter, locationSelectComponent);
            }
        }

        private void ShowChapterInternal(Chapter chapter)
        {
            LocationSelectComponents locationSelectComponents;

            // Try to get the LS components of the chapter
            if (m_chapterToComponents.TryGetValue(chapter, out locationSelectComponents))
            {
                locationSelectComponents.Show();
            }
        }

        private void HideChapterInternal(Chapter chapter)
        {
            LocationSelectComponents locationSelectComponents;

            // Try to get the LS components of the chapter
            if (m_chapterToComponents.TryGetValue(chapter, out locationSelectComponents))
            {
                locationSelectComponents.Hide();
            }
        }

        /// <summary>
        /// Shows the specified chapter (publically accessible)
        /// </summary>
        public void ShowChapter(Chapter target)
        {
            // Iterate over all chapters and hide the chapters that do not match the target chapter
            for (int i = 0; i < Globals.Chapters.Length; ++i)
            {
                var chapter = Globals.Chapters[i];
                bool isTarget = chapter == target;
                if (isTarget)
                {
                    ShowChapterInternal(chapter);
                }
                else
                {
                    HideChapterInternal(chapter);
                }
            }
        }

        /// <summary>
        /// Hides the specified chapter (publically accessible)
        /// </summary>

        public void HideChapter(Chapter target)
        {
            HideChapterInternal(target);
        }

        /// <summary>
        /// Shows chapter one
        /// </summary>
        public void ShowChapterOne()
        {
            ShowChapter(Chapter.ONE);
        }

        /// <summary>
        /// Shows chapter two
        /// </summary>
        public void ShowChapterTwo()
        {
            ShowChapter(Chapter.TWO);
        }

        /// <summary>
        /// Shows chapter three
        /// </summary>
        public void ShowChapterThree()
        {
            ShowChapter(Chapter.THREE);
        }

        /// <summary>
        /// Shows chapter four
        /// </summary>
        public void ShowChapterFour()
        {
            ShowChapter(Chapter.FOUR);
        }

        /// <summary>
        /// Shows chapter five
        /// </summary>
        public void ShowChapterFive()
        {
            ShowChapter(Chapter.FIVE);
        }

        /// <summary>
        /// Hides all chapters
        /// </summary>
        public void HideAllChapters()
        {
            // Iterate over all chapters and hide each one
            for (int i = 0; i < Globals.Chapters.Length; ++i)
            {
                var chapter = Globals.Chapters[i];
                HideChapterInternal(chapter);
            }
        }
    }
}
