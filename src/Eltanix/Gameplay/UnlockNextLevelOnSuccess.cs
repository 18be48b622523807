/*
 * On start, if the scene's GameState reports SUCCESS, unlocks the next level named by the
 * persistent LevelData container. Both objects are found by tag and each lookup is null-checked,
 * so if any piece is missing nothing is unlocked. Endless levels are skipped here;
 * UnlockEndlessLevelOnGoalsComplete unlocks those by star rating.
 */
using UnityEngine;
using Eltanix.Levels;

namespace Eltanix.Gameplay
{
    public class UnlockNextLevelOnSuccess : MonoBehaviour
    {
        private void Start()
        {
            var levelDataGO = GameObject.FindGameObjectWithTag("LevelData");
            var gameStateGO = GameObject.FindGameObjectWithTag("GameState");

            if (levelDataGO && gameStateGO)
            {
                var levelData = levelDataGO.GetComponent<LevelDataContainer>();
                var gameState = gameStateGO.GetComponent<GameState>();

                if (levelData && gameState)
                {
                    var condition = gameState.State == GameStates.SUCCESS;

                    if (condition)
                    {
                        var nextLevel = levelData.Data.NextLevel;

                        if (nextLevel)
                        {
                            var isNotEndlessLevel = nextLevel.LevelType != LevelTypes.ENDLESS;

                            if (isNotEndlessLevel)
                            {
                                var name = LevelUtils.ChapterAndLevelToString(nextLevel.Chapter, nextLevel.LevelType);
                                Globals.SaveData.UnlockLevel(name);
                            }
                        }
                    }
                }
            }
        }
    }
}
