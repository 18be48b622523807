/*
 * A coroutine wait that ends once a given game event is dispatched.
 */
using Eltanix.Events;
using UnityEngine;

namespace Eltanix.Utils
{
    public class WaitForGameEvent : CustomYieldInstruction
    {
        private bool m_hasReceivedEvent;
        private GameEvents m_eventToWaitFor;

        public WaitForGameEvent(GameEvents eventToWaitFor)
        {
            m_hasReceivedEvent = false;
            m_eventToWaitFor = eventToWaitFor;
            // It subscribes when it is constructed, so an event dispatched before this object
            // exists is missed.
            Globals.EventDispatcher.AddListener(m_eventToWaitFor, OnMessageReceived);
        }

        #region CustomYieldInstruction Overrides
        public override bool keepWaiting
        {
            get
            {
                return !m_hasReceivedEvent;
            }
        }
        #endregion

        #region Private Methods
        private void OnMessageReceived(Message msg)
        {
            // Unsubscribes on the first event so the dispatcher no longer holds this instance. The
            // message itself is ignored.
            Globals.EventDispatcher.RemoveListener(m_eventToWaitFor, OnMessageReceived);
            m_hasReceivedEvent = true;
        }
        #endregion
    }
}
