/*
 * Counts Omnitrix tokens gained while the trigger is listening, by comparing the global save
 * data's token total on each modification. OnAdded snapshots the current total before subscribing,
 * so tokens held beforehand do not count. OnRemoved unsubscribes.
 */
using UnityEngine;
using System.Runtime.Serialization;
using Eltanix.Events;
using Eltanix.Gameplay;
using Eltanix.Save;

namespace Eltanix.Triggers
{
    [DataContract]
    public class OmnitrixTokenTrigger : BaseTrigger
    {
        [DataMember]
        private readonly int m_targetOmnitrixTokens;
        [DataMember]
        private int m_numOmnitrixTokens;

        /// <summary>
        /// The last save total seen. It is not serialized, so OnAdded must reseed it before any
        /// change is compared.
        /// </summary>
        private int m_previousNumOmnitrixTokens;

        public OmnitrixTokenTrigger(int targetOmnitrixTokens)
        {
            m_targetOmnitrixTokens = targetOmnitrixTokens;
            m_numOmnitrixTokens = 0;
        }

        public OmnitrixTokenTrigger(OmnitrixTokenAsset asset)
            : this(asset.NumOmnitrixTokens)
        {
        }

        public override TriggerType Type
        {
            get { return TriggerType.OMNITRIX_TOKEN; }
        }

        public override string GetProgressAsString()
        {
            return string.Format("{0} / {1}", m_numOmnitrixTokens, m_targetOmnitrixTokens);
        }

        public override string GetGoalAsString()
        {
            return string.Format("{0} / {1}", 0, m_targetOmnitrixTokens);
        }

        public override bool IsSatisfied()
        {
            return m_numOmnitrixTokens >= m_targetOmnitrixTokens;
        }

        public override void Reset()
        {
            m_numOmnitrixTokens = 0;
        }

        public override void OnAdded()
        {
            m_previousNumOmnitrixTokens = Globals.SaveData.NumOmnitrixTokens;
            Globals.SaveData.OnSaveDataModified.AddListener(OnSaveDataModified);
        }

        public override void OnRemoved()
        {
            Globals.SaveData.OnSaveDataModified.RemoveListener(OnSaveDataModified);
        }

        private void OnSaveDataModified(SaveData data)
        {
            // Calculate the difference between old and new values. 
            int delta = data.NumOmnitrixTokens - m_previousNumOmnitrixTokens;

            int previousValue = m_numOmnitrixTokens;
            // Spending never lowers progress. Example: with a previous total of 8 and a count of
            // 3, a new total of 6 gives a delta of -2, and Max(3, 1) keeps 3. A later gain from 6
            // to 8 raises the count to 5.
            m_numOmnitrixTokens = Mathf.Max(m_numOmnitrixTokens, m_numOmnitrixTokens + delta);

            // Notify interested that mission goal progress was made.
            if (m_numOmnitrixTokens > previousValue)
            {
                Message missionGoalProgress = new Message(GameEvents.MISSION_GOAL_PROGRESS);
                Globals.EventDispatcher.DispatchEvent(missionGoalProgress);
            }

            // Updated on every call, even when nothing was gained, so the next delta starts from
            // the latest total.
            m_previousNumOmnitrixTokens = data.NumOmnitrixTokens;
        }
    }
}
