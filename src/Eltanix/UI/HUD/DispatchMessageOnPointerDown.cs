using UnityEngine;
using UnityEngine.EventSystems;

using Eltanix.Events;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Dispatch message on pointer down.
    /// </summary>
    public class DispatchMessageOnPointerDown : MonoBehaviour, IPointerDownHandler
    {
        ////////////////////
        /// Inspector Fields
        ////////////////////

        /// <summary>
        /// The GameEvents that will be dispatched.
        /// </summary>
        [SerializeField]
        [Tooltip("The GameEvent that will be dispatched on pointer down")]
        private GameEvents m_gameEventToDispatch;

        /////////////////
        /// Event Methods
        /////////////////

        /// <summary>
        /// Raises the pointer down event.
        /// </summary>
        /// <param name="data">Data.</param>
        public void OnPointerDown(PointerEventData data)
        {
            Message msg = new Message(m_gameEventToDispatch);

            Globals.EventDispatcher.DispatchEvent(msg);
        }
    }
}
