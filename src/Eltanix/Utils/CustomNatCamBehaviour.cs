using UnityEngine;

namespace Eltanix.Utils
{
    /// <summary>
    /// Custom natCam behaviour.
    /// </summary>
    public class CustomNatCamBehaviour : NatCamU.Core.NatCamBehaviour
    {
        ///////////////////
        /// Unity Functions
        ///////////////////

        /// <summary>
        /// Start this instance.
        /// </summary>
        public override void Start()
        {
            base.Start();

            if (!NatCamU.Core.NatCam.Camera)
            {
                // no camera could be set up, likely no camera or missing permissions
                Ben10Preferences.SetPreferenceEnabled(Preferences.AR_ENABLED, false);
            }
        }
    }
}
