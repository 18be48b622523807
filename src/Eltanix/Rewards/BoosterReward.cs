/*
 * A reward that grants a set number of boosters of one type by adding to the purchased-booster
 * count in the global save data.
 */
namespace Eltanix.Rewards
{
    using Eltanix.Boosters;
    using UnityEngine;

    [CreateAssetMenu(fileName = "Booster Reward", menuName = "Ben 10/Rewards/Booster")]
    public class BoosterReward : RewardAsset
    {
        [Tooltip("The type of booster that will be awarded")]
        [SerializeField]
        private BoosterType m_boosterType = BoosterType.CURRENCY;
        [Tooltip("The number of boosters that will be awarded")]
        [SerializeField]
        private int m_numBoosters = 0;

        public BoosterType BoosterToAward
        {
            get { return m_boosterType; }
        }

        public int NumBoosters
        {
            get { return m_numBoosters; }
        }

        public override void ApplyReward()
        {
            // Adds rather than replaces: 2 owned plus a reward of 3 gives 5, and the default count
            // of 0 changes nothing.
            int numCurrent = Globals.SaveData.GetNumPurchasedBoostersOfType(m_boosterType);
            Globals.SaveData.SetNumPurchasedBoostersOfType(m_boosterType, numCurrent + m_numBoosters);
        }
    }
}
