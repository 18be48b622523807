using System.Collections;
using UnityEngine;

namespace Eltanix.Utils
{
    public class ForceOrientationToLandscape : MonoBehaviour
    {
        IEnumerator Start()
        {
            // If the game is in a portrait layout, switch to landscape
            bool wasPortrait = Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown;
            if (wasPortrait)
            {
                // Force a landscape orientation before allowing auto rotation
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }

            // Wait a frame
            yield return null;

            // Allow landscape left / right orientatations
            Screen.orientation = ScreenOrientation.AutoRotation;
        }
    }
}
