/*
 * A Unity UI button that ignores presses and clicks from mouse buttons that are switched off in
 * acceptedMouseButtons. Pointer down shows the pressed look, and a click submits, only when the
 * button used is accepted. Pointer up always returns the button to its highlighted look.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Button Extended", 30)]
    public class ButtonExtended : Button
    {
        public mouseButtons acceptedMouseButtons;
        /// <summary>
        /// The base OnPointerDown is not called, so pressing only changes the visual state.
        /// </summary>
        public override void OnPointerDown(PointerEventData eventData)
        {

            // Unity's event system gives the mouse pointer IDs -1 for left, -2 for right and -3
            // for middle. Any other ID, such as a touch, passes all three checks.
            if (eventData.pointerId == -1 && !acceptedMouseButtons.left)
                return; //for left mouse
            if (eventData.pointerId == -2 && !acceptedMouseButtons.right)
                return; //for right mouse
            if (eventData.pointerId == -3 && !acceptedMouseButtons.middle)
                return; //for middle mouse

            DoStateTransition(SelectionState.Pressed, false);
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            DoStateTransition(SelectionState.Highlighted, false);
        }


        /// <summary>
        /// The same button filter as OnPointerDown applies here, so an ignored button neither looks
        /// pressed nor submits.
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.pointerId == -1 && !acceptedMouseButtons.left)
                return; //for left mouse
            if (eventData.pointerId == -2 && !acceptedMouseButtons.right)
                return; //for right mouse
            if (eventData.pointerId == -3 && !acceptedMouseButtons.middle)
                return; //for middle mouse

            // Accepted clicks go through the button's submit path, which invokes onClick.
            base.OnSubmit(eventData);
        }
    }

    [Serializable]
    public class mouseButtons
    {
        public bool middle = false;
        public bool left = true;
        public bool right = true;
    }

}
