/*
 * Keeps a UI Text in step with the loaded language. The component is flagged dirty on Start, on
 * enable and by LocalizationManager after each load. The next Update then swaps in the localized
 * string, picks casing and font from the manager, and runs the RTL converter when the language is
 * ARABIC. The key defaults to the Text's authored content on the first load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Localization
{
    [RequireComponent(typeof(RTLConverter))]
    public class LocalizedText : MonoBehaviour
    {
        [HideInInspector]
        public string key;

        public bool isDynamic;
        public bool forceUppercase = true;

        Text text;
        RTLConverter rtlConverter;
        [HideInInspector]
        public bool isDirty;

        Font defaultFontCache;

        void Awake()
        {
            text = GetComponent<Text>();
            rtlConverter = GetComponent<RTLConverter>();
            //caching the default font coz the default font could have been modified in the previous frame by load localized text. 
            defaultFontCache = text.font;
        }

        void Start()
        {
            isDirty = true;
        }

        void OnEnable()
        {
            isDirty = true;
        }

        void LoadText()
        {
            // Only the first load copies the authored text into key. Later loads reuse that key,
            // because text.text then holds a translation.
            if (key == string.Empty)
            {
                // tack the text originally assigned to the text component.
                key = text.text;
            }
            var languagePrefs = PlayerPrefs.GetString("LanguagePref");

            // forceUppercase is recomputed on every load from the current language, e.g. GREEK
            // gives mixed case and FRENCH gives upper case.
            if (LocalizationManager.Instance.UseSentenceCase())
            {
                forceUppercase = false;
            }
            else
            {
                forceUppercase = true;
            }


            text.text = LocalizationManager.Instance.GetLocalizedString(key, forceUppercase);
            isDirty = false;

            // Switches back to the font cached in Awake when the new language does not need the
            // alternate one.
            if (LocalizationManager.Instance.UseAlternateFont())
            {
                text.font = LocalizationManager.Instance.alternateFont;
            }
            else
            {
                text.font = defaultFontCache;
            }

            if (PlayerPrefs.GetString("LanguagePref") == "ARABIC")
            {
                rtlConverter.Convert();
            }

            // Asks the current font to add the new string's glyphs to its texture and then
            // notifies the Text. This lets characters from a newly assigned font render.
            ResetText(false);
        }

        public void ResetText(bool deleteFontCharacterInfo = false)
        {
            if (text)
            {
                if (deleteFontCharacterInfo)
                {
                    // Clearing characterInfo discards the font's existing glyph table before the
                    // characters are requested again.
                    text.font.characterInfo = null;
                }
                text.font.RequestCharactersInTexture(text.text, text.fontSize, text.fontStyle);
                text.FontTextureChanged();
            }
        }

        public void ForceRTLUpdate()
        {
            rtlConverter.Convert();
        }


        void Update()
        {
            if (isDirty)
            {
                LoadText();
            }
        }
    }
}
