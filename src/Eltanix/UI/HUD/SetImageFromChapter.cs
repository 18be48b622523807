/*
 * At Start, chooses the sprite whose index equals the position of the current level's chapter
 * within Globals.Chapters.
 */
using UnityEngine;
using UnityEngine.UI;
using Eltanix.Levels;

namespace Eltanix.UI.HUD
{
    [RequireComponent(typeof(InstantiateOrGetLevelData))]
    [RequireComponent(typeof(Image))]
    public class SetImageFromChapter : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The sprite to use for each chapter")]
        private Sprite[] m_sprites;

        private Image m_image;
        private InstantiateOrGetLevelData m_instantiateOrGetLevelData;

        private void Awake()
        {
            m_image = GetComponent<Image>();
            m_instantiateOrGetLevelData = GetComponent<InstantiateOrGetLevelData>();
        }

        private void Start()
        {
            // Only indices present in both arrays are checked. If the chapter falls outside them,
            // the image keeps its sprite.
            var count = Mathf.Min(m_sprites.Length, Globals.Chapters.Length);
            for (int i = 0; i < count; i++)
            {
                var chapter = Globals.Chapters[i];
                var sprite = m_sprites[i];

                bool isChapter = chapter == m_instantiateOrGetLevelData.LevelData.Data.Chapter;
                // The loop has no break, so if a chapter appears twice the last match wins.
                if (isChapter)
                {
                    m_image.sprite = sprite;
                }
            }
        }
    }
}
