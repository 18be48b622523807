/*
 * Sets a GameObject's active state to m_valueToSet when this slot's mission counts as completed,
 * and to the opposite otherwise. It re-checks on every MISSION_GOAL_PROGRESS event. Start finds
 * the MissionTracker-tagged object whose goal matches this object's MissionGoalsInfo, and also the
 * GameState; the handler does nothing until both exist and have a mission condition. Daily and
 * weekly goals, and any goal in an endless level, need only a satisfied condition; other levels
 * also need the game state to be SUCCESS.
 */
using UnityEngine;
using Eltanix.Events;
using Eltanix.Gameplay;
using Eltanix.Levels;
using Eltanix.Missions;

namespace Eltanix.UI.HUD
{
    [RequireComponent(typeof(InstantiateOrGetLevelData))]
    [RequireComponent(typeof(MissionGoalsInfo))]
    public class SetActiveOnMissionStatus : MonoBehaviour
    {
        /// <summary>
        /// True shows the target on completion and hides it otherwise; false reverses both.
        /// </summary>
        [SerializeField]
        private bool m_valueToSet;

        [SerializeField]
        [Tooltip("The GameObject whose SetActive() method will be invoked")]
        private GameObject m_gameObjectToEnable;

        private MissionGoalsInfo m_missionGoalsInfo;
        private InstantiateOrGetLevelData m_instantiateOrGetLevelData;
        private MissionSource m_levelMissionSource;
        private GameState m_gameState;

        private void Awake()
        {
            m_missionGoalsInfo = GetComponent<MissionGoalsInfo>();
            m_instantiateOrGetLevelData = GetComponent<InstantiateOrGetLevelData>();
        }

        private void Start()
        {
            var missionTrackers = GameObject.FindGameObjectsWithTag("MissionTracker");
            for (int i = 0; i < missionTrackers.Length; i++)
            {
                var missionSource = missionTrackers[i].GetComponent<MissionSource>();
                var missionGoalsInfo = missionTrackers[i].GetComponent<MissionGoalsInfo>();
                // The first tracker with a matching goal wins, and later matches are ignored.
                if (missionSource && missionGoalsInfo && m_missionGoalsInfo.LevelGoal == missionGoalsInfo.LevelGoal)
                {
                    m_levelMissionSource = missionSource;
                    break;
                }
            }

            var gameStateGameObject = GameObject.FindGameObjectWithTag("GameState");
            if (gameStateGameObject)
            {
                m_gameState = gameStateGameObject.GetComponent<GameState>();
            }

            // A synthetic message applies the current status at once instead of waiting for the
            // first real event.
            OnMissionGoalProgress(new Message(GameEvents.MISSION_GOAL_PROGRESS));
            Globals.EventDispatcher.AddListener(GameEvents.MISSION_GOAL_PROGRESS, OnMissionGoalProgress);
        }

        private void OnDestroy()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.MISSION_GOAL_PROGRESS, OnMissionGoalProgress);
        }

        private void OnMissionGoalProgress(Message msg)
        {
            // If any of these references is missing, the target keeps its current active state.
            if (m_gameState && 
                m_levelMissionSource && 
                m_levelMissionSource.Mission != null && 
                m_levelMissionSource.Mission.Condition != null)
            {
                var isDailyOrWeeklyCompleted = (m_missionGoalsInfo.LevelGoal == MissionGoals.DAILY || m_missionGoalsInfo.LevelGoal == MissionGoals.WEEKLY) && m_levelMissionSource.Mission.Condition.IsSatisfied();
                var isEndlessCompleted = m_instantiateOrGetLevelData.LevelData.Data.LevelType == LevelTypes.ENDLESS && m_levelMissionSource.Mission.Condition.IsSatisfied();
                var levelGoalsCompleted = m_instantiateOrGetLevelData.LevelData.Data.LevelType != LevelTypes.ENDLESS &&
                    m_levelMissionSource.Mission.Condition.IsSatisfied() && 
                    m_gameState.State == GameStates.SUCCESS;

                // E.g. a regular-goal mission in a non-endless level with a satisfied condition
                // while the state is not yet SUCCESS makes all three flags false, so the target
                // gets !m_valueToSet.
                if (isDailyOrWeeklyCompleted || isEndlessCompleted || levelGoalsCompleted)
                {
                    m_gameObjectToEnable.SetActive(m_valueToSet);
                }
                else
                {
                    m_gameObjectToEnable.SetActive(!m_valueToSet);
                }
            }
        }
    }
}
