/*
 * Whenever this object is enabled, registers it with the EnemyTracker on the object tagged
 * WaveManager, if both exist.
 */
using UnityEngine;

namespace Eltanix.Waves
{
    public class RegisterWithEnemyTracker : MonoBehaviour
    {
        #region Unity Lifecycle
        private void OnEnable()
        {
            // The tracker is looked up on every enable rather than cached.
            GameObject tracker = GameObject.FindGameObjectWithTag("WaveManager");
            if (tracker)
            {
                EnemyTracker enemyTracker = tracker.GetComponent<EnemyTracker>();
                if (enemyTracker)
                {
                    enemyTracker.Register(gameObject);
                }
            }
        }
        #endregion
    }
}
