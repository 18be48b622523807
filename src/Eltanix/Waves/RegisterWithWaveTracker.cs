/*
 * Whenever this object is enabled, registers it with the EnemiesInWaveTracker on the object tagged
 * WaveManager, so it counts toward the wave.
 */
using UnityEngine;

namespace Eltanix.Waves
{
    public class RegisterWithWaveTracker : MonoBehaviour
    {
        #region Unity Lifecycle
        private void OnEnable()
        {
            // If the tagged object or the tracker is missing, the enemy simply goes uncounted.
            GameObject tracker = GameObject.FindGameObjectWithTag("WaveManager");
            if (tracker)
            {
                EnemiesInWaveTracker waveTracker = tracker.GetComponent<EnemiesInWaveTracker>();
                if (waveTracker)
                {
                    waveTracker.Register(gameObject);
                }
            }
        }
        #endregion
    }
}
