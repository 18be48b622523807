/*
 * Fills a UI Dropdown with display names and preselects the entry whose stored language matches
 * the LanguagePref player preference. When the selection changes, it loads that language, saves it
 * and refreshes dependent UI. Awake sets the dropdown value before Start subscribes to
 * onValueChanged, so the initial selection never triggers ChangeLanguage. The dropdown index is
 * used for both ViewLanguages and Languages, so the two arrays must list the same languages in the
 * same order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PKit;
using Renneren.Eltanix;

namespace Localization
{
    public class LanguageSelection : MonoBehaviour
    {
        Dropdown dropdownComponent;
        List<DropdownElementLocalizer> dropdownOptions;
        public DropdownElementLocalizer caption;

        public SettingsManager settingsManager;

        void Awake()
        {
            dropdownComponent = GetComponent<Dropdown>();
            dropdownComponent.ClearOptions();

            List<string> languageOptions = new List<string>(Ben10Strings.ViewLanguages);
            dropdownComponent.AddOptions(languageOptions);

            var defaultSelection = 0;

            // Keeps the last match. If the stored preference matches nothing, or is unset, index 0
            // stays selected.
            for (int i = 0; i < Ben10Strings.Languages.Length; i++)
            {
                if (PlayerPrefs.GetString("LanguagePref") == Ben10Strings.Languages[i])
                {
                    defaultSelection = i;
                }
            }

            dropdownComponent.value = defaultSelection;
            dropdownOptions = new List<DropdownElementLocalizer>(GetComponentsInChildren<DropdownElementLocalizer>());
        }

        void Start()
        {
            dropdownComponent.onValueChanged.AddListener(ChangeLanguage);
        }

        void ChangeLanguage(int selection)
        {
            // Reads the dropdown's current value instead of the selection argument; both hold the
            // same index when this runs as the change listener.
            var selectedLanguage = Ben10Strings.Languages[dropdownComponent.value];

            LocalizationManager.Instance.LoadLocalizedText(selectedLanguage);
            PlayerPrefs.SetString("LanguagePref", selectedLanguage);
            caption.isDirty = true;

            if (settingsManager != null)
            {
                //to load localized strings in settings after user change the option.
                settingsManager.OnSettingsButton();
            }

            if (UIManager.instance != null)
            {
                // Passes false only when ARABIC is the stored language, and true for every other
                // language.
                UIManager.instance.ConfigureSettingsLayout(PlayerPrefs.GetString("LanguagePref") != "ARABIC");
            }
        }
    }
}
