using Eltanix.Save;
using Eltanix.SelfieMode;
using UnityEngine;

namespace Eltanix.Rewards
{
    /// <summary>
    /// An instance of reward meant to wrap all the types of rewardable items
    /// </summary>
    [CreateAssetMenu(fileName = "Head Reward", menuName = "Ben 10/Rewards/Head")]
    public class SelfieModeHeadReward : RewardAsset
    {
        /// <summary>
        /// The number of Omnitrix tokens to award if every head is unlocked
        /// </summary>
        [SerializeField, Tooltip("The number of Omnitrix tokens to award if every head is unlocked")]
        int m_numOmnitrixTokens;

        /// <summary>
        /// The number of Omnitrix tokens to award if every head is unlocked
        /// </summary>
        public int NumOmnitrixTokens { get { return m_numOmnitrixTokens; } }

        /// <summary>
        /// Unlocks the next closest head, otherwise grants Omnitrix tokens
        /// </summary>
        public override void ApplyReward()
        {
            SelfieModeHeads head;
            // If there is a head to unlock, unlock it, otherwise grant Omnitrix tokens
            if (Globals.SaveData.GetNextLockedHead(out head))
            {
                Globals.SaveData.SetIsHeadUnlocked(head, true);
            }
            else
            {
                Globals.SaveData.NumOmnitrixTokens += m_numOmnitrixTokens;
            }
        }
    }
}
