/*
 * Plays the waves of a FiniteWaveCollection one after another, each in its own additively loaded
 * scene. Initialize resets the counters and leaves Update disabled. StartFirstWave waits for the
 * collection's delay, enables Update and loads the first scene, after which the wave's trigger is
 * built. When that trigger is satisfied, Update unloads the scene and advances the index. It then
 * loads the next wave or, past the last wave, dispatches GAME_OVER_SUCCESS and disables itself.
 * With IsLooping set, the index wraps to 0, so the end is never reached.
 */
using Eltanix.Triggers;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Eltanix.Events;

namespace Eltanix.Waves
{
    public class FiniteWaveManager : MonoBehaviour, IWaveManager
    {
        /// <summary>
        /// True while a scene loads; Update skips its work until the new trigger exists.
        /// </summary>
        private bool m_isLoading;

        private int m_currentWaveIndex;
        private int m_numWavesCompleted;
        private int m_numWavesToComplete;
        private BaseTrigger m_currentCondition;
        private FiniteWaveCollection m_source;
        private OnWaveCompletedEvent m_onWaveCompleted;

        #region Public Classes
        /// <summary>
        /// The arguments are the number of waves completed so far and the number of waves that
        /// count toward completion.
        /// </summary>
        public class OnWaveCompletedEvent: UnityEvent<int, int>
        { 
        }
        #endregion

        #region Public Properties
        public bool IsLooping { get; set; }

        public FiniteWave CurrentWave
        {
            get
            {
                return m_source.Waves[CurrentWaveIndex];
            }
        }

        public BaseTrigger Condition
        {
            get
            {
                return m_currentCondition;
            }
        }

        /// <summary>
        /// The setter has side effects. Moving forward counts the wave just left as completed
        /// unless its trigger is a TimedAsset or TrueAsset. When looping, an index past the end
        /// wraps to 0.
        /// </summary>
        private int CurrentWaveIndex
        {
            get 
            { 
                return m_currentWaveIndex; 
            }
            set
            {
                int oldValue = m_currentWaveIndex;
                m_currentWaveIndex = value;
                int newValue = m_currentWaveIndex;

                if(newValue > oldValue)
                {
                    FiniteWave lastWave = m_source.Waves[oldValue];
                    if (!(lastWave.Condition is TimedAsset || lastWave.Condition is TrueAsset))
                    {
                        ++m_numWavesCompleted;
                        m_onWaveCompleted.Invoke(m_numWavesCompleted, m_numWavesToComplete);
                    }
                }

                if (IsLooping)
                {
                    // With 3 waves, index 2 incremented to 3 wraps to 0. Without looping it stays
                    // at 3, and Update treats that as finished.
                    m_currentWaveIndex = m_currentWaveIndex < m_source.Waves.Count ? m_currentWaveIndex : 0;
                }
            }
        }

        public int NumWavesCompleted
        {
            get
            {
                return m_numWavesCompleted;
            }
        }

        public int NumWavesToComplete
        {
            get
            {
                return m_numWavesToComplete;
            }
        }

        public OnWaveCompletedEvent OnWaveCompleted
        {
            get
            {
                return m_onWaveCompleted;
            }
        }
        #endregion

        #region Unity Lifecycle
        private void Awake()
        {
            m_onWaveCompleted = new OnWaveCompletedEvent();
        }

        private void Update()
        {
            if(m_isLoading)
            {
                return;
            }

            m_currentCondition.OnUpdated();
            if(m_currentCondition.IsSatisfied())
            {
                m_currentCondition.OnRemoved();

                SceneManager.UnloadSceneAsync(CurrentWave.Scene);

                // This must come after UnloadSceneAsync, which still needs the old CurrentWave.
                ++CurrentWaveIndex;
                bool isFinished = CurrentWaveIndex >= m_source.Waves.Count;
                if (isFinished)
                {
                    Message msg = new Message(GameEvents.GAME_OVER_SUCCESS);
                    Globals.EventDispatcher.DispatchEvent(msg);
                    enabled = false;
                }
                else
                {
                    StartCoroutine(LoadLevel());
                }
            }
        }
        #endregion

        #region Public Methods
        public void Initialize(FiniteWaveCollection source)
        {
            // On re-initialization, as when EndlessWaveManager switches collections, the running
            // wave's trigger is removed and its scene unloaded before m_source changes.
            if(m_source != null && m_currentCondition != null)
            {
                m_currentCondition.OnRemoved();
                SceneManager.UnloadSceneAsync(CurrentWave.Scene);
            }

            enabled = false;
            m_source = source;
            // Going through the property here never counts a completion, because 0 is never
            // greater than the old index.
            CurrentWaveIndex = 0;
            m_numWavesCompleted = 0;
            m_numWavesToComplete = 0;

            for(int i = 0; i < m_source.Waves.Count; ++i)
            {
                FiniteWave wave = m_source.Waves[i];
                // Only waves with other triggers count. For example, a TimedAsset wave, a
                // TrueAsset wave and one other wave give a total of 1.
                if (wave.Condition is TimedAsset || wave.Condition is TrueAsset)
                {
                    continue;
                }

                ++m_numWavesToComplete;
            }
        }

        public IEnumerator StartFirstWave()
        {
            yield return new WaitForSeconds(m_source.DelayBeforeStart);
            enabled = true;
            yield return LoadLevel();
        }
        #endregion

        #region Coroutines
        private IEnumerator LoadLevel()
        {
            m_isLoading = true;
            // Additive loading keeps the manager's own scene loaded alongside the wave scene.
            yield return SceneManager.LoadSceneAsync(CurrentWave.Scene, LoadSceneMode.Additive);
            m_isLoading = false;

            m_currentCondition = CurrentWave.Condition.Make();
            m_currentCondition.OnAdded();
        }
        #endregion
    }
}
