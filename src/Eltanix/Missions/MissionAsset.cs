using System;
using UnityEngine;
using Eltanix.Rewards;
using Eltanix.Triggers;

namespace Eltanix.Missions
{
    [Serializable]
    public class MissionAsset
    {
        #region Serialize Fields

        [Tooltip ("The reward for completing this mission")]
        [SerializeField]
        private RewardAsset m_reward;

        [Tooltip ("The condition for completing this mission")]
        [SerializeField]
        private BaseTriggerAsset m_condition;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the reward associated with this mission.
        /// </summary>
        /// <value>The reward.</value>
        public RewardAsset Reward { get { return m_reward; } }

        /// <summary>
        /// Gets the condition associated with this mission.
        /// </summary>
        /// <value>The condition.</value>
        public BaseTriggerAsset Condition { get { return m_condition; } }
        #endregion
    }
}
