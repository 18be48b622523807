/*
 * Holds trigger assets and looks them up by their Guid. The lookup dictionary is built lazily on
 * the first TryGetBaseTriggerAsset call. Make creates a collection from an array at runtime.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using UnityEngine;

namespace Eltanix.Triggers
{
    /// <summary>
    /// A collection of triggers
    /// </summary>
    [CreateAssetMenu(menuName = "Ben 10/Triggers/Trigger Collection", fileName = "Trigger Collection")]
    public class TriggerCollection : ScriptableObject
    {
        /// <summary>
        /// An Array of BaseTriggerAsset references
        /// </summary>
        [Tooltip("An Array of BaseTriggerAsset references")]
        [SerializeField]
        private BaseTriggerAsset[] m_triggers = new BaseTriggerAsset[0];

        /// <summary>
        /// Stays null until the first lookup, so changes to m_triggers made after that lookup are
        /// not reflected.
        /// </summary>
        private Dictionary<string, BaseTriggerAsset> m_guidToBaseTriggerAsset; 

        private void OnEnable()
        {
            // Keeps the asset from being edited in the inspector.
            hideFlags = HideFlags.NotEditable;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if two assets share a Guid.
        /// </summary>
        private void CreateDictionary()
        {
            m_guidToBaseTriggerAsset = new Dictionary<string, BaseTriggerAsset>();
            for(int i= 0; i < m_triggers.Length; ++i)
            {
                string name = m_triggers[i].Guid;
                BaseTriggerAsset asset = m_triggers[i];
                m_guidToBaseTriggerAsset.Add(name, asset);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "Hash table pattern")]
        public bool TryGetBaseTriggerAsset(string guid, out BaseTriggerAsset asset)
        {
            if (m_guidToBaseTriggerAsset == null)
            {
                CreateDictionary();
            }

            return m_guidToBaseTriggerAsset.TryGetValue(guid, out asset);
        }

        /// <summary>
        /// The array is stored by reference, not copied, and the lookup dictionary is built from it
        /// on the first lookup.
        /// </summary>
        public static TriggerCollection Make(BaseTriggerAsset[] triggers)
        {
            TriggerCollection collection = ScriptableObject.CreateInstance<TriggerCollection>();
            collection.m_triggers = triggers;
            return collection;
        }
    }
}
