using Eltanix.Missions;
using TMPro;
using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Sets the text on the <see cref="RectTransform"/> that has a parent with an attached <see cref="Canvas"/>
    /// with a matching <see cref="MissionGoalsInfo"/> component for the level
    /// </summary>
    [RequireComponent(typeof(TextMeshProUGUI))]
    [RequireComponent(typeof(MissionGoalsInfo))]
    public class SetTextToTargetGoal : MonoBehaviour
    {
        private TextMeshProUGUI m_goalText;
        private MissionGoalsInfo m_missionGoalsInfo;

        private void Awake()
        {
            m_goalText = GetComponent<TextMeshProUGUI>();
            m_missionGoalsInfo = GetComponent<MissionGoalsInfo>();
        }

        private void Start()
        {
            // Cannot use m_missionGoalsInfo.gameObject BECAUSE NEW PREFABS ARE NOT SPAWNED YET SO METADATA WILL BE WRONG
            // (if tracker has not run start for some reason)
            var missionTrackers = GameObject.FindGameObjectsWithTag("MissionTracker");
            for (int i = 0; i < missionTrackers.Length; ++i)
            {
                var missionSource = missionTrackers[i].GetComponent<MissionSource>();
                var missionTracker = missionTrackers[i].GetComponent<MissionGoalsInfo>();
                if (missionSource && missionTracker)
                {
                    // Match the level goal
                    bool isTargetGoal = m_missionGoalsInfo.LevelGoal == missionTracker.LevelGoal;
                    if (isTargetGoal)
                    {
                        if (missionSource && missionSource.Mission != null && missionSource.Mission.Condition != null)
                        {
                            m_goalText.text = missionSource.Mission.Condition.GetGoalAsString();
                        }
                        break;
                    }
                }
            }
        }
    }
}
