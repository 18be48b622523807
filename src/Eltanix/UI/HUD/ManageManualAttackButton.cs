using Eltanix.Events;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Dispatches events in response to the state of the manual attack button.
    /// </summary>
    public class ManageManualAttackButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public void OnPointerDown(PointerEventData data)
        {
            Message msg = new Message(GameEvents.ATTACK_BUTTON_DOWN);
            Globals.EventDispatcher.DispatchEvent(msg);
        }

        public void OnPointerUp(PointerEventData data)
        {
            Message msg = new Message(GameEvents.ATTACK_BUTTON_UP);
            Globals.EventDispatcher.DispatchEvent(msg);
        }
    }
}
