using UnityEngine;

namespace Eltanix.Audio
{
    /// <summary>
    /// Class that mutes music for scenes that are not supposed to have any
    /// </summary>
    public class MuteMusicInScene : MonoBehaviour
    {
        /// <summary>
        /// The name of the music volume parameter
        /// </summary>
        private const string MUSIC_VOLUME_PARAMETER = "MUSIC_VOLUME";

        /// <summary>
        /// Min/Max volume levels
        /// </summary>
        private const float MIN_VOLUME = -80f;
        private const float MAX_VOLUME = 0f;

        // Start is called before the first frame update
        private void Start()
        {
            // mute music
            if (AudioMixerManager.Instance.MainMixer)
            {
                AudioMixerManager.Instance.MainMixer.SetFloat(MUSIC_VOLUME_PARAMETER, MIN_VOLUME);
            }
        }

        private void OnDestroy()
        {
            // get the setting from preference that we should set our music volume to
            float volumeToSet = Eltanix.Utils.Ben10Preferences.IsPreferenceEnabled(Eltanix.Utils.Preferences.MUSIC_ENABLED) ? MAX_VOLUME : MIN_VOLUME;

            // unmute music
            if (AudioMixerManager.Instance.MainMixer)
            {
                AudioMixerManager.Instance.MainMixer.SetFloat(MUSIC_VOLUME_PARAMETER, volumeToSet);
            }
        }
    }
}
