using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.LocationSelection
{
    /// <summary>
    /// This class checks to see if a level has been unlocked and sets the alpha of this game object
    /// to the indicated value.
    /// <para />LevelDataContainer
    /// is needed on this game object to associate the level with a scene
    /// in the build, and to know if this is a tutorial or regular level.
    /// <para />CanvasGroup is
    /// required to set the alpha.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class SetCanvasGroupAlphaIfLevelUnlocked : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("The alpha value used if the level is unlocked")]
        [SerializeField]
        private float m_unlockedAlphaValue;

        [Tooltip("The alpha value used if the level is locked")]
        [SerializeField]
        private float m_lockedAlphaValue;
#pragma warning restore 649

        // Private data members
        private CanvasGroup m_canvasGroup;
        private Levels.LevelDataContainer m_levelDataContainer;

        #region UNITY_MESSAGES
        private void Awake()
        {
            m_canvasGroup = GetComponent<CanvasGroup>();
            m_levelDataContainer = GetComponent<Levels.LevelDataContainer>();
        }

        private void OnEnable()
        {
            string levelKey = Levels.LevelUtils.ChapterAndLevelToString
                (
                    m_levelDataContainer.Data.Chapter,
                    m_levelDataContainer.Data.LevelType
                );

            m_canvasGroup.alpha = Globals.SaveData.GetIsLevelUnlocked(levelKey)
                                ? m_unlockedAlphaValue : m_lockedAlphaValue;
        }
        #endregion
    }
}
