/*
 * NodeCanvas action that asks a MissionSource's mission to claim its reward, which happens only if
 * its condition is satisfied and unclaimed. It then increments the daily or weekly completion
 * count and finishes successfully.
 */
using NodeCanvas.Framework;
using Eltanix.Missions;

namespace Eltanix.NodeCanvas.Actions
{
    public class CompleteMission : ActionTask
    {
        #region BBParameters

        public BBParameter<MissionGoals> missionGoalsParameter;
        public BBParameter<MissionSource> missionSourceParameter;
        public BBParameter<RewardCompletedMissions> rewardCompletedMissionsParameter;

        #endregion

        protected override void OnExecute ()
        {
            if (missionSourceParameter.value.Mission != null)
            {
                missionSourceParameter.value.Mission.GetRewardFor (rewardCompletedMissionsParameter.value);
            }

            // The count goes up whether or not a reward was claimed above. Other goal values
            // change nothing.
            switch (missionGoalsParameter.value)
            {
                case MissionGoals.DAILY:
                    Globals.SaveData.IncrementNumDailyMissionsCompleted ();
                    break;

                case MissionGoals.WEEKLY:
                    Globals.SaveData.IncrementNumWeeklyMissionsCompleted ();
                    break;
            }

            EndAction (true);
        }
    }
}
