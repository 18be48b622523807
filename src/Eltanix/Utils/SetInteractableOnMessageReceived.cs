/*
 * Sets a Selectable's interactable flag to a configured value when a given GameEvents message is
 * dispatched through Globals.EventDispatcher. The contents of the message are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

using Eltanix.Events;

namespace Eltanix.Utils
{
    public class SetInteractableOnMessageReceived : MonoBehaviour
    {
        /////////////////////
        /// Inspector Methods
        /////////////////////

        [Tooltip("The Selectable that should be enabled/disabled")]
        [SerializeField]
        private Selectable m_selectable;

        /// <summary>
        /// This is the message type whose dispatch triggers the change.
        /// </summary>
        [SerializeField]
        [Tooltip("The GameEvents value that will trigger modification of the interactable property")]
        private GameEvents m_gameEventToWaitFor;

        /// <summary>
        /// The default is false, so out of the box the message turns the control off.
        /// </summary>
        [Tooltip("The boolean value to assign to the interactable property")]
        [SerializeField]
        private bool m_valueToSet = false;

        ///////////////////
        /// Unity Functions
        ///////////////////
        
        /// <summary>
        /// Raises the enable event.
        /// </summary>
        void OnEnable()
        {
            // It listens only while the component is enabled, so a message sent while it is
            // disabled is missed. Pairing this with OnDisable prevents duplicate subscriptions
            // across enable cycles.
            Globals.EventDispatcher.AddListener(m_gameEventToWaitFor, OnMessageReceived);
        }

        /// <summary>
        /// Raises the disable event.
        /// </summary>
        void OnDisable()
        {
            Globals.EventDispatcher.RemoveListener(m_gameEventToWaitFor, OnMessageReceived);
        }

        /// <summary>
        /// Raises the message received event.
        /// </summary>
        /// <param name="msg">Message.</param>
        void OnMessageReceived(Message msg)
        {
            // Nothing ever reverts this value; another message or code must set it back.
            m_selectable.interactable = m_valueToSet;
        }
    }
}
