using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Utils
{
    /// <summary>
    /// Class to facilitate configuring in-game settings via PlayerPrefs.
    /// </summary>
    public static class Ben10Preferences
    {
        /// <summary>
        /// Stored as an int
        /// </summary>
        private const string AR_ENABLED = "AR_ENABLED";

        /// <summary>
        /// Stored as an int
        /// </summary>
        private const string AUTO_ATTACK_ENABLED = "AUTO_ATTACK_ENABLED";

        /// <summary>
        /// Stored as an int
        /// </summary>
        private const string MUSIC_ENABLED = "MUSIC_ENABLED";

        /// <summary>
        /// Stored as an int
        /// </summary>
        private const string SFX_ENABLED = "SFX_ENABLED";

        //////////////////
        // Private Fields
        //////////////////

        /// <summary>
        /// Dispatches an event when preferences change.
        /// </summary>
        private static PreferenceChangedEvent s_onAREnabled = new PreferenceChangedEvent();

        /// <summary>
        /// Dispatches an event when preferences change.
        /// </summary>
        private static PreferenceChangedEvent s_onAutoAttackEnabled = new PreferenceChangedEvent();

        /// <summary>
        /// Dispatches an event when preferences change.
        /// </summary>
        private static PreferenceChangedEvent s_onMusicEnabled = new PreferenceChangedEvent();

        /// <summary>
        /// Dispatches an event when preferences change.
        /// </summary>
        private static PreferenceChangedEvent s_onSFXEnabled = new PreferenceChangedEvent();

        ////////////////////
        // Private Properties
        ////////////////////

        /// <summary>
        /// Is the Auto Attack preference enabled?
        /// </summary>
        /// <value><c>true</c> if auto attack enabled; otherwise, <c>false</c>.</value>
        private static bool AutoAttackEnabled
        {
            get
            {
                if (!PlayerPrefs.HasKey(AUTO_ATTACK_ENABLED))
                {
                    // Default
                    PlayerPreferencesExtension.SetBool(AUTO_ATTACK_ENABLED, false);
                }
                return PlayerPreferencesExtension.GetBool(AUTO_ATTACK_ENABLED);
            }
            set
            {
                PlayerPreferencesExtension.SetBool(AUTO_ATTACK_ENABLED, value);
                s_onAutoAttackEnabled.Invoke(value);
            }
        }

        /// <summary>
        /// Is the AR feature enabled?
        /// </summary>
        /// <value><c>true</c> if AR enabled; otherwise, <c>false</c>.</value>
        private static bool AREnabled
        {
            get
            {
                if (!PlayerPrefs.HasKey(AR_ENABLED))
                {
                    // Default
                    PlayerPreferencesExtension.SetBool(AR_ENABLED, true);
                }
                return PlayerPreferencesExtension.GetBool(AR_ENABLED);
            }
            set
            {
                PlayerPreferencesExtension.SetBool(AR_ENABLED, value);
                s_onAREnabled.Invoke(value);
            }
        }

        /// <summary>
        /// Is the Music Preference enabled?
        /// </summary>
        /// <value><c>true</c> if music enabled; otherwise, <c>false</c>.</value>
        private static bool MusicEnabled
        {
            get
            {
                if (!PlayerPrefs.HasKey(MUSIC_ENABLED))
                {
                    // Default
                    PlayerPreferencesExtension.SetBool(MUSIC_ENABLED, true);
                }
                return PlayerPreferencesExtension.GetBool(MUSIC_ENABLED);
            }
            set
            {
                PlayerPreferencesExtension.SetBool(MUSIC_ENABLED, value);
                s_onMusicEnabled.Invoke(value);
            }
        }

        /// <summary>
        /// Is the audio effect preference enabled?
        /// </summary>
        /// <value><c>true</c> if SFX enabled; otherwise, <c>false</c>.</value>
        private static bool SFXEnabled
        {
            get
            {
                if (!PlayerPrefs.HasKey(SFX_ENABLED))
                {
                    // Default
                    PlayerPreferencesExtension.SetBool(SFX_ENABLED, true);
                }
                return PlayerPreferencesExtension.GetBool(SFX_ENABLED);
            }
            set
            {
                PlayerPreferencesExtension.SetBool(SFX_ENABLED, value);
                s_onSFXEnabled.Invoke(value);
            }
        }

        //////////////////
        // Public Methods
        //////////////////

        /// <summary>
        /// Adds a listener to be notified when a particular preference has been changed.
        /// </summary>
        /// <param name="preference">Preference.</param>
        /// <param name="listener">Listener.</param>
        public static void AddPreferenceChangedListener(Preferences preference, UnityAction<bool> listener)
        {
            switch (preference)
            {
                case Preferences.AUTO_ATTACK_ENABLED:
                    s_onAutoAttackEnabled.AddListener(listener);
                    break;
                
                case Preferences.AR_ENABLED:
                    s_onAREnabled.AddListener(listener);
                    break;
                
                case Preferences.MUSIC_ENABLED:
                    s_onMusicEnabled.AddListener(listener);
                    break;
                
                case Preferences.SFX_ENABLED:
                    s_onSFXEnabled.AddListener(listener);
                    break;
            }
        }

        /// <summary>
        /// Removes a listener from the event.
        /// </summary>
        /// <param name="preference">Preference.</param>
        /// <param name="listener">Listener.</param>
        public static void RemovePreferenceChangedListener(Preferences preference, UnityAction<bool> listener)
        {
            switch (preference)
            {
                case Preferences.AUTO_ATTACK_ENABLED:
                    s_onAutoAttackEnabled.RemoveListener(listener);
                    break;
                
                case Preferences.AR_ENABLED:
                    s_onAREnabled.RemoveListener(listener);
                    break;
                
                case Preferences.MUSIC_ENABLED:
                    s_onMusicEnabled.RemoveListener(listener);
                    break;
                
                case Preferences.SFX_ENABLED:
                    s_onSFXEnabled.RemoveListener(listener);
                    break;
            }
        }

        /// <summary>
        /// Determines whether a particular preference is enabled.
        /// </summary>
        /// <returns><c>true</c> if preference is enabled; otherwise, <c>false</c>.</returns>
        /// <param name="preference">Preference.</param>
        public static bool IsPreferenceEnabled(Preferences preference)
        {
            switch (preference)
            {
                case Preferences.AUTO_ATTACK_ENABLED:
                    return AutoAttackEnabled;
                
                case Preferences.AR_ENABLED:
                    return AREnabled;
                
                case Preferences.MUSIC_ENABLED:
                    return MusicEnabled;
                
                case Preferences.SFX_ENABLED:
                    return SFXEnabled;
                
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sets the preference enabled.
        /// </summary>
        /// <param name="preference">Preference.</param>
        /// <param name="value">If set to <c>true</c> value.</param>
        public static void SetPreferenceEnabled(Preferences preference, bool value)
        {
            switch (preference)
            {
                case Preferences.AUTO_ATTACK_ENABLED:
                    AutoAttackEnabled = value;
                    break;
                
                case Preferences.AR_ENABLED:
                    AREnabled = value;
                    break;
                
                case Preferences.MUSIC_ENABLED:
                    MusicEnabled = value;
                    break;
                
                case Preferences.SFX_ENABLED:
                    SFXEnabled = value;
                    break;
            }
        }

        /// <summary>
        /// Toggles the specified preference.
        /// </summary>
        /// <param name="preference">Preference.</param>
        public static void TogglePreferenceEnabled(Preferences preference)
        {
            switch (preference)
            {
                case Preferences.AUTO_ATTACK_ENABLED:
                    AutoAttackEnabled = !AutoAttackEnabled;
                    break;
                
                case Preferences.AR_ENABLED:
                    AREnabled = !AREnabled;
                    break;
                
                case Preferences.MUSIC_ENABLED:
                    MusicEnabled = !MusicEnabled;
                    break;
                
                case Preferences.SFX_ENABLED:
                    SFXEnabled = !SFXEnabled;
                    break;
            }
        }

        //////////////
        // Subclasses
        //////////////

        /// <summary>
        /// A UnityEvent that passes a bool value.
        /// </summary>
        private class PreferenceChangedEvent : UnityEvent <bool> { }
    }
}
