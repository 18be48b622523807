/*
 * Holds the star rating earned so far in the current level, starting at ZERO_STARS.
 */
using UnityEngine;

namespace Eltanix.Levels
{
    public class IntermediateLevelRating : MonoBehaviour
    {
        public LevelRating Rating { get; private set; }

        private void Awake()
        {
            Rating = LevelRating.ZERO_STARS;
        }

        /// <summary>
        /// Raises the rating by one, capped at three, and saves it only when it beats the stored
        /// rating for this level. Example: with a stored rating of 2, going from 2 to 3 is saved
        /// but going from 1 to 2 is not.
        /// </summary>
        public void IncrementRating()
        {
            var rating = (int)Rating;
            var max = 3;
            rating = Mathf.Min(rating + 1, max);

            Rating = (LevelRating)rating;

            var levelDataGO = GameObject.FindGameObjectWithTag("LevelData");

            if (levelDataGO)
            {

                var levelData = levelDataGO.GetComponent<LevelDataContainer>();

                if (levelData)
                {
                    var name = LevelUtils.ChapterAndLevelToString(levelData.Data.Chapter, levelData.Data.LevelType);
                    var levelRating = (int)Globals.SaveData.GetLevelRating(name);

                    if (rating > levelRating)
                    {
                        Globals.SaveData.SetLevelRating(name, Rating);
                    }
                }
            }
        }
    }
}
