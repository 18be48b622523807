using UnityEngine;
using UnityEngine.UI;

using NatCamU.Core;

namespace Eltanix.Utils
{
    [RequireComponent(typeof(Selectable))]
    public class SetInteractableIfCameraPresent : MonoBehaviour
    {
        /////////////
        /// Variables
        /////////////

        private Selectable m_selectable = null;

        ///////////////////
        /// Unity Functions
        ///////////////////

        /// <summary>
        /// Raises the awake event.
        /// </summary>
        void Awake()
        {
            m_selectable = this.GetComponent<Selectable>();
        }

        /// <summary>
        /// Raises the enable event.
        /// </summary>
        void OnEnable()
        {
            m_selectable.interactable = (NatCam.Camera != null);
        }
    }
}
