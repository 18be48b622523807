using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using UnityEngine;
using Eltanix.Rewards;
using Eltanix.Triggers;
using Eltanix.UI.HUD;

namespace Eltanix.Missions
{
    [Serializable]
    public class Mission : ISerializationCallbackReceiver, IMission
    {
        #region Serialize Fields

        [SerializeField]
        private string m_conditionString;

        [SerializeField]
        private bool m_rewardClaimed;

        [SerializeField]
        private string m_rewardAssetGuid;

        [SerializeField]
        private string m_baseTriggerAssetGuid;

        #endregion

        #region Fields

        private BaseTrigger m_condition;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the condition that must be satisfied to complete this mission.
        /// </summary>
        /// <value>The condition.</value>
        public BaseTrigger Condition { get { return m_condition; } }

        /// <summary>
        /// Gets a value indicating whether the reward has been claimed for trying to accomplish this Mission.
        /// </summary>
        /// <value><c>true</c> if is reward claimed; otherwise, <c>false</c>.</value>
        public bool IsRewardClaimed { get { return m_rewardClaimed; } }

        /// <summary>
        /// Gets the GUID for the reward asset associated with this mission.
        /// </summary>
        /// <value>The reward asset guid.</value>
        public string RewardAssetGuid { get { return m_rewardAssetGuid; } }

        /// <summary>
        /// Gets the GUID for the base trigger asset associated with this mission.
        /// </summary>
        /// <value>The base trigger asset guid.</value>
        public string BaseTriggerAssetGuid { get { return m_baseTriggerAssetGuid; } }
        #endregion

        #region Public

        public void GetIconFor (SetGoalIcon component)
        {
            component.SetIconUsing (this);
        }

        public void GetRewardFor (RewardCompletedMissions component)
        {
            if (m_condition.IsSatisfied () && !m_rewardClaimed)
            {
                component.ClaimRewardUsing (this);
                m_rewardClaimed = true;
            }
        }

        public bool GetRewardIconUsing (GetIconForReward component, out Sprite icon)
        {
            return component.GetIconFor (this, out icon);
        }

        public string ToJson ()
        {
            return JsonUtility.ToJson (this);
        }

        public void OnBeforeSerialize ()
        {
            DataContractSerializer serializer = new DataContractSerializer (typeof (BaseTrigger));

            using (StringWriter stringWriter = new StringWriter ())
            {
                using (XmlWriter writer = new XmlTextWriter (stringWriter))
                {
                    serializer.WriteObject (writer, m_condition);
                    m_conditionString = stringWriter.ToString ();
                }
            }
        }

        public void OnAfterDeserialize ()
        {
            DataContractSerializer serializer = new DataContractSerializer (typeof (BaseTrigger));


            using (StringReader stringReader = new StringReader (m_conditionString))
            {
                using (XmlReader reader = new XmlTextReader (stringReader) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
                {
                    m_condition = serializer.ReadObject (reader) as BaseTrigger;
                }
            }
        }

        /// <summary>
        /// Makes an instance of a classified IMission using a specified MissionAsset.
        /// </summary>
        /// <returns>The from mission asset.</returns>
        /// <param name="asset">Asset.</param>
        public static IMission MakeFromMissionAsset (MissionAsset asset)
        {
            Mission mission = new Mission ();

            mission.m_conditionString = string.Empty;
            mission.m_rewardClaimed = false;
            mission.m_rewardAssetGuid = asset.Reward.Guid;
            mission.m_baseTriggerAssetGuid = asset.Condition.Guid;
            mission.m_condition = asset.Condition.Make ();

            return mission;
        }

        /// <summary>
        /// Makes an instance of a classifed IMission using a specified json string.
        /// </summary>
        /// <returns>The from json.</returns>
        /// <param name="json">Json.</param>
        public static IMission MakeFromJson (string json)
        {
            return JsonUtility.FromJson<Mission> (json);
        }
        #endregion
    }
}
