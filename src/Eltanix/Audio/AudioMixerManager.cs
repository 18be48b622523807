using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;

namespace Eltanix.Audio
{
    /// <summary>
    /// Class used to manage the game's central Audio Mixer
    /// </summary>
    public class AudioMixerManager : MonoBehaviour
    {
        #region Private Static Variables

        /// <summary>
        /// Singleton instance of this class
        /// </summary>
        private static AudioMixerManager s_instance;

        #endregion

        #region Serialized Variables

        /// <summary>
        /// The main AudioMixer inside the game
        /// </summary>
        [Tooltip("The main AudioMixer")]
        [SerializeField]
        private AudioMixer m_mainMixer = default;

        /// <summary>
        /// AudioMixerGroup used to play SFX
        /// </summary>
        [Tooltip("The AudioMixerGroup used to play SFX")]
        [SerializeField]
        private AudioMixerGroup m_sfxGroup = default;

        /// <summary>
        /// AudioMixerGroup used to play Music
        /// </summary>
        [Tooltip("The AudioMixerGroup used to play MUSIC")]
        [SerializeField]
        private AudioMixerGroup m_musicGroup = default;

        #endregion 

        #region Public Static Getters

        /// <summary>
        /// Singleton instance of the class.
        /// </summary>
        public static AudioMixerManager Instance
        {
            get
            {
                if (s_instance == null)
                {
                    // no instance in scene, so one must be created
                    GameObject gameObject = new GameObject("Audio Mixer Manager (Singleton)");
                    DontDestroyOnLoad(gameObject);
                    s_instance = gameObject.AddComponent<AudioMixerManager>();
                }
                return s_instance;
            }
        }

        #endregion

        #region Public Getters

        /// <summary>
        /// Getter for main AudioMixer
        /// </summary>
        public AudioMixer MainMixer
        {
            get { return m_mainMixer; }
        }

        /// <summary>
        /// Getter for SFX AudioMixerGroup
        /// </summary>
        public AudioMixerGroup SfxGroup
        {
            get { return m_sfxGroup; }
        }

        /// <summary>
        /// Getter for Music AudioMixerGroup
        /// </summary>
        public AudioMixerGroup MusicGroup
        {
            get { return m_musicGroup; }
        }

        #endregion 

        #region Unity Messages

        private void Awake()
        {
            // check for existing instance
            if (s_instance == null)
            {
                s_instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                // some extraneous audio mixer manager object already exists in this scene
                Destroy(this);
                return;
            }

            
        }

        #endregion 
    }
}
