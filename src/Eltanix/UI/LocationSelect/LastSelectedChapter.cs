using Eltanix.Levels;
using UnityEngine;

namespace Eltanix.UI.LocationSelect
{
    /// <summary>
    /// Stores the last selected chapter in the location select scene.
    /// </summary>
    public class LastSelectedChapter : MonoBehaviour
    {
        private static LastSelectedChapter s_instance;

        private bool m_isModified;
        private Chapter m_chapter;

        public static LastSelectedChapter Instance
        {
            get
            {
                if (s_instance == null)
                {
                    // Create a new GameObject and add the component
                    var gameObject = new GameObject("Last Selected Chapter (Singleton)");
                    DontDestroyOnLoad(gameObject);
                    s_instance = gameObject.AddComponent<LastSelectedChapter>();
                }
                return s_instance;
            }
        }


        public Chapter Value
        {
            get { return m_chapter; }
            set
            {
                m_chapter = value;
                m_isModified = true;
            }
        }

        public bool IsModified
        {
            get { return m_isModified; }
        }

        // After a turn of the diorama: the next chapter for a positive angle, else the previous one
        public void Turn(float angle)
        {
            Value = Globals.Chapters[((int)m_chapter + (angle < 0 ? Globals.Chapters.Length - 1 : 1)) % Globals.Chapters.Length];
        }

        private void Awake()
        {
            m_isModified = false;
            m_chapter = Chapter.ONE;
        }
    }
}
