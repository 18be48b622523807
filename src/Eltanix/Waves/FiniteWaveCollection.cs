/*
 * An asset listing finite waves in play order plus a start delay. Initialize adds a
 * FiniteWaveManager to the owner and hands it this collection.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Eltanix.Waves
{
    [CreateAssetMenu(menuName="Ben 10/Wave Collections/Finite", fileName="Finite Wave Collection")]
    public class FiniteWaveCollection : WaveCollection
    {
        [Tooltip("Delay (in seconds) before this wave starts")]
        [SerializeField]
        private float m_delayBeforeStart;

        [SerializeField]
        [Tooltip("The waves that comprise this collection")] 
        private List<FiniteWave> m_waves = new List<FiniteWave>();

        #region WaveCollection Overrides
        public override IWaveManager Initialize(GameObject owner)
        {
            // The new manager starts disabled; call its StartFirstWave to begin.
            FiniteWaveManager manager = owner.AddComponent<FiniteWaveManager>();
            manager.Initialize(this);
            return manager;
        }
        #endregion

        #region Public Properties
        public List<FiniteWave> Waves
        {
            get
            {
                return m_waves;
            }
        }

        public float DelayBeforeStart
        {
            get
            {
                return m_delayBeforeStart;
            }
        }
        #endregion
    }
}
