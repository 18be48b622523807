namespace Eltanix.Utils
{
   using Eltanix.Events;
   using UnityEngine;

   /// <summary>
   /// Monobehaviour that enables a Behaviour when a message is received.
   /// </summary>
   public class BehaviourEnabledByMessage : MonoBehaviour
   {
      [SerializeField, Tooltip( "The Behaviour that is modified by this script" )]
      private Behaviour m_behaviour;
      [SerializeField, Tooltip( "The message to listen for" )]
      private GameEvents m_messageToListenFor;
      [SerializeField, Tooltip( "The value set when the message is received" )]
      private bool m_valueToSet;

      [SerializeField, Tooltip( "The initial value of enabled" )]
      private bool m_initialValue;

      /// <summary>
      /// Called on start-up.
      /// </summary>
      private void Awake()
      {
         // Add a listener for when the message is received
         Globals.EventDispatcher.AddListener( m_messageToListenFor, OnMessageReceived );
      }

      private void Start()
      {
         this.m_behaviour.enabled = m_initialValue;
      }

      /// <summary>
      /// Called on destruction.
      /// </summary>
      private void OnDestroy()
      {
         // Remove the listener
         Globals.EventDispatcher.RemoveListener( m_messageToListenFor, OnMessageReceived );
      }

      /// <summary>
      /// Called when the desired message is received.
      /// </summary>
      private void OnMessageReceived( Message msg )
      {
         // Enable/disable the Behaviour
         this.m_behaviour.enabled = m_valueToSet;
      }
   }
}
