/*
 * Keeps the tracker on the same GameObject supplied with the binding data for whichever selfie
 * head CharacterManager reports as current. Awake builds a map from head to data, and Start seeds
 * the tracker once from the current head. After that, every head change rewrites the tracker's
 * characterBindData through the listener added in OnEnable.
 */
using System.Collections.Generic;
using UnityEngine;
using Gamelogic.Extensions;

namespace Eltanix.SelfieMode
{
    /// <summary>
    /// Binds the currently active character's CharacterBindingData to the ULSTracker
    /// </summary>
    public class ULSBinder : Singleton<ULSBinder>
    {
        /// <summary>
        /// The CharacterBindData for each of the game's characters
        /// </summary>
        [SerializeField, Tooltip("The CharacterBindData for each of the game's characters")]
        private CharacterBindData[] m_characterBindData =
        {};
        private ULSTracker m_tracker;
        private Dictionary<SelfieModeHeads, CharacterBindData> m_selfieModeHeadToBindData;

        #region Unity Methods
        // Use this for initialization
        private void Awake()
        {
            // Reference the component
            m_tracker = GetComponent<ULSTracker>() as ULSTracker;

            // Get all of the SelfieModeHeads
            SelfieModeHeads[] selfieModeHeads = System.Enum.GetValues( typeof(SelfieModeHeads) ) as SelfieModeHeads[];
            // Instantiate the dictionary
            m_selfieModeHeadToBindData = new Dictionary<SelfieModeHeads, CharacterBindData>();
            // Enum values and array slots are paired by position, so the array must follow the
            // enum's declaration order and be no longer than it; null slots are skipped, which
            // leaves that head unmapped.
            for( int i = 0; i < m_characterBindData.Length; ++i )
            {
                SelfieModeHeads head = selfieModeHeads[i];
                CharacterBindData data = m_characterBindData[i];
                if( data )
                {
                    m_selfieModeHeadToBindData.Add( head, data );
                }
            }
        }

        private void Start()
        {
            OnCharacterChanged( CharacterManager.Instance.CurrentSelfieModeHead, CharacterManager.Instance.CurrentSelfieModeHead );
        }

        private void OnEnable()
        {
            CharacterManager.Instance.OnCharacterChanged.AddListener( OnCharacterChanged );
        }

        private void OnDisable()
        {
            CharacterManager.Instance.OnCharacterChanged.RemoveListener( OnCharacterChanged );
        }
        #endregion

        private void OnCharacterChanged( SelfieModeHeads current, SelfieModeHeads previous )
        {
            // A head with no mapped data leaves characterBindData unset; the
            // tracker's Update does nothing while characterBindData is unset.
            CharacterBindData data;
            m_selfieModeHeadToBindData.TryGetValue( current, out data );
            m_tracker.characterBindData = data;
        }
    }
}
