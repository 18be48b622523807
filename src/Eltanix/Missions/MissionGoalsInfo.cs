/*
 * Holds one inspector-set MissionGoals value. MissionSource reads it to pick which mission to
 * build, and RewardCompletedMissions reads it to skip daily and weekly trackers.
 */
using UnityEngine;
using Eltanix.Levels;
using Eltanix.Triggers;

namespace Eltanix.Missions
{
    public class MissionGoalsInfo : MonoBehaviour
    {
        #region Serialize Fields

        [Tooltip ("The MissionGoals enum value associated with this GameObject")]
        [SerializeField]
        private MissionGoals m_levelGoal;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the level goal.
        /// </summary>
        /// <value>The level goal.</value>
        public MissionGoals LevelGoal { get { return m_levelGoal; } }

        #endregion
    }
}
