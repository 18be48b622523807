using Eltanix.Save;
using Eltanix.SelfieMode;
using UnityEngine;

namespace Eltanix.Rewards
{
    /// <summary>
    /// An instance of reward meant to wrap all the types of rewardable items
    /// </summary>
    [CreateAssetMenu(fileName = "Filter Reward", menuName = "Ben 10/Rewards/Filter")]
    public class SelfieModeFilterReward : RewardAsset
    {
        /// <summary>
        /// The number of Omnitrix tokens to award if every filter is unlocked
        /// </summary>
        [SerializeField, Tooltip("The number of Omnitrix tokens to award if every filter is unlocked")]
        int m_numOmnitrixTokens;

        /// <summary>
        /// The number of Omnitrix tokens to award if every filter is unlocked
        /// </summary>
        public int NumOmnitrixTokens { get { return m_numOmnitrixTokens; } }

        /// <summary>
        /// Unlocks the next closest filter, otherwise granting Omnitrix tokens
        /// </summary>
        public override void ApplyReward()
        {
            SelfieModeFilters filter;
            // If there is a filter to unlock, unlock it, otherwise grant Omnitrix tokens
            if (Globals.SaveData.GetNextLockedFilter(out filter))
            {
                Globals.SaveData.SetIsFilterUnlocked(filter, true);
            }
            else
            {
                Globals.SaveData.NumOmnitrixTokens += m_numOmnitrixTokens;
            }
        }
    }
}
