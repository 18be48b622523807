/*
 * Describes what a mission or goal grants: a RewardType plus an optional booster type and counts.
 * Static factories call private constructors that fill only the fields their type uses and leave
 * the rest null, while the parameterless constructor serves XmlSerializer.
 */
using System.Xml.Serialization;
using Eltanix.Boosters;
using Eltanix.Rewards;
using Eltanix.SelfieMode;

namespace Eltanix.XML
{
    public class Reward
    {
        [XmlElement(ElementName = "REWARD_TYPE")]
        public RewardType RewardType;

        [XmlElement(ElementName = "BOOSTER_TYPE")]
        public BoosterType? BoosterType;

        [XmlElement(ElementName = "NUM_BOOSTERS")]
        public int? NumBoosters;

        [XmlElement(ElementName = "NUM_OMNITRIX_TOKENS")]
        public int? NumOmnitrixTokens;

        public Reward()
        {
        }

        /// <summary>
        /// Token rewards carry only NumOmnitrixTokens; both booster fields stay null.
        /// </summary>
        private Reward(int numOmnitrixTokens)
        {
            RewardType = RewardType.NUM_OMNITRIX_TOKENS;
            NumOmnitrixTokens = numOmnitrixTokens;
        }

        /// <summary>
        /// Booster rewards always set type and count together, so BoosterType and NumBoosters are
        /// both non-null here.
        /// </summary>
        private Reward(BoosterType boosterType, int numBoosters)
        {
            RewardType = RewardType.NUM_BOOSTERS;
            BoosterType = boosterType;
            NumBoosters = numBoosters;
        }
        
        /// <summary>
        /// Used by the camera-filter and selfie-head factories; every amount field stays null, so
        /// RewardType alone describes the reward.
        /// </summary>
        private Reward(RewardType type)
        {
            RewardType = type;
        }

        public static Reward MakeOmnitrixTokenReward(int numOmnitrixTokens)
        {
            return new Reward(numOmnitrixTokens);
        }

        public static Reward MakeBoosterReward(BoosterType boosterType, int numBoosters)
        {
            return new Reward(boosterType, numBoosters);
        }
        
        public static Reward MakeCameraFilterReward(SelfieModeFilters filter)
        {
            return new Reward(RewardType.CAMERA_FILTER);
        }

        public static Reward MakeSelfieModeHeadReward(SelfieModeHeads head)
        {
            return new Reward(RewardType.SELFIE_MODE_HEAD);
        }
    }
}
