/*
 * Builds a three-slot star row for one level once, in Start: it looks up the saved rating by the
 * level's chapter-and-type key and spawns filled stars, then empty stars, as children of this
 * transform.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.LocationSelection
{
    /// <summary>
    /// This class examines the player's current rating of the associated level and spawns
    /// stars accordingly.
    /// </summary>
    [AddComponentMenu("Ben 10/UI/Location Selection/Set Level Rating")]
    public class SetLevelRating : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("Reference to the prefab for a filled star")]
        [SerializeField]
        private GameObject m_filledStarPrefab;

        [Tooltip("Reference to the prefab for an empty star")]
        [SerializeField]
        private GameObject m_emptyStarPrefab;

        [Tooltip("Reference to the LevelDataContainer associated with this level")]
        [SerializeField]
        private Levels.LevelDataContainer m_levelDataContainer;
#pragma warning restore 649

        #region UNITY_MESSAGES
        private void Start()
        {
            Levels.LevelRating rating = Levels.LevelRating.ZERO_STARS;
            string levelKey = Levels.LevelUtils.ChapterAndLevelToString
            (
                m_levelDataContainer.Data.Chapter,
                m_levelDataContainer.Data.LevelType
            );
            rating = Globals.SaveData.GetLevelRating(levelKey);

            // The rating's integer value is the filled-star count; for a value of 2 the loops
            // spawn two filled stars and one empty one.
            int numStars = (int)(rating);

            for (int i = 0; i < numStars; i++)
            {
                // Filled stars are spawned first, so they come before the empty ones in child
                // order.
                GameObject.Instantiate(m_filledStarPrefab, transform.position,
                    transform.rotation, transform);
            }

            int numEmptyStars = 3;
            // Counts down from 3 minus the filled count; when the filled count is 3 or more this
            // loop spawns nothing.
            for (int i = numEmptyStars - numStars; i > 0; i--)
            {
                GameObject.Instantiate(m_emptyStarPrefab, transform.position,
                    transform.rotation, transform);
            }

        }
        #endregion UNITY_MESSAGES
    }
}
