/*
 * An asset describing an endless run: an ordered list of EndlessWave stages and a start delay.
 * Initialize installs the manager that plays it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Eltanix.Waves
{
    [CreateAssetMenu(menuName="Ben 10/Wave Collections/Endless", fileName="Endless Wave Collection")]
    public class EndlessWaveCollection : WaveCollection
    {
        [SerializeField]
        [Tooltip("The list of endless waves that comprise this collection")]
        private List<EndlessWave> m_waves;

        [Tooltip("The delay (in seconds) before the first endless wave starts")]
        [SerializeField]
        private float m_delayBeforeStart;

        #region WaveCollection Overrides
        public override IWaveManager Initialize(GameObject owner)
        {
            // AddComponent also adds the required FiniteWaveManager. The returned manager stays
            // disabled until its StartFirstWave runs.
            EndlessWaveManager manager = owner.AddComponent<EndlessWaveManager>();
            manager.Initialize(this);
            return manager;
        }
        #endregion

        #region Public Properties
        public List<EndlessWave> Waves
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
