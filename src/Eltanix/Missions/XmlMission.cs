/*
 * Wraps one mission loaded from XML data: its goal, its reward, a trigger built from the goal that
 * decides success, and a claimed flag. Goal, reward and trigger are private fields without
 * SerializeField, so JsonUtility does not store them. Instead, the serialization callbacks write
 * each one to an XML string before saving and rebuild all three from those strings after loading.
 * ToJson and MakeFromJson both go through these callbacks. GetRewardFor is the only member that
 * sets the flag, and it hands the mission to RewardCompletedMissions to apply the reward.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using Eltanix.Rewards;
using Eltanix.Triggers;
using Eltanix.UI.HUD;
using Eltanix.XML;

namespace Eltanix.Missions
{
    [Serializable]
    public class XmlMission : ISerializationCallbackReceiver, IMission
    {
        #region Serialize Fields

        /// <summary>
        /// Holds the DataContract XML of m_condition. It is written by OnBeforeSerialize and read
        /// back by OnAfterDeserialize.
        /// </summary>
        [SerializeField]
        private string m_conditionXmlString;

        [SerializeField]
        private string m_goalXmlString;

        [SerializeField]
        private string m_rewardXmlString;

        [SerializeField]
        private bool m_rewardClaimed;

        #endregion

        #region Fields

        /// <summary>
        /// These runtime objects exist outside the JSON. After loading they come only from the
        /// three XML strings.
        /// </summary>
        private Goal m_goal;
        private Reward m_reward;
        private BaseTrigger m_condition;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the trigger that contains the condition for success.
        /// </summary>
        /// <value>The condition.</value>
        public BaseTrigger Condition { get { return m_condition; } }

        /// <summary>
        /// Gets a value indicating whether the reward has been claimed for trying to accomplish this Mission.
        /// </summary>
        /// <value><c>true</c> if is reward claimed; otherwise, <c>false</c>.</value>
        public bool IsRewardClaimed { get { return m_rewardClaimed; } }

        /// <summary>
        /// Gets the goal.
        /// </summary>
        /// <value>The goal.</value>
        public Goal Goal { get { return m_goal; } }

        /// <summary>
        /// Gets the reward.
        /// </summary>
        /// <value>The reward.</value>
        public Reward Reward { get { return m_reward; } }
        #endregion

        #region Public

        public void GetIconFor (SetGoalIcon component)
        {
            component.SetIconUsing (this);
        }

        public void GetRewardFor (RewardCompletedMissions component)
        {
            // The reward is paid at most once per instance: only when the condition is satisfied
            // and not yet claimed. The flag is set after the claim and is stored by ToJson.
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

        /// <summary>
        /// Clears the serialized strings and the claimed flag, and resets the condition.
        /// </summary>
        public void Reset ()
        {
            // Clearing the strings does not lose the goal or reward, because both stay in memory
            // and OnBeforeSerialize writes the strings again on the next save.
            m_conditionXmlString = string.Empty;
            m_goalXmlString = string.Empty;
            m_rewardXmlString = string.Empty;
            m_rewardClaimed = false;
            m_condition.Reset ();
        }

        public void OnBeforeSerialize ()
        {
            // The trigger is written through a DataContractSerializer declared for BaseTrigger.
            // Any concrete trigger subclass must therefore resolve as a known type of BaseTrigger
            // for WriteObject to succeed.
            DataContractSerializer serializer = new DataContractSerializer (typeof (BaseTrigger));

            using (StringWriter stringWriter = new StringWriter ())
            {
                using (XmlWriter writer = new XmlTextWriter (stringWriter))
                {
                    serializer.WriteObject (writer, m_condition);
                    m_conditionXmlString = stringWriter.ToString ();
                }
            }

            // Goal and reward use XmlSerializer instead. Each one gets its own StringWriter, so
            // the three strings stay separate documents.
            XmlSerializer goalSerializer = new XmlSerializer (typeof (Goal));
            XmlSerializer rewardSerializer = new XmlSerializer (typeof (Reward));

            using (StringWriter stringWriter = new StringWriter ())
            {
                goalSerializer.Serialize (stringWriter, m_goal);
                m_goalXmlString = stringWriter.ToString ();
            }

            using (StringWriter stringWriter = new StringWriter ())
            {
                rewardSerializer.Serialize (stringWriter, m_reward);
                m_rewardXmlString = stringWriter.ToString ();
            }
        }

        /// <summary>
        /// Each of the three strings must hold a complete XML document from OnBeforeSerialize. A
        /// mission made by MakeFromXml has never been serialized, so it has no such strings yet.
        /// </summary>
        public void OnAfterDeserialize ()
        {
            DataContractSerializer serializer = new DataContractSerializer (typeof (BaseTrigger));

            using (StringReader stringReader = new StringReader (m_conditionXmlString))
            {
                // DTD processing is prohibited and no XmlResolver is set, so the reader loads no
                // external entities while it rebuilds the trigger.
                using (XmlReader reader = new XmlTextReader (stringReader) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
                {
                    m_condition = serializer.ReadObject (reader) as BaseTrigger;
                }
            }

            XmlSerializer goalSerializer = new XmlSerializer (typeof (Goal));
            XmlSerializer rewardSerializer = new XmlSerializer (typeof (Reward));

            using (StringReader stringReader = new StringReader (m_goalXmlString))
            {
                m_goal = goalSerializer.Deserialize (stringReader) as Goal;
            }

            using (StringReader stringReader = new StringReader (m_rewardXmlString))
            {
                // The condition is rebuilt from its own string, not from the goal, so any progress
                // stored in the trigger's XML carries through a save and load.
                m_reward = rewardSerializer.Deserialize (stringReader) as Reward;
            }
        }
            
        /// <summary>
        /// Makes an instance of an XmlMission using the specified XML mission data.
        /// </summary>
        /// <returns>The from mission.</returns>
        /// <param name="data">Mission data.</param>
        public static XmlMission MakeFromXml (Eltanix.XML.Mission data)
        {
            XmlMission mission = new XmlMission ();

            // The strings start empty and are filled on the first serialization. The live objects
            // set below are the source of truth until then.
            mission.m_conditionXmlString = string.Empty;
            mission.m_goalXmlString = string.Empty;
            mission.m_rewardXmlString = string.Empty;
            mission.m_rewardClaimed = false;
            mission.m_goal = data.Goal;
            mission.m_reward = data.Reward;
            // The trigger is built from the goal, so the condition matches the goal when the
            // mission is created.
            mission.m_condition = BaseTriggerFactory.MakeFromXml (data.Goal);

            return mission;
        }

        /// <summary>
        /// Makes an instance of a Mission using a specified json string.
        /// </summary>
        /// <returns>The from json.</returns>
        /// <param name="json">Json.</param>
        public static XmlMission MakeFromJson (string json)
        {
            // JsonUtility builds the object and then calls OnAfterDeserialize, which restores the
            // goal, reward and condition from the stored strings.
            return JsonUtility.FromJson<XmlMission> (json);
        }
        #endregion
    }
}
