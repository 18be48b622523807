/*
 * Sets this Image to the goal icon of the mission tracked under the same goal as this object's
 * MissionGoalsInfo. Start finds the first MissionTracker-tagged object with a matching goal and a
 * non-null mission, and passes this component to that mission's GetIconFor. The two public
 * SetIconUsing overloads cover the two mission types: XmlMission looks up the icon in
 * m_allGoalIcons by goal type, and Mission takes it from the trigger asset in m_allTriggers found
 * by GUID. The icon is set only at this point and is not updated later.
 */
using UnityEngine;
using UnityEngine.UI;
using Eltanix.Missions;
using Eltanix.Triggers;

namespace Eltanix.UI.HUD
{
    [RequireComponent(typeof(Image))]
    [RequireComponent(typeof(MissionGoalsInfo))]
    public class SetGoalIcon : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Reference to the TriggerCollection of all BaseTriggerAssets")]
        private TriggerCollection m_allTriggers;

        [Tooltip("Reference to the collection of all goal icons")]
        [SerializeField]
        private GoalIconCollection m_allGoalIcons;

        private Image m_goalIcon;
        private MissionGoalsInfo m_missionGoalsInfo;

        private void Awake()
        {
            m_goalIcon = GetComponent<Image>();
            m_missionGoalsInfo = GetComponent<MissionGoalsInfo>();
        }

        private void Start()
        {
            var missionTrackers = GameObject.FindGameObjectsWithTag("MissionTracker");
            for (int i = 0; i < missionTrackers.Length; i++)
            {
                var missionSource = missionTrackers[i].GetComponent<MissionSource>();
                var missionGoalsInfo = missionTrackers[i].GetComponent<MissionGoalsInfo>();

                // Unlike SetGoalText, a tracker whose mission is null is skipped, and the search
                // moves on to the next one.
                if (missionSource && missionSource.Mission != null && missionGoalsInfo && m_missionGoalsInfo.LevelGoal == missionGoalsInfo.LevelGoal)
                {
                    missionSource.Mission.GetIconFor(this);
                    break;
                }
            }
        }

        public void SetIconUsing(XmlMission mission)
        {
            Sprite sprite;
            // A null goal or a goal type with no icon leaves the current sprite.
            if (mission.Goal != null && m_allGoalIcons.TryGetIcon(mission.Goal.GoalType, out sprite))
            {
                m_goalIcon.sprite = sprite;
            }
        }

        public void SetIconUsing(Mission mission)
        {
            BaseTriggerAsset trigger;
            // An unknown trigger GUID leaves the current sprite.
            if (m_allTriggers.TryGetBaseTriggerAsset(mission.BaseTriggerAssetGuid, out trigger))
            {
                m_goalIcon.sprite = trigger.GoalIcon;
            }
        }
    } 
}
