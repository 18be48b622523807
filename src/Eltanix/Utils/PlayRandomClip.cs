using UnityEngine;

namespace Eltanix.Utils
{
    /// <summary>
    /// Play random clip.
    /// </summary>
    public class PlayRandomClip : MonoBehaviour
    {
        ////////////////////
        /// Inspector Fields
        ////////////////////

        [Tooltip("An AudioClip will be randomly selected from this array")]
        [SerializeField]
        private AudioClip[] m_clipsToPlay = null;

        [SerializeField]
        [Tooltip("The AudioSource that will be used to play the random clip")]
        private AudioSource m_audioSource = null;

        //////////////////
        /// Public Methods
        //////////////////

        /// <summary>
        /// Play this instance.
        /// </summary>
        public void Play()
        {
            PlayFromArray(m_clipsToPlay);
        }

        /// <summary>
        /// Plays from array.
        /// </summary>
        /// <param name="clipsToPlay">Clips to play.</param>
        public void PlayFromArray(AudioClip[] clipsToPlay)
        {
            if (clipsToPlay.Length > 0) {
                int randomIndex = Random.Range(0, clipsToPlay.Length);
                m_audioSource.clip = clipsToPlay[randomIndex];
                m_audioSource.Play();
            }
        }
    }
}
