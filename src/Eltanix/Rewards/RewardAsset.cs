using UnityEngine;

namespace Eltanix.Rewards
{
    /// <summary>
    /// A ScriptableObject which represents an in-game reward that can be awarded.
    /// </summary>
    public abstract class RewardAsset : ScriptableObject
    {
        // The guid is set via the RewardAssetEditor when Unity loads an Asset.
        [HideInInspector, SerializeField]
        string m_guid;

        /// <summary>
        /// Gets the unique Id for this reward asset.
        /// </summary>
        public string Guid
        {
            get { return m_guid; }
        }

        /// <summary>
        /// Field for the reward type of this instance
        /// </summary>
        [SerializeField, Tooltip("The type of reward represented by this asset")]
        RewardType m_type;

        /// <summary>
        /// Gets the reward type of this reward.
        /// </summary>
        public RewardType Type
        {
            get { return m_type; }
        }

        /// <summary>
        /// The method that handles applying the reward once it has been acquired.
        /// </summary>
        public abstract void ApplyReward();
    }
}
