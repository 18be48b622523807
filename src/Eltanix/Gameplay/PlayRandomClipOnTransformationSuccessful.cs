using Eltanix.Utils;
using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Plays a random AudioClip when a transformation is successful
    /// </summary>
    [RequireComponent(typeof(PlayRandomClip))]
    public class PlayRandomClipOnTransformationSuccessful : MonoBehaviour
    {
        #region Inspector Variables

        /// <summary>
        /// Reference to the AudioClips this script should randomly play from
        /// </summary>
        [Tooltip("An AudioClip will be randomly selected from this array")]
        [SerializeField]
        AudioClip[] m_clipsToPlay;

        /// <summary>
        /// The probability this AudioClip will play 
        /// </summary>
        [SerializeField]
        [Range(0f, 1f)]
        [Tooltip("The probability a random AudioClip will be played")]
        float m_probabilityClipWillPlay;

        #endregion
        #region Member Variables

        /// <summary>
        /// Reference to the PlayRandomClip component
        /// </summary>
        PlayRandomClip m_playRandomClip;

        #endregion
        #region Unity Event Functions

        /// <summary>
        /// Initializes this instance
        /// </summary>
        private void Awake()
        {
            m_playRandomClip = GetComponent<PlayRandomClip>();
        }

        /// <summary>
        /// Use this for initialization
        /// </summary>
        void Start()
        {
            // first, grab a reference to the Omnitrix itself so we can ask if the
            // transformation was successful
            var omnitrixObj = GameObject.FindGameObjectWithTag("MainCamera");
            if(omnitrixObj)
            {
                // we can check if the last transformation attempt was successful by asking
                // the Omnitrix component
                var omnitrix = omnitrixObj.GetComponent<Omnitrix>();
                if (omnitrix && omnitrix.WasLastTransformationSuccessful)
                {
                    // we now see if we have satisfied the requirements to play the AudioClip
                    var random = Random.Range(0f, 1f);
                    if (random <= m_probabilityClipWillPlay)
                    {
                        // now we can play a random clip
                        m_playRandomClip.PlayFromArray(m_clipsToPlay);
                    }
                }
            }
        }
        #endregion
    }

}
