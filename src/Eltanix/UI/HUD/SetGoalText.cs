/*
 * Keeps this TextMeshPro label showing the progress string of the mission whose tracker goal
 * matches this object's MissionGoalsInfo. Start picks the first MissionTracker-tagged object with
 * a matching goal and writes the progress once. It then listens for MISSION_GOAL_PROGRESS on the
 * global dispatcher, and OnDestroy removes that listener. The tracker is kept even if its mission
 * is still null, because the mission is checked again on every event.
 */
using UnityEngine;
using TMPro;
using Eltanix.Events;
using Eltanix.Missions;

namespace Eltanix.UI.HUD
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    [RequireComponent(typeof(MissionGoalsInfo))]
    public class SetGoalText : MonoBehaviour
    {
        private MissionSource m_levelMissionSource;
        private TextMeshProUGUI m_goalText;
        private MissionGoalsInfo m_missionGoalsInfo;

        private void Awake()
        {
            m_goalText = GetComponent<TextMeshProUGUI>();
            m_missionGoalsInfo = GetComponent<MissionGoalsInfo>();
        }

        private void Start()
        {
            var missionTrackers = GameObject.FindGameObjectsWithTag("MissionTracker");
            for (int i = 0; i < missionTrackers.Length; i++)
            {
                var missionSource = missionTrackers[i].GetComponent<MissionSource>();
                var missionGoalsInfo = missionTrackers[i].GetComponent<MissionGoalsInfo>();
                if (missionSource && missionGoalsInfo && m_missionGoalsInfo.LevelGoal == missionGoalsInfo.LevelGoal)
                {
                    m_levelMissionSource = missionSource;
                    break;
                }
            }

            // Calling the handler with a synthetic message fills the text straight away.
            OnMissionGoalProgress(new Message(GameEvents.MISSION_GOAL_PROGRESS));
            Globals.EventDispatcher.AddListener(GameEvents.MISSION_GOAL_PROGRESS, OnMissionGoalProgress);
        }

        private void OnDestroy()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.MISSION_GOAL_PROGRESS, OnMissionGoalProgress);
        }

        private void OnMissionGoalProgress(Message msg)
        {
            // Without a tracker, mission or condition, the text keeps its previous value.
            if (m_levelMissionSource && m_levelMissionSource.Mission != null && m_levelMissionSource.Mission.Condition != null)
            {
                m_goalText.text = m_levelMissionSource.Mission.Condition.GetProgressAsString();
            }
        }
    } 
}
