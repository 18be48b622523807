/*
 * Shows or hides a target GameObject according to whether the level's mission condition is
 * satisfied. In Start it searches objects tagged MissionTracker for one that has both a
 * MissionSource and a MissionGoalsInfo with this object's LevelGoal. It then evaluates the
 * condition once, and again on every MISSION_GOAL_PROGRESS event until OnDestroy unsubscribes.
 * Awake must run before Start, because the search compares against the sibling MissionGoalsInfo
 * cached there.
 */
using Eltanix.Events;
using Eltanix.Missions;
using UnityEngine;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Allows invoking a method on a GameObject when mission goals are completed.
    /// </summary>
    [RequireComponent(typeof(MissionGoalsInfo))]
    public class EnableGameObjectOnMissionComplete : MonoBehaviour
    {
        /// <summary>
        /// Set in Start; if no tracker matches it stays null, and OnMissionGoalProgress then
        /// changes nothing.
        /// </summary>
        private MissionSource m_levelMissionSource;
        private MissionGoalsInfo m_missionGoalsInfo;

        [SerializeField]
        [Tooltip("The GameObject whose SetActive() method will be invoked")]
        private GameObject m_gameObjectToEnable;

        [Tooltip("The value that will be passed to SetActive()")]
        [SerializeField]
        private bool m_valueToSet;

        private void Awake()
        {
            m_missionGoalsInfo = GetComponent<MissionGoalsInfo>();
        }

        private void Start()
        {
            GameObject[] missionTrackers = GameObject.FindGameObjectsWithTag("MissionTracker");

            for (int i = 0; i < missionTrackers.Length; i++)
            {
                var missionSource = missionTrackers[i].GetComponent<MissionSource>();
                var missionInfo = missionTrackers[i].GetComponent<MissionGoalsInfo>();

                if (missionSource && missionInfo)
                {
                    // The first tracker whose LevelGoal compares equal is taken, and the break
                    // ignores any later match.
                    bool isLevelGoal = m_missionGoalsInfo.LevelGoal == missionInfo.LevelGoal;

                    if (isLevelGoal)
                    {
                        m_levelMissionSource = missionSource;
                        break;
                    }
                }
            }

            // Evaluates once with a locally built message so the target's state is correct before
            // any real progress event arrives; the handler never reads the message.
            OnMissionGoalProgress(new Message(GameEvents.MISSION_GOAL_PROGRESS));
            Globals.EventDispatcher.AddListener(GameEvents.MISSION_GOAL_PROGRESS,
                                                OnMissionGoalProgress);
        }

        private void OnDestroy()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.MISSION_GOAL_PROGRESS,
                                                    OnMissionGoalProgress);
        }

        private void OnMissionGoalProgress(Message msg)
        {
            // Nothing changes while the source, its mission or its condition is missing.
            if (m_levelMissionSource
                && m_levelMissionSource.Mission != null
                && m_levelMissionSource.Mission.Condition != null)
            {
                // When satisfied the target gets m_valueToSet, otherwise its inverse; e.g. with
                // m_valueToSet false the object stays shown until completion and is then hidden.
                if (m_levelMissionSource.Mission.Condition.IsSatisfied())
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
