using System.Collections.Generic;
using UnityEngine;

namespace Eltanix.Rewards
{
    /// <summary>
    /// A collection of serialized references to RewardAsset types.
    /// </summary>
    [CreateAssetMenu(menuName = "Ben 10/Rewards/Reward Collection", fileName = "Reward Collection")]
    public class RewardCollection : ScriptableObject
    {
        /// <summary>
        /// An Array of all of the ScriptableObjects that implement RewardAsset
        /// </summary>
        [SerializeField, Tooltip("An Array of RewardAsset references")]
        RewardAsset[] m_rewardAssets = new RewardAsset[0];

        // A lookup dictionary for translating a guid to a RewardAsset at runtime.
        Dictionary<string, RewardAsset> m_guidToRewardAsset;

        /// <summary>
        /// Attempts to find a RewardAsset with the given guid. Uses a 
        /// Dictionary lookup for fast retrieval.
        /// </summary>
        /// <param name="guid">The Id of the RewardAsset to locate</param>
        /// <param name="asset">The located RewardAsset instance, if found, null otherwise</param>
        /// <returns>True if the given Id refers to an existing RewardAsset, false otherwise</returns>
        public bool TryGetRewardAsset(string guid, out RewardAsset asset)
        {
            // Check for null here because in the case of hot-reload, we don't
            // want the dictionary to regenerate
            if (m_guidToRewardAsset == null)
            {
                CreateDictionary();
            }

            return m_guidToRewardAsset.TryGetValue(guid, out asset);
        }

        /// <summary>
        /// Creates the internal lookup dictionary.
        /// </summary>
        void CreateDictionary()
        {
            m_guidToRewardAsset = new Dictionary<string, RewardAsset>();
            for (int index = 0; index < m_rewardAssets.Length; ++index)
            {
                var guid = m_rewardAssets[index].Guid;
                var reward = m_rewardAssets[index];
                m_guidToRewardAsset.Add(guid, reward);
            }
        }

        void OnEnable()
        {
            hideFlags = HideFlags.NotEditable;
        }

        /// <summary>
        /// A utility method for generating a RewardCollection at Runtime.
        /// </summary>
        /// <param name="rewardAssets">The array of RewardAsset references to store.</param>
        /// <returns>An instance of RewardCollection whose m_rewardAssets field has the given rewardAssets value</returns>
        public static RewardCollection Make(RewardAsset[] rewardAssets)
        {
            var collection = ScriptableObject.CreateInstance<RewardCollection>();
            collection.m_rewardAssets = rewardAssets;
            return collection;
        }
    }
}
