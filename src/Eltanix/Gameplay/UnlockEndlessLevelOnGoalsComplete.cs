/*
 * On start, unlocks each chapter's endless level once every other level in that chapter holds a
 * three-star rating in the save data.
 */
using System.Linq;
using UnityEngine;
using Eltanix.Levels;

namespace Eltanix.Gameplay
{
    public class UnlockEndlessLevelOnGoalsComplete : MonoBehaviour
    {
        [Tooltip("Reference to the LevelCollection containing all levels")]
        [SerializeField] private LevelCollection m_allLevels;

        private void Start()
        {
            // The loop runs i from 0 to 4 inclusive, so five Chapter values are checked.
            var totalChapters = 4;

            for (int i = 0; i <= totalChapters; ++i)
            {
                var chapter = (Chapter)i;
                var normalLevels = m_allLevels.Levels.Where(levelData => levelData.Chapter == chapter);
                var normalLevelsFilter = normalLevels.Where(levelData => levelData.LevelType != LevelTypes.ENDLESS);

                // All is true for an empty sequence, so a chapter with no non-endless levels in
                // the collection unlocks its endless level whenever one exists.
                var areNormalLevelsComplete = normalLevelsFilter.All(levelData =>
                {
                    return Globals.SaveData.GetLevelRating(
                        LevelUtils.ChapterAndLevelToString(levelData.Chapter, levelData.LevelType)
                    ) == LevelRating.THREE_STARS;
                });

                if (areNormalLevelsComplete)
                {
                    // Picks the first endless level of the chapter; nothing is unlocked if none is
                    // listed.
                    var endlessLevel = m_allLevels.Levels.FirstOrDefault(levelData
                    =>
                    {
                        return levelData.Chapter == chapter && levelData.LevelType == LevelTypes.ENDLESS;
                    });

                    if (endlessLevel)
                    {
                        Globals.SaveData.UnlockLevel(
                            LevelUtils.ChapterAndLevelToString(endlessLevel.Chapter, endlessLevel.LevelType)
                        );
                    }
                }
            }
        }
    }
}
