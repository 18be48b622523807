/*
 * Tracks the highest value the main camera's ComboMeter reaches and is satisfied once that peak
 * meets a target. OnAdded subscribes to the meter and OnRemoved unsubscribes, so the two calls
 * must come in pairs. Both the target and the peak are DataMembers, so progress is kept when the
 * trigger is serialized.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Runtime.Serialization;
using Eltanix.Events;
using Eltanix.Gameplay;

namespace Eltanix.Triggers
{
    [DataContract]
    public class ComboTrigger : BaseTrigger
    {
        [DataMember]
        private readonly int m_targetComboValue;
        /// <summary>
        /// The peak only rises while the trigger is listening. Reset is the only way back to 0.
        /// </summary>
        [DataMember]
        private int m_highestComboValue;

        public ComboTrigger(int targetComboValue)
        {
            m_targetComboValue = targetComboValue;
            m_highestComboValue = 0;
        }

        public ComboTrigger(ComboTriggerAsset asset)
            : this(asset.ComboValue)
        {
        }

        public override TriggerType Type
        {
            get { return TriggerType.COMBO; }
        }

        public override string GetProgressAsString()
        {
            return string.Format("{0} / {1}", m_highestComboValue, m_targetComboValue);
        }

        public override string GetGoalAsString()
        {
            // The goal text always shows 0 as the start value; for example, a target of 5 gives "0
            // / 5".
            return string.Format("{0} / {1}", 0, m_targetComboValue);
        }

        public override bool IsSatisfied()
        {
            return m_highestComboValue >= m_targetComboValue;
        }

        public override void Reset()
        {
            m_highestComboValue = 0;
        }

        public override void OnAdded()
        {
            // Listen for changes to the combo meter on the main camera.
            GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            // If the camera or the meter is absent, no listener is added and the peak never moves.
            // The trigger can then only be satisfied with a target of 0 or less.
            if (mainCamera)
            {
                ComboMeter comboMeter = mainCamera.GetComponent<ComboMeter>();
                if (comboMeter)
                {
                    comboMeter.OnValueChanged.AddListener(OnValueChanged);
                }
            }
        }

        public override void OnRemoved()
        {
            GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            if (mainCamera)
            {
                ComboMeter comboMeter = mainCamera.GetComponent<ComboMeter>();
                if (comboMeter)
                {
                    // The method group builds a delegate equal to the one that was added, which
                    // lets RemoveListener find it.
                    comboMeter.OnValueChanged.RemoveListener(OnValueChanged);
                }
            }
        }

        private void OnValueChanged(int newValue, int oldValue)
        {
            int previousHighestComboValue = m_highestComboValue;
            // Example: with a peak of 4, a new value of 3 keeps 4 and sends no message, while a
            // new value of 6 raises the peak to 6 and dispatches progress.
            m_highestComboValue = Mathf.Max(m_highestComboValue, newValue);

            if(m_highestComboValue > previousHighestComboValue)
            {
                // Notify interested that mission goal progress was made.
                Message missionGoalProgress = new Message(GameEvents.MISSION_GOAL_PROGRESS);
                Globals.EventDispatcher.DispatchEvent(missionGoalProgress);
            }
        }
    }
}
