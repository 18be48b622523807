using UnityEngine;
using UnityEngine.UI;

namespace Renneren.Eltanix
{
    // Shows the preview image while enabled and hides it while disabled.
    public class VideoPreview : MonoBehaviour
    {
        public RawImage preview;

        void OnEnable()
        {
            if (preview) preview.enabled = true;
        }

        void OnDisable()
        {
            if (preview) preview.enabled = false;
        }
    }
}
