using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.LocationSelection
{
    /// <summary>
    /// This class checks to see if a level has been unlocked and only enables this object
    /// if true.
    /// <para />
    /// This class requires LevelDataContainer to be attached to the same game object.
    /// </summary>
    public class SetGameObjectActiveIfLevelUnlocked : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("The GameObject that will be enabled if the level is unlocked")]
        [SerializeField]
        private GameObject m_gameObjectToEnable;
#pragma warning restore 649

        // Private data members
        private Levels.LevelDataContainer m_levelDataContainer;
        #region UNITY MESSAGES
        private void Awake()
        {
            m_levelDataContainer = GetComponent<Levels.LevelDataContainer>();
        }

        private void OnEnable()
        {
            string levelKey = Levels.LevelUtils.ChapterAndLevelToString
            (
                m_levelDataContainer.Data.Chapter,
                m_levelDataContainer.Data.LevelType
            );

            m_gameObjectToEnable.SetActive(Globals.SaveData.GetIsLevelUnlocked(levelKey));
        }
        #endregion
    }
}
