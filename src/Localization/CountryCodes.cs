/*
 * Maps Unity SystemLanguage values to the upper-case language names used as language keys
 * elsewhere. Any language not in the table falls back to the value stored for Unknown.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Localization
{
    public static class CountryCodes
    {
        /// <summary>
        /// Unknown maps to ENGLISH, and ToCountryCode relies on that entry as its fallback.
        /// Removing it would make the fallback indexer throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<SystemLanguage, string> COUNTRY_CODES = new Dictionary<SystemLanguage, string>()
    {
        {SystemLanguage.English, "ENGLISH"},
        {SystemLanguage.Arabic, "ARABIC"},
        {SystemLanguage.Bulgarian, "BULGARIAN"},
        {SystemLanguage.Czech, "CZECH"},
        {SystemLanguage.Danish, "DANISH"},
        {SystemLanguage.Dutch, "DUTCH"},
        {SystemLanguage.French, "FRENCH"},
        {SystemLanguage.German, "GERMAN"},
        {SystemLanguage.Greek, "GREEK"},
        {SystemLanguage.Hungarian, "HUNGARIAN"},
        {SystemLanguage.Italian, "ITALIAN"},
        {SystemLanguage.Norwegian, "NORWEGIAN"},
        {SystemLanguage.Polish, "POLISH"},
        {SystemLanguage.Portuguese, "PORTUGUESE"},
        {SystemLanguage.Romanian, "ROMANIAN"},
        {SystemLanguage.Russian, "RUSSIAN"},
        {SystemLanguage.Spanish, "SPANISH"},
        {SystemLanguage.Swedish, "SWEDISH"},
        {SystemLanguage.Turkish, "TURKISH"},
        {SystemLanguage.Unknown, "ENGLISH"}
    };
        /// <summary>
        /// Extension method, so callers write language.ToCountryCode(). For example,
        /// SystemLanguage.Japanese is not in the table and returns ENGLISH.
        /// </summary>
        public static string ToCountryCode(this SystemLanguage language)
        {
            string ccode;
            if (COUNTRY_CODES.TryGetValue(language, out ccode))
                return ccode;
            return COUNTRY_CODES[SystemLanguage.Unknown];
        }
    }
}
