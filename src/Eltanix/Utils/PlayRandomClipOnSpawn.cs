/*
 * Plays a random clip each time PoolBoss spawns this object, including reuses from the pool. An
 * empty clip array plays nothing.
 */
using UnityEngine;

namespace Eltanix.Utils
{
    /// <summary>
    /// Play random clip on spawn.
    /// </summary>
    public class PlayRandomClipOnSpawn : MonoBehaviour
    {
        /////////////////////
        /// Inspector Methods
        /////////////////////

        [Tooltip("An AudioClip will be randomly selected from this array")]
        [SerializeField]
        private AudioClip[] m_clipsToPlay = null;

        /// <summary>
        /// Unlike the on-enable variant, the source is assigned in the inspector, not fetched from
        /// this object.
        /// </summary>
        [Tooltip("The AudioSource that will be used to play the AudioClip")]
        [SerializeField]
        private AudioSource m_audioSource = null;

        ///////////////////
        /// Unity Functions
        ///////////////////

        /// <summary>
        /// Raises the spawned event.
        /// </summary>
        void OnSpawned()
        {
            if (m_clipsToPlay.Length > 0) {
                // The maximum is exclusive, so 2 clips give an index of 0 or 1.
                int randomIndex = Random.Range(0, m_clipsToPlay.Length);
                m_audioSource.clip = m_clipsToPlay[randomIndex];
                m_audioSource.Play();
            }
        }
    }
}
