/*
 * Cycles through the stages of an EndlessWaveCollection forever, driving a FiniteWaveManager on
 * the same object for each stage's scenes. Initialize selects stage 0 and leaves Update disabled.
 * StartFirstWave waits for the start delay, enables Update and runs LoadLevel, which starts the
 * finite manager's waves and then builds the stage trigger. Update advances to the next stage only
 * when both the stage trigger and the finite manager's current wave trigger are satisfied, while
 * m_isLoading keeps Update from running mid-load.
 */
using Eltanix.Triggers;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Eltanix.Waves
{
    [RequireComponent(typeof(FiniteWaveManager))]
    public class EndlessWaveManager : MonoBehaviour, IWaveManager
    {
        private bool m_isLoading;
        private int m_currentWaveIndex;
        private BaseTrigger m_currentCondition;
        private EndlessWaveCollection m_source;
        private FiniteWaveManager m_finiteWaveManager;

        #region Public Properties
        public EndlessWave CurrentWave
        {
            get
            {
                return m_source.Waves[m_currentWaveIndex];
            }
        }
        #endregion

        #region Unity Lifecycle
        private void Awake()
        {
            m_finiteWaveManager = GetComponent<FiniteWaveManager>();
            // Looping keeps the finite manager cycling through its waves instead of ending the
            // game when its list runs out.
            m_finiteWaveManager.IsLooping = true;
        }

        private void Update()
        {
            if (m_isLoading)
            {
                return;
            }

            m_currentCondition.OnUpdated();
            if (m_currentCondition.IsSatisfied() && m_finiteWaveManager.Condition.IsSatisfied())
            {
                m_currentCondition.OnRemoved();

                // The index wraps around: with 3 stages, index 2 becomes (2 + 1) % 3 = 0.
                m_currentWaveIndex = (m_currentWaveIndex + 1) % m_source.Waves.Count;
                m_finiteWaveManager.Initialize(CurrentWave.Collection);
                StartCoroutine(LoadLevel());
            }
        }
        #endregion

        #region Public Methods
        public void Initialize(EndlessWaveCollection source)
        {
            enabled = false;
            m_source = source;
            m_currentWaveIndex = 0;
            m_finiteWaveManager.Initialize(CurrentWave.Collection);
        }

        public IEnumerator StartFirstWave()
        {
            yield return new WaitForSeconds(m_source.DelayBeforeStart);
            enabled = true;
            yield return LoadLevel();
        }
        #endregion

        #region Coroutines
        public IEnumerator LoadLevel()
        {
            m_isLoading = true;
            yield return m_finiteWaveManager.StartFirstWave();
            m_isLoading = false;

            m_currentCondition = CurrentWave.Condition.Make();
            m_currentCondition.OnAdded();
        }
        #endregion
    }
}
