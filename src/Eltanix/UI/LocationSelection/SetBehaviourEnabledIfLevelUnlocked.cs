using Eltanix.Levels;
using UnityEngine;

namespace Eltanix.UI.LocationSelection
{
    /// <summary>
    /// Enables the specified <see cref="Behaviour"/> if the level represented by the 
    /// <see cref="LevelDataContainer"/> attached to this object has "already been played"
    /// </summary>
    public class SetBehaviourEnabledIfLevelUnlocked : MonoBehaviour
    {
        [Tooltip("The Behaviour that will be enabled if the level is unlocked")]
        [SerializeField]
        private Behaviour m_behaviourToEnable;

        private LevelDataContainer m_levelDataContainer;

        private void Awake()
        {
            m_levelDataContainer = GetComponent<LevelDataContainer>();
        }

        private void OnEnable()
        {
            string key = LevelUtils.ChapterAndLevelToString(m_levelDataContainer.Data.Chapter, m_levelDataContainer.Data.LevelType);
            m_behaviourToEnable.enabled = Globals.SaveData.GetIsLevelUnlocked(key);
        }
    }
}
