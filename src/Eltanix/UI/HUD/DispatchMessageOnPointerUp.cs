using UnityEngine;
using UnityEngine.EventSystems;

using Eltanix.Events;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Dispatch message on pointer up.
    /// </summary>
    public class DispatchMessageOnPointerUp : MonoBehaviour, IPointerUpHandler
    {
        ////////////////////
        /// Inspector Fields
        ////////////////////

        /// <summary>
        /// The GameEvents that will be dispatched.
        /// </summary>
        [SerializeField]
        [Tooltip("The GameEvent that will be dispatched on pointer up")]
        private GameEvents m_gameEventToDispatch;

        /////////////////
        /// Event Methods
        /////////////////

        /// <summary>
        /// Raises the pointer up event.
        /// </summary>
        /// <param name="data">Data.</param>
        public void OnPointerUp(PointerEventData data)
        {
            Message msg = new Message(m_gameEventToDispatch);

            Globals.EventDispatcher.DispatchEvent(msg);
        }
    }
}
