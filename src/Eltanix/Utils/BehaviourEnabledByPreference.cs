namespace Eltanix.Utils
{
   using UnityEngine;

   /// <summary>
   /// Monobehaviour that toggles the enabled state of a Behaviour when a preference changes.
   /// </summary>
   public class BehaviourEnabledByPreference : MonoBehaviour
   {
      [SerializeField, Tooltip( "The Behaviour that is modified by this script")]
      private Behaviour m_behaviour;
      [SerializeField, Tooltip( "The preference that determines if this GameObject is enabled" )]
      private Preferences m_preference;
      [SerializeField, Tooltip( "Boolean indicating if the GameObject is enabled when the preference is true or when it's false" )]
      private bool m_isEnabledWhen;

      /// <summary>
      /// Called on start-up.
      /// </summary>
      private void Awake()
      {
         // Add listener for when the preference changes
         Ben10Preferences.AddPreferenceChangedListener( m_preference, OnPreferenceChanged );
      }

      /// <summary>
      /// Called before the first update.
      /// </summary>
      private void Start()
      {
         // Look up the state of the preference and toggle the Behaviour accordingly.
         bool preference = Ben10Preferences.IsPreferenceEnabled( m_preference );

         this.m_behaviour.enabled = (m_isEnabledWhen == preference);
      }

      /// <summary>
      /// Called on destruction.
      /// </summary>
      private void OnDestroy()
      {
         // Remove listener
         Ben10Preferences.RemovePreferenceChangedListener( m_preference, OnPreferenceChanged );
      }

      /// <summary>
      /// Called when the preference has changed.
      /// </summary>
      /// <param name="value">Boolean value indicating if the preference is true or false.</param>
      private void OnPreferenceChanged( bool value )
      {
         this.m_behaviour.enabled = (m_isEnabledWhen == value);
      }
   }
}
