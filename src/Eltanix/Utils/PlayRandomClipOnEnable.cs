/*
 * Plays a random clip each time this component becomes enabled, both on first activation and on
 * every later reactivation. It uses the AudioSource on the same GameObject, which the attribute
 * requires.
 */
using UnityEngine;

namespace Eltanix.Utils
{
    [RequireComponent(typeof(AudioSource))]
    public class PlayRandomClipOnEnable : MonoBehaviour
    {
        /////////////////////
        /// Inspector Methods
        /////////////////////

        [Tooltip("One AudioClip will be randomly selected from this array.")]
        [SerializeField]
        private AudioClip[] m_audioClips = null;

        ////////////
        /// Variables
        ////////////

        private AudioSource m_audioSource = null;

        ///////////////////
        /// Unity Functions
        ///////////////////

        /// <summary>
        /// Awake this instance.
        /// </summary>
        void Awake()
        {
            // Awake runs before the first OnEnable, so the source is cached before the first clip
            // plays.
            m_audioSource = GetComponent<AudioSource>();
        }

        /// <summary>
        /// Raises the enable event.
        /// </summary>
        void OnEnable()
        {
            // An empty array skips playback instead of indexing out of range.
            if (m_audioClips.Length > 0) {
                // The maximum is exclusive, so 4 clips give an index of 0 to 3.
                int randomIndex = Random.Range(0, m_audioClips.Length);
                m_audioSource.clip = m_audioClips[randomIndex];
                m_audioSource.Play();
            }
        }
    }
}
