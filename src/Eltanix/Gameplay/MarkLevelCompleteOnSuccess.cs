/*
 * On Start, finds the LevelData and GameState objects by tag. Only when both objects and their
 * components exist and the state is SUCCESS does it record the current chapter and level as
 * completed in Globals.SaveData; otherwise nothing is saved.
 */
namespace Eltanix.Gameplay
{
	using Eltanix.Levels;
	using UnityEngine;

	public class MarkLevelCompleteOnSuccess : MonoBehaviour
	{
		public MarkLevelCompleteOnSuccess()
		{
		}

		private void Start()
		{
			GameObject levelDataGameObject = GameObject.FindGameObjectWithTag("LevelData");
			GameObject gameStateGameObject = GameObject.FindGameObjectWithTag("GameState");
			if (levelDataGameObject && gameStateGameObject)
			{
				LevelDataContainer levelData = levelDataGameObject.GetComponent<LevelDataContainer>();
				GameState gameState = gameStateGameObject.GetComponent<GameState>();
				if (levelData && gameState)
				{
					bool isSuccess = gameState.State == GameStates.SUCCESS;
					if (isSuccess)
					{
						string progress = LevelUtils.ChapterAndLevelToString(levelData.Data.Chapter, levelData.Data.LevelType);
						Globals.SaveData.SetIsLevelCompleted(progress, true);
					}
				}
			}
		}
	}
}
