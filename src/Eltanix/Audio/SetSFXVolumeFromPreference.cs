using UnityEngine;

namespace Eltanix.Audio
{
    /// <summary>
    /// Class that handles setting the game's SFX volume given the preference setting
    /// </summary>
    public class SetSFXVolumeFromPreference : MonoBehaviour
    {
        /// <summary>
        /// The name of the sfx volume parameter
        /// </summary>
        private const string SFX_VOLUME_PARAMETER = "SFX_VOLUME";

        /// <summary>
        /// Min/Max volume levels
        /// </summary>
        private const float MIN_VOLUME = -80f;
        private const float MAX_VOLUME = 0f;

        private void Start()
        {
            // play the setting once, then add a listener
            OnPreferenceChanged(Eltanix.Utils.Ben10Preferences.IsPreferenceEnabled(Eltanix.Utils.Preferences.SFX_ENABLED));
            Eltanix.Utils.Ben10Preferences.AddPreferenceChangedListener(Eltanix.Utils.Preferences.SFX_ENABLED, OnPreferenceChanged);
        }

        private void OnDestroy()
        {
            // remove preference changed listener
            Eltanix.Utils.Ben10Preferences.RemovePreferenceChangedListener(Eltanix.Utils.Preferences.SFX_ENABLED, OnPreferenceChanged);
        }

        /// <summary>
        /// Method called when the preference changes
        /// </summary>
        /// <param name="value">Boolean preference value</param>
        private void OnPreferenceChanged(bool value)
        {
            // check if we have the audio mixer
            if (AudioMixerManager.Instance.MainMixer)
            {
                AudioMixerManager.Instance.MainMixer.SetFloat(SFX_VOLUME_PARAMETER, value ? MAX_VOLUME : MIN_VOLUME);
            }
        }
    }
}
