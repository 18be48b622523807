// Stand-in for the HockeyApp Android update checker: no update service here; checks are counted.
using UnityEngine;

public class HockeyAppAndroid : MonoBehaviour
{
    public static int StandInUpdateChecks;

    public static void CheckForUpdate() { StandInUpdateChecks++; }
}
