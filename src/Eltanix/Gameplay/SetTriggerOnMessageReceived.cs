/*
 * Fires an animator trigger each time a chosen event type goes through the global dispatcher,
 * listening only while enabled. Awake caches the Animator before OnEnable subscribes.
 */
using UnityEngine;
using Eltanix.Events;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Simple utility class that allows to set a specific trigger on the animator when a message is received
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class SetTriggerOnMessageReceived : MonoBehaviour
    {
        // PRIVATE MEMBERS

        [SerializeField]
        private string m_trigger;
        [SerializeField]
        private GameEvents m_messageType;

        private Animator m_animator = null;
        
        // UNITY CALLBACKS

        void Awake()
        {
            m_animator = GetComponent<Animator>();
        }

        void OnEnable ()
        {
            Globals.EventDispatcher.AddListener(m_messageType, OnMessageReceived);
		}
	
        void OnDisable()
        {
            // Unsubscribes with the same event type and handler used in OnEnable, so the two calls
            // stay paired.
            Globals.EventDispatcher.RemoveListener(m_messageType, OnMessageReceived);
        }

        // PRIVATE METHODS

        void OnMessageReceived(Message msg)
        {
            // The message content is ignored; only its arrival matters.
            m_animator.SetTrigger(m_trigger);
        }
	}
}
