/*
 * Mission contract: a trigger condition, a reward-claimed flag, JSON output, and calls that supply
 * icons or rewards to the UI components passed in.
 */
using UnityEngine;
using Eltanix.Rewards;
using Eltanix.Triggers;
using Eltanix.UI.HUD;

namespace Eltanix.Missions
{
    public interface IMission
    {
        BaseTrigger Condition { get; }
        bool IsRewardClaimed { get; }
        void GetIconFor(SetGoalIcon component);
        void GetRewardFor(RewardCompletedMissions component);
        bool GetRewardIconUsing(GetIconForReward component, out Sprite icon);
        string ToJson();
    }
}
