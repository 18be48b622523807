// Stand-in for the FreeWheel preroll-ad holder: no ad network here, so a requested ad counts as finished at once.
using UnityEngine;

public class FreeWheelController : MonoBehaviour
{
    public bool isAdComplete;
    public int StandInAdRequests;

    public void RequestPrerollAd()
    {
        StandInAdRequests++;
        isAdComplete = true;
    }
}
