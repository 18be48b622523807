/*
 * Chooses the sprite that shows a mission's reward. Both overloads switch on the reward type:
 * filter and head rewards show the next item still locked in the save data, or the currency icon
 * when none is locked; booster rewards show the icon for the booster type; token rewards show the
 * currency icon. The Mission overload first resolves its reward asset by GUID from the
 * RewardCollection, while the XmlMission overload reads the type from the mission's own reward
 * data.
 */
namespace Eltanix.Rewards
{
    using Eltanix.Boosters;
    using Eltanix.Missions;
    using Eltanix.SelfieMode;
    using UnityEngine;

    public class GetIconForReward : MonoBehaviour
    {
        [Tooltip("The asset containing all of the booster icons")]
        [SerializeField]
        private BoosterIconCollection m_boosterIconCollection = null;
        [Tooltip("The asset containing all of the filter icons")]
        [SerializeField]
        private FilterIconCollection m_filterIconCollection = null;
        [Tooltip("The asset containing all of the head icons")]
        [SerializeField]
        private HeadIconCollection m_headIconCollection = null;
        [Tooltip("The icon to use when currency is awarded")]
        [SerializeField]
        private Sprite m_currencyIcon = null;
        [Tooltip("The asset containing all of the game's rewards")]
        [SerializeField]
        private RewardCollection m_allRewards = null;

        /// <summary>
        /// Loads the icon for the reward associated with the provided Mission.
        /// </summary>
        /// <returns>Returns true if an icon was loaded. Returns false otherwise.</returns>
        public bool GetIconFor(Mission mission, out Sprite icon)
        {
            RewardAsset reward;

            if (m_allRewards.TryGetRewardAsset(mission.RewardAssetGuid, out reward))
            {
                // Each case returns from every branch, so no break statements are needed.
                switch (reward.Type)
                {
                    case RewardType.CAMERA_FILTER:
                        SelfieModeFilters filter;

                        if (Globals.SaveData.GetNextLockedFilter(out filter))
                        {
                            // The result follows the collection's lookup, so a locked filter
                            // missing from it yields false.
                            return m_filterIconCollection.TryGetIcon(filter, out icon);
                        }
                        else
                        {
                            // With nothing left to unlock, the currency icon stands in and the
                            // result is always true.
                            icon = m_currencyIcon;
                            return true;
                        }
                    case RewardType.SELFIE_MODE_HEAD:
                        SelfieModeHeads head;

                        if (Globals.SaveData.GetNextLockedHead(out head))
                        {
                            return m_headIconCollection.TryGetIcon(head, out icon);
                        }
                        else
                        {
                            icon = m_currencyIcon;
                            return true;
                        }
                    case RewardType.NUM_BOOSTERS:
                        // NUM_BOOSTERS rewards must be BoosterReward assets; any other type makes
                        // the cast null, and the next line throws.
                        BoosterReward boosterReward = reward as BoosterReward;
                        return m_boosterIconCollection.TryGetIcon(boosterReward.BoosterToAward, out icon);
                    case RewardType.NUM_OMNITRIX_TOKENS:
                        icon = m_currencyIcon;
                        return true;
                }
            }

            // Reached when the GUID matches no reward or the type has no case; callers should
            // check the return value before using icon.
            icon = null;
            return false;
        }

        /// <summary>
        /// Loads the icon for the given XmlMission into the sprite reference provided.
        /// </summary>
        /// <returns>Returns true if an icon was loaded. Returns false otherwise.</returns>
        public bool GetIconFor(XmlMission mission, out Sprite icon)
        {
            // There is no asset lookup here, so this overload fails only for a reward type without
            // a case.
            switch (mission.Reward.RewardType)
            {
                case RewardType.CAMERA_FILTER:
                    SelfieModeFilters filter;

                    if (Globals.SaveData.GetNextLockedFilter(out filter))
                    {
                        return m_filterIconCollection.TryGetIcon(filter, out icon);
                    }
                    else
                    {
                        icon = m_currencyIcon;
                        return true;
                    }
                case RewardType.SELFIE_MODE_HEAD:
                    SelfieModeHeads head;

                    if (Globals.SaveData.GetNextLockedHead(out head))
                    {
                        // As above, a locked head missing from the collection yields false.
                        return m_headIconCollection.TryGetIcon(head, out icon);
                    }
                    else
                    {
                        icon = m_currencyIcon;
                        return true;
                    }
                case RewardType.NUM_BOOSTERS:
                    // A null booster type falls back to CURRENCY's icon.
                    return m_boosterIconCollection.TryGetIcon(mission.Reward.BoosterType ?? BoosterType.CURRENCY, out icon);
                case RewardType.NUM_OMNITRIX_TOKENS:
                    icon = m_currencyIcon;
                    return true;
            }

            icon = null;
            return false;
        }
    }
}
