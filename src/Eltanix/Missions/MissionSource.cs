/*
 * Supplies the IMission for one GameObject, chosen by the MissionGoals value on the same object.
 * Daily and weekly missions come from Globals.SaveData, and the three level goals are built from
 * the current LevelData's MissionAsset entries. The result is built on first access and cached, so
 * all readers share one instance and its claimed flag.
 */
using Eltanix.Levels;
using UnityEngine;

namespace Eltanix.Missions
{
    [RequireComponent (typeof (InstantiateOrGetLevelData))]
    [RequireComponent (typeof (MissionGoalsInfo))]
    public class MissionSource : MonoBehaviour
    {
        #region Fields

        private MissionGoalsInfo m_missionGoalsInfo;
        private InstantiateOrGetLevelData m_levelDataContainer;

        private IMission m_mission;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the mission.
        /// </summary>
        /// <value>The mission.</value>
        public IMission Mission
        {
            get
            {
                // Caching only holds for non-null results. For an unhandled goal value the default
                // case leaves the field null, so the switch runs again on every access and callers
                // get null.
                if (m_mission == null)
                {
                    switch (m_missionGoalsInfo.LevelGoal)
                    {
                        case MissionGoals.DAILY:
                            m_mission = Globals.SaveData.DailyMission;
                            break;

                        case MissionGoals.MISSION_ONE:
                            // MakeFromMissionAsset creates a new Mission on each call, so the null
                            // check above is what keeps one instance per component.
                            m_mission = Eltanix.Missions.Mission.MakeFromMissionAsset (m_levelDataContainer.LevelData.Data.GoalOne);
                            break;

                        case MissionGoals.MISSION_TWO:
                            m_mission = Eltanix.Missions.Mission.MakeFromMissionAsset (m_levelDataContainer.LevelData.Data.GoalTwo);
                            break;

                        case MissionGoals.MISSION_THREE:
                            m_mission = Eltanix.Missions.Mission.MakeFromMissionAsset (m_levelDataContainer.LevelData.Data.GoalThree);
                            break;

                        case MissionGoals.WEEKLY:
                            m_mission = Globals.SaveData.WeeklyMission;
                            break;

                        default:
                            break;
                    }
                }

                return m_mission;
            }
        }

        #endregion

        #region MonoBehaviour

        /// <summary>
        /// The Mission getter reads both cached components, so it must not be used before this
        /// Awake runs.
        /// </summary>
        private void Awake ()
        {
            m_missionGoalsInfo = GetComponent <MissionGoalsInfo> ();
            m_levelDataContainer = GetComponent <InstantiateOrGetLevelData> ();
        }

        #endregion
    }
}
