/*
 * Stores bools in PlayerPrefs as the ints 1 and 0.
 */
using UnityEngine;

namespace Eltanix.Utils
{
    public static class PlayerPreferencesExtension
    {
        public static bool GetBool(string key)
        {
            int val = PlayerPrefs.GetInt(key);
            // Any nonzero int reads as true. A missing key reads as 0, so it reads as false.
            return val != 0;
        }

        public static bool SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, (value) ? 1 : 0);
            return value;
        }

        /// <summary>
        /// Reads the value, flips it, writes it back and returns the new value.
        /// </summary>
        public static bool ToggleBool(string key)
        {
            bool value = !GetBool(key);
            SetBool(key, value);
            return value;
        }
    }
}
