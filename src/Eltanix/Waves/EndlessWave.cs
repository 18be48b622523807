/*
 * A serializable stage entry that pairs a collection of finite waves with the trigger that ends
 * the stage. EndlessWaveManager plays the collection and moves to the next stage once both
 * triggers are satisfied.
 */
using Eltanix.Triggers;
using UnityEngine;

namespace Eltanix.Waves
{
    [System.Serializable]
    public class EndlessWave
    {
        [Tooltip("The condition that determines when this EndlessWave is complete")]
        [SerializeField] private BaseTriggerAsset m_condition;

        [SerializeField]
        [Tooltip("The FiniteWaves that comprise this EndlessWave")]
        private FiniteWaveCollection m_collection;

        #region Public Properties
        public BaseTriggerAsset Condition
        {
            get
            {
                return m_condition;
            }
        }

        public FiniteWaveCollection Collection
        {
            get
            {
                return m_collection;
            }
        }
        #endregion
    }
}
