/*
 * NodeCanvas action that applies the blackboard's RewardAsset with no checks and finishes
 * successfully in the same execution.
 */
using NodeCanvas.Framework;
using Eltanix.Rewards;

namespace Eltanix.NodeCanvas.Actions
{
    public class ClaimReward : ActionTask
    {
        #region BBParameters

        public BBParameter<RewardAsset> reward;

        #endregion

        protected override void OnExecute ()
        {
            reward.value.ApplyReward ();
            EndAction (true);
        }
    }
}
