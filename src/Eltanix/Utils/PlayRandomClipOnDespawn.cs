/*
 * When PoolBoss despawns the object, picks one clip from the array at random and plays it on the
 * assigned AudioSource. An empty array plays nothing.
 */
using UnityEngine;

namespace Eltanix.Utils
{
    /// <summary>
    /// Play random clip on despawn.
    /// </summary>
    public class PlayRandomClipOnDespawn : MonoBehaviour
    {
        /////////////////////
        /// Inspector Methods
        /////////////////////

        [Tooltip("An AudioClip will be randomly selected from this array")]
        [SerializeField]
        private AudioClip[] m_clipsToPlay = null;

        /// <summary>
        /// This is an inspector reference, so the source can be on any object.
        /// </summary>
        [SerializeField]
        [Tooltip("The AudioSource that will be used to play the AudioClip")]
        private AudioSource m_audioSource = null;

        ///////////////////
        /// Unity Functions
        ///////////////////

        /// <summary>
        /// Raises the despawned event.
        /// </summary>
        void OnDespawned()
        {
            if (m_clipsToPlay.Length > 0) {
                // The int overload of Random.Range excludes its maximum, so 3 clips give an index
                // of 0, 1 or 2.
                int randomIndex = Random.Range(0, m_clipsToPlay.Length);
                m_audioSource.clip = m_clipsToPlay[randomIndex];
                m_audioSource.Play();
            }
        }
    }
}
