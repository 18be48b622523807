using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Audio
{
    /// <summary>
    /// Class that handles setting the game's music volume given the preference setting
    /// </summary>
    public class SetMusicVolumeFromPreference : MonoBehaviour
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

        private void Start()
        {
            // play the setting once, then add a listener
            OnPreferenceChanged(Eltanix.Utils.Ben10Preferences.IsPreferenceEnabled(Eltanix.Utils.Preferences.MUSIC_ENABLED));
            Eltanix.Utils.Ben10Preferences.AddPreferenceChangedListener(Eltanix.Utils.Preferences.MUSIC_ENABLED, OnPreferenceChanged);
        }

        private void OnDestroy()
        {
            // remove preference changed listener
            Eltanix.Utils.Ben10Preferences.RemovePreferenceChangedListener(Eltanix.Utils.Preferences.MUSIC_ENABLED, OnPreferenceChanged);
        }

        /// <summary>
        /// Method called when the preference changes
        /// </summary>
        /// <param name="value">The value of the preference</param>
        private void OnPreferenceChanged(bool value)
        {
            // check if we have the audio mixer
            if (AudioMixerManager.Instance.MainMixer)
            {
                AudioMixerManager.Instance.MainMixer.SetFloat(MUSIC_VOLUME_PARAMETER, value ? MAX_VOLUME : MIN_VOLUME);
            }
        }
    }
}
