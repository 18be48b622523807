/*
 * Trigger asks HockeyAppAndroid.CheckForUpdate to run an update check.
 */
using UnityEngine;

public class CheckForUpdate : MonoBehaviour
{
    public void Trigger()
    {
        HockeyAppAndroid.CheckForUpdate();
    }
}
