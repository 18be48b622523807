/*
 * Provides a persistent singleton that loads a key-to-string table from a JSON TextAsset named
 * after the language under Resources/JSON. It answers string lookups and font and casing queries
 * for the current LanguagePref. On first run it takes the language from the device's system
 * language through CountryCodes and stores it. A successful load replaces the whole table and
 * marks every active LocalizedText dirty, so each fetches its strings again on its next Update. A
 * failed load returns false and leaves the previous table in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Localization
{
    /// <summary>
    /// Shape read by JsonUtility: an object holding an items array of key/value pairs, e.g.
    /// {"items":[{"key":"PLAY","value":"Jouer"}]}.
    /// </summary>
    [Serializable]
    public class LocalizationData
    {
        public LocalizationItem[] items;
    }

    [Serializable]
    public class LocalizationItem
    {
        public string key;
        public string value;
    }

    public class LocalizationManager : MonoBehaviour
    {
        public static LocalizationManager Instance { get; private set; }
        /// <summary>
        /// Language keys whose text is drawn with alternateFont. AlternateFontDisplayLanguages
        /// holds the native names that the string overload of UseAlternateFont checks.
        /// </summary>
        public static readonly string[] AlternateFontLanguages = { "ARABIC", "BULGARIAN", "GREEK", "RUSSIAN", "TURKISH" };
        public static readonly string[] AlternateFontDisplayLanguages = { "عربى", "български", "Ελληνικά", "русский", "Türkçe" };
        /// <summary>
        /// For these languages, LocalizedText skips upper-casing.
        /// </summary>
        public static readonly string[] SentenceCaseLanguages = { "ARABIC", "GREEK", "TURKISH", "POLISH", "NORWEGIAN", "ROMANIAN" };
        Dictionary<string, string> localizedText = new Dictionary<string, string>();


        private string missingTextString = "Localized text not found";

        public bool testing;
        public Font alternateFont;

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else if (Instance != this)
            {
                Destroy(gameObject); // There can be only one (1)LocalizationManager (per scene)
            }
            DontDestroyOnLoad(gameObject);

            if (PlayerPrefs.HasKey("LanguagePref"))
            {
                if (!LoadLocalizedText(PlayerPrefs.GetString("LanguagePref")))
                {
                    // Falls back to the first entry of Languages when the stored language has no
                    // JSON asset.
                    LoadLocalizedText(Ben10Strings.Languages[0]);
                }
            }
            else
            {
                var deviceRegion = GetDeviceRegion();
                // The device-derived name is stored before loading. It stays in PlayerPrefs even
                // if its asset is missing and the first language is loaded instead.
                PlayerPrefs.SetString("LanguagePref", deviceRegion);
                if (!LoadLocalizedText(deviceRegion))
                {
                    LoadLocalizedText(Ben10Strings.Languages[0]);
                }
            }
        }

        void Start()
        {
        }

        public bool LoadLocalizedText(string fileName)
        {
            Debug.LogFormat("LOCALIZATIONMANAGER || Loading {0} Content", fileName);

            bool success = false;

            if (testing)
            {
                // With testing on, FRENCH becomes FRENCH-TEST, so Resources/JSON/FRENCH-TEST is
                // loaded.
                fileName = string.Format("{0}-TEST", fileName);
            }

            var jsonFile = Resources.Load<TextAsset>("JSON/" + fileName);

            if (jsonFile != null)
            {
                // A new dictionary is created only after the asset is found, so a missing file
                // keeps the old strings. Duplicate keys in one file make Dictionary.Add throw
                // partway through the load.
                localizedText = new Dictionary<string, string>();
                string dataAsJson = jsonFile.text;
                LocalizationData loadedData = JsonUtility.FromJson<LocalizationData>(dataAsJson);

                for (int i = 0; i < loadedData.items.Length; i++)
                {
                    localizedText.Add(loadedData.items[i].key, loadedData.items[i].value);
                }

                success = true;
            }
            else
            {
                Debug.LogErrorFormat("JSON FILE MISSING FOR {0}", fileName);
                success = false;
                return success;
            }

            // The refresh is deferred to each LocalizedText's Update. FindObjectsOfType returns
            // only active objects; inactive ones refresh through their OnEnable.
            var locText = FindObjectsOfType<LocalizedText>();
            foreach (var item in locText)
            {
                item.isDirty = true;
            }

            Debug.LogFormat("LOCALIZATIONMANAGER || Loading success: {0}", success);

            return success;
        }

        /// <summary>
        /// An unknown key returns the placeholder message instead of null. With forceUppercase set,
        /// that placeholder is upper-cased too.
        /// </summary>
        public string GetLocalizedString(string key, bool forceUppercase = false)
        {
            string result = missingTextString;
            if (localizedText.ContainsKey(key))
            {
                result = localizedText[key];
            }
            else
            {
                Debug.LogErrorFormat("Asked for a non-existant key: {0}", key);
            }

            if (forceUppercase)
            {
                result = result.ToUpper();
            }
            return result;
        }

        public string GetDeviceRegion()
        {
            return Application.systemLanguage.ToCountryCode();
        }

        /// <summary>
        /// Reads LanguagePref at call time. LocalizedText calls this during Update, by which point
        /// ChangeLanguage has already stored the new value.
        /// </summary>
        public bool UseAlternateFont()
        {
            var useAlternate = false;

            foreach (var item in AlternateFontLanguages)
            {
                if (item == PlayerPrefs.GetString("LanguagePref"))
                {
                    useAlternate = true;
                }
            }
            return useAlternate;
        }

        /// <summary>
        /// Each native name is upper-cased before comparing, so the caller must pass an upper-cased
        /// display name for a match.
        /// </summary>
        public bool UseAlternateFont(string displayLanguage)
        {
            var useAlternate = false;

            foreach (var item in AlternateFontDisplayLanguages)
            {
                if (item.ToUpper() == displayLanguage)
                {
                    useAlternate = true;
                }
            }

            return useAlternate;
        }

        /// <summary>
        /// Same check as UseAlternateFont, applied to SentenceCaseLanguages.
        /// </summary>
        public bool UseSentenceCase()
        {
            var useSentenceCase = false;

            foreach (var item in SentenceCaseLanguages)
            {
                if (item == PlayerPrefs.GetString("LanguagePref"))
                {
                    useSentenceCase = true;
                }
            }

            return useSentenceCase;
        }
    }
}
