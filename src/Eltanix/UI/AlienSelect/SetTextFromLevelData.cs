/*
 * Shows the level name on a TextMeshPro label. It prefers the level data on the object tagged
 * LevelData and otherwise uses the container on this object.
 */
using Eltanix.Levels;
using TMPro;
using UnityEngine;

namespace Eltanix.UI.AlienSelect
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    [RequireComponent(typeof(LevelDataContainer))]
    public class SetTextFromLevelData : MonoBehaviour
    {
        private TextMeshProUGUI m_text;

        private LevelDataContainer m_defaultData;

        private void Awake()
        {
            m_text = GetComponent<TextMeshProUGUI>();
            m_defaultData = GetComponent<LevelDataContainer>();
        }

        private void Start()
        {
            LevelDataContainer container = null;
            GameObject loadedData = GameObject.FindGameObjectWithTag("LevelData");
            if (loadedData)
            {
                container = loadedData.GetComponent<LevelDataContainer>();
            }
            // Unity's bool conversion also covers a tagged object that has no LevelDataContainer.
            if (!container)
            {
                container = m_defaultData;
            }
            m_text.text = container.Data.Name;
        }
    }
}
