using Eltanix.Events;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Dispatches events in response to the state of the special ability button.
    /// </summary>
    public class ManageSpecialAbilityButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public void OnPointerDown(PointerEventData data)
        {
            Message msg = new Message(GameEvents.SPECIAL_ABILITY_BUTTON_DOWN);
            Globals.EventDispatcher.DispatchEvent(msg);
        }

        public void OnPointerUp(PointerEventData data)
        {
            Message msg = new Message(GameEvents.SPECIAL_ABILITY_BUTTON_UP);
            Globals.EventDispatcher.DispatchEvent(msg);
        }
    }
}
