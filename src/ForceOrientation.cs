/*
 * Forces the screen orientation, either straight to landscape-left or by toggling between portrait
 * and landscape-left.
 */
using System.Collections;

using UnityEngine;
using DG.Tweening;

public class ForceOrientation : MonoBehaviour
{
    public void ForceLandscapeLeft()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    private IEnumerator ForceAndFixLandscape()
    {
        var prev = ScreenOrientation.Portrait;
        // Three flips starting from Portrait go landscape-left, portrait, landscape-left, so the
        // screen ends in landscape-left.
        for (int i = 0; i < 3; i++)
        {
            Screen.orientation = (prev == ScreenOrientation.Portrait)
                               ? ScreenOrientation.LandscapeLeft
                               : ScreenOrientation.Portrait;

            // Records the orientation only after the screen reports the change, so each toggle
            // starts from the applied state.
            yield return new WaitWhile(() => prev == Screen.orientation);

            prev = Screen.orientation;
            yield return new WaitForSeconds(0.5f);
        }
    }
}
