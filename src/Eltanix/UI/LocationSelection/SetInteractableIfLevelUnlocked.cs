using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.LocationSelection
{
    /// <summary>
    /// This class checks to see if a level has been unlocked. If it has, it will mark the 
    /// associated Selectable Component as interactible. Otherwise, it won't be clickable.
    /// <para />
    /// This game object must have each of these components
    /// <para />
    /// LevelDataContainer
    /// <para />
    /// Selectable
    /// </summary>
    [RequireComponent(typeof(Selectable))]
    public class SetInteractableIfLevelUnlocked : MonoBehaviour
    {
        // Private data members
        private Selectable m_selectable;
        private Levels.LevelDataContainer m_levelDataContainer;

        #region UNITY_MESSAGES
        private void Awake()
        {
            m_selectable = GetComponent<Selectable>();
            m_levelDataContainer = GetComponent<Levels.LevelDataContainer>();
        }

        private void OnEnable()
        {
            string levelKey = Levels.LevelUtils.ChapterAndLevelToString
            (
                m_levelDataContainer.Data.Chapter,
                m_levelDataContainer.Data.LevelType
            );

            m_selectable.interactable = Globals.SaveData.GetIsLevelUnlocked(levelKey);
        }
        #endregion
    }
}
