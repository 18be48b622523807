using Eltanix.Save;
using UnityEngine;

namespace Eltanix.Rewards
{
    /// <summary>
    /// A specific RewardAsset instance which handles awarding Omnitrix tokens.
    /// </summary>
    [CreateAssetMenu(fileName = "Omnitrix Token Reward", menuName = "Ben 10/Rewards/Omnitrix Token")]
    public class OmnitrixTokenReward : RewardAsset
    {

        /// <summary>
        /// Field for how many Omnitrix tokens should be awarded
        /// </summary>
        [SerializeField, Tooltip("The number of Omnitrix tokens that will be awarded")]
        int m_numOmnitrixTokens;

        public override void ApplyReward()
        {
            // Note: since negatives are allowed, it's possible that the given value could result in negative
            // omnitrix tokens. This will cause bugs in other areas.
            Globals.SaveData.NumOmnitrixTokens += m_numOmnitrixTokens;
        }
    }
}
