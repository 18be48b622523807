/// <summary>
/// Holds constant display labels: a localization category name and option names for language, XP,
/// calibration, input and test-scene settings.
/// </summary>
public class SROptionProperties
{

    public const string CatLocalization = "Localization";
    public const string LanguagePref = "Language Pref";
    public const string TotalXP = "Total XP Earned";
    public const string calibrationUI = "Calibration UI";
    public const string useFallbackInput = "Use Fallback Input";
    public const string LoadTestScene = "Load Test Scene";
}
