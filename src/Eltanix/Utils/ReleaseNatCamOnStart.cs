using UnityEngine;
using NatCamU.Core;

namespace Eltanix.Utils
{
    public class ReleaseNatCamOnStart : MonoBehaviour 
    {
        ///////////////////
        /// Unity Functions
        ///////////////////

        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start()
        {
            NatCam.Release();
        }
    }
}
