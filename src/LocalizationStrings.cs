/// <summary>
/// Fixed English interface texts, language names and character names, held as C# constants. A const
/// value is copied into each caller when it is built, so changing a value means rebuilding those
/// callers, and renaming a field breaks every caller that uses it by name. Each value keeps its own
/// casing, so the prompts stay in capitals while the labels use Title Case.
/// </summary>
public static class LocalizationStrings
{
    /// <summary>
    /// Wave, Failed and Complete exist on their own and again joined as WaveComplete and
    /// WaveFailed, so a screen can use either the split or the joined form.
    /// </summary>
    public const string Wave = "Wave";
    public const string Failed = "Failed";
    public const string Complete = "Complete";
    public const string WaveComplete = "Wave Complete";
    public const string WaveFailed = "Wave Failed";

    public const string EnemiesDestroyed = "Enemies Destroyed";
    public const string DamageTaken = "Damage Taken";
    public const string TimeTaken = "Time Taken";
    public const string Score = "Score";

    public const string TapToDestroyEnemies = "Tap to attack, hold for special attack";

    public const string Pause = "Pause";
    public const string Music = "Music";

    public const string UsePower = "Use Power";

    public const string MoveDeviceToLocateEnemies = "Move Device To Locate Enemies";
    public const string DragToLocateEnemies = "Drag To Locate Enemies";
    public const string CompleteWavesToUnlockBen10Aliens = "Complete Waves To Unlock Eltanix Aliens";

    public const string Language = "Language";
    public const string Version = "Version";

    public const string AlienExperience = "Alien Experience";
    public const string Transform = "Transform";

    public const string Download = "Download";
    public const string PlayGame = "Play Game";
    public const string SelectAnAlien = "Select An Alien";
    public const string UsingArrows = "Using Arrows";
    public const string RotateYourDevice = "Rotate Your Device";

    public const string Settings = "Settings";
    public const string ReturnHome = "Return Home";
    public const string On = "On";
    public const string Off = "Off";

    public const string Diamondhead = "Diamondhead";
    public const string Heatblast = "Heatblast";
    public const string Stinkfly = "Stinkfly";
    /// <summary>
    /// The field is FourArms but its text spells Fourarms with a lower-case a; code refers to the
    /// field, and players see the text.
    /// </summary>
    public const string FourArms = "Fourarms";

    public const string AR = "AR";
    public const string SFX = "SFX";

    public const string ReadyToPlay = "Ready To Play?";
    public const string PrivacyPolicy = "Privacy Policy";
    /// <summary>
    /// PrivacyPolicy and PrivacyTerms are separate texts; the second joins privacy and terms with a
    /// slash.
    /// </summary>
    public const string PrivacyTerms = "Privacy / Terms";
    public const string SavedToPhotoGallery = "Saved To Photo Gallery";

    /// <summary>
    /// These four texts are all capitals, unlike the Title Case labels above.
    /// </summary>
    public const string AreYouAnAdult = "ARE YOU AN ADULT?";
    public const string YouAreLeavingThisApplicationForAThirdPartySite = "YOU ARE LEAVING THIS APPLICATION FOR A THIRD PARTY SITE.";
    public const string Yes = "YES";
    public const string No = "NO";

    public const string RecordingInstructions = "RecordingInstructions";
    /// <summary>
    /// PermissionsWarning_0 is the sentence that introduces PermissionsWarning_1, the list of
    /// access kinds, and PermissionsButton is the reply to both.
    /// </summary>
    public const string PermissionsWarning_0 = "To play this game, we'll need access to the following:";
    public const string PermissionsWarning_1 = "Camera/Microphone/Photos";
    public const string PermissionsButton = "Yes!";

    public const string Accept = "Accept";
    public const string Agreement = "Agreement";
    public const string TermsHeader = "By using this game you agree to our Terms of Use and Privacy Policy";
    public const string TermsOfUse = "Terms of Use";

    /// <summary>
    /// Language names are upper-case English. Portuguese and Spanish each appear twice, split by
    /// region, so 19 entries cover 17 languages.
    /// </summary>
    public const string LANG_ENGLISH = "ENGLISH";
    public const string LANG_ARABIC = "ARABIC";
    public const string LANG_CZECH = "CZECH";
    public const string LANG_DANISH = "DANISH";
    public const string LANG_DUTCH = "DUTCH";
    public const string LANG_FRENCH = "FRENCH";
    public const string LANG_GERMAN = "GERMAN";
    public const string LANG_HUNGARIAN = "HUNGARIAN";
    public const string LANG_ITALIAN = "ITALIAN";
    public const string LANG_NORWEGIAN = "NORWEGIAN";
    public const string LANG_POLISH = "POLISH";
    public const string LANG_PORTUGUESE_BRAZIL = "PORTUGUESE (BRAZIL)";
    public const string LANG_PORTUGUESE_PORTUGAL = "PORTUGUESE (PORTUGAL)";
    public const string LANG_ROMANIAN = "ROMANIAN";
    public const string LANG_RUSSIAN = "RUSSIAN";
    public const string LANG_SPANISH_LATAM = "SPANISH (LATIN AMERICA)";
    public const string LANG_SPANISH_SPAIN = "SPANISH (SPAIN)";
    public const string LANG_SWEDISH = "SWEDISH";
    public const string LANG_TURKISH = "TURKISH";
}
