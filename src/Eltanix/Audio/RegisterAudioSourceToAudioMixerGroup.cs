using UnityEngine;

namespace Eltanix.Audio
{
    /// <summary>
    /// Class that assigns an AudioSource to an AudioMixerGroup
    /// </summary>
    public class RegisterAudioSourceToAudioMixerGroup : MonoBehaviour
    {
        /// <summary>
        /// The AudioType indicating which AudioMixerGroup to use
        /// </summary>
        [Tooltip("Enum indicating which AudioMixerGroup to use")]
        [SerializeField]
        private AudioType m_audioType = default;

        /// <summary>
        /// The AudioSource to use for setting the AudioMixerGroup
        /// </summary>
        [Tooltip("The AudioSource whose outputAudioMixerGroup property will be modified")]
        [SerializeField]
        private AudioSource m_audioSource = default;

        private void OnEnable()
        {
            // set the group
            switch (m_audioType)
            {
                // MUSIC AudioType
                case AudioType.MUSIC:
                    {
                        m_audioSource.outputAudioMixerGroup = AudioMixerManager.Instance.MusicGroup;
                        break;
                    }
                // SFX AudioType
                case AudioType.SFX:
                    {
                        m_audioSource.outputAudioMixerGroup = AudioMixerManager.Instance.SfxGroup;
                        break;
                    }
            }
        }
    }
}
