/*
 * Central string table. The constants are stored-preference keys. Languages holds the language
 * identifiers that are saved under LanguagePref and also used as localized resource names.
 * ViewLanguages holds a display name for each, with the same count and order.
 */
using UnityEngine;

public class Ben10Strings
{
    /// <summary>
    /// These values are the actual stored keys, so changing one leaves data saved under the old key
    /// unread. Some code also reads these keys as string literals, e.g. useDeviceFallbacks.
    /// </summary>
    public const string LanguagePref = "LanguagePref";
    public const string TotalScore = "totalScore";
    public const string CurrentCharacter = "currentCharacter";
    public const string MusicEnabled = "musicEnabled";
    public const string SfxEnabled = "sfxEnabled";
    public const string AugmentedRealityEnabled = "augmentedRealityEnabled";
    public const string UseDeviceFallbacks = "useDeviceFallbacks";
    public const string UseFreewheel = "useFreewheel";
    public const string PlayedAdSwitch = "playedAdSwitch";
    public const string ShooterCheatOverlay = "shooterCheatOverlay";
    public const string GyroDebug = "gyroDebug";
    public const string LastWaveCompleted = "lastWaveCompleted";

    /// <summary>
    /// Order matters: index 0 is the fallback when a language resource is missing, and index 3
    /// triggers right-to-left conversion of generated text.
    /// </summary>
    public static readonly string[] Languages = new string[]
    {
        "ENGLISH",
        "PORTUGUESE (BRAZIL)",
        "SPANISH (LATIN AMERICA)",
        "ARABIC",
        "BULGARIAN",
        "CZECH",
        "DANISH",
        "DUTCH",
        "FRENCH",
        "GERMAN",
        "GREEK",
        "HUNGARIAN",
        "ITALIAN",
        "NORWEGIAN",
        "POLISH",
        "PORTUGUESE",
        "ROMANIAN",
        "RUSSIAN",
        "SPANISH",
        "SWEDISH",
        "TURKISH"
    };

    public static readonly string[] ViewLanguages = new string[]
    {
        "English",
        "Português (BR)",
        "Español (LATAM)",
        "عربى",
        "Български",
        "Čeština",
        "Dansk",
        "Nederlands",
        "Français",
        "Deutsch",
        "Ελληνικά",
        "Magyar",
        "Italiano",
        "Norsk",
        "Polskie",
        "Português",
        "Română",
        "Pусский",
        "Español",
        "Svenska",
        "Türkçe"
    };
}
