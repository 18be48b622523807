/*
 * Gives lazy access to the scene's LevelDataContainer. The first read finds the object tagged
 * LevelData, or creates one from m_defaultLevelData through
 * LevelDataContainer.UpdatePersistentGameObject if none exists, and caches the component.
 */
using UnityEngine;

namespace Eltanix.Levels
{
    public class InstantiateOrGetLevelData : MonoBehaviour
    {
        [Tooltip("Reference to the default LevelData object")]
        [SerializeField]
        private LevelData m_defaultLevelData;

        private LevelDataContainer m_levelDataContainer;

        public LevelDataContainer LevelData
        {
            get
            {
                // Unity's null check also fails for a destroyed container, so the lookup runs
                // again after that.
                if (!m_levelDataContainer)
                {
                    GameObject persistent = GameObject.FindGameObjectWithTag("LevelData");

                    if (!persistent)
                    {
                        persistent = LevelDataContainer.UpdatePersistentGameObject(m_defaultLevelData);
                    }

                    m_levelDataContainer = persistent.GetComponent<LevelDataContainer>();
                }

                return m_levelDataContainer;
            }
        }
    }
}
